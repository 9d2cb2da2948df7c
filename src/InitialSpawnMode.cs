/// <summary>
/// Initial spawn mode.
/// </summary>
public enum InitialSpawnMode
{
	/// <summary>
	/// Spawn strategy; order sets the underlying ints, so append new modes.
	/// </summary>
	PrioritizedEvenSpread,
	CompleteRandom,
	PrioritizedRandom
}
