/// <summary>
/// Callback signature that takes a single integer ID.
/// </summary>
public delegate void StopAnimMasterCoroutine(int ID);
