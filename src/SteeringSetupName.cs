/// <summary>
/// Steering preset names numbered by position, with Car as 0.
/// </summary>
public enum SteeringSetupName {
	
	Car,Boat,Jet,Boat2,Helicopter,Car_Handbrake,Airplane

}
