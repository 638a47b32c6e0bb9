// Stand-in for the settings of the car physics kit, which is not here: the two steering choices
// that the city level sets.
public class RCC_Settings
{
	public static readonly RCC_Settings Instance = new RCC_Settings ();

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}
