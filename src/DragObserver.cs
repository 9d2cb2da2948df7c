using BuildVersionInfo;

public class DragObserver : MonoBehaviourSingleton<DragObserver>
{
	/// <summary>
	/// While set, drags and touches are not passed on.
	/// </summary>
	public bool BlockTouches;
}
