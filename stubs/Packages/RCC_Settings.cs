// Stand-in for the car controller package's settings asset: only the steering flags the game sets.
public class RCC_Settings
{
	static RCC_Settings instance;

	public static RCC_Settings Instance {
		get {
			if (instance == null)
				instance = new RCC_Settings ();
			return instance;
		}
	}

	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}
