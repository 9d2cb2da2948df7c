/// <summary>
/// A game mode and vehicle pair; pairs of the same mode and vehicle are equal.
/// </summary>
public class CareerVehicleDependency
{
	public GameMode gm;
	public VehicleType vehicle;

	public CareerVehicleDependency(GameMode gm, VehicleType vehicle)
	{
		this.gm = gm;
		this.vehicle = vehicle;
	}

	public override bool Equals(object obj)
	{
		CareerVehicleDependency other = obj as CareerVehicleDependency;
		return other != null && other.gm == gm && other.vehicle == vehicle;
	}

	public override int GetHashCode()
	{
		return (int)gm * 1000 + (int)vehicle;
	}

	/// <summary>
	/// The PlayerPrefs key, e.g. "FreeStars_Career1_Hilux2".
	/// </summary>
	public override string ToString()
	{
		return "FreeStars_" + gm + "_" + vehicle;
	}
}
