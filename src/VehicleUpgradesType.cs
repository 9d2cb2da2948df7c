/// <summary>
/// Upgrade kinds, with UnityCarUpgrade as the only member.
/// </summary>
public enum VehicleUpgradesType
{
	UnityCarUpgrade
}
