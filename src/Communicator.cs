/*
 * Keeps the values a scene's scripts share in one static instance. GetInstance creates it on first
 * call and reads internet reachability only then, so a later change in reachability goes unseen
 * until DestroyInstance clears the field.
 */
using UnityEngine;

/// <summary>
/// The one state shared by a scene's scripts. GetInstance makes it on first use; DestroyInstance
/// drops it, so the next scene starts fresh.
/// </summary>
public class Communicator
{
	private static Communicator instance;

	public	int							gameState;				//0 driving, 1 paused, 2 time up or complete, 3 failed
	public	float						carSpeed;				//set by the car, read by DriftDetector
	public	bool						carHit;					//set on a crash, cleared once DriftDetector has dropped the unbanked points
	public	int							totalPoints;			//banked drift points of the running level
	public	int							level;
	public	float						levelTime;
	public	float						startTime;
	public	float						calibrationValue;		//tilt reading taken at start and on resume
	public	float						targetHealth = 100;		//full health; at 0 the level fails
	public	int							totalKills;
	public	int							totalHeadshots;
	public	float						senstivityValue;
	public	bool						isInternetWorking;		//the device's reachability when this instance was made
	public	int							prizeValue;				//prize wheel result, 1 to 8
	public	bool						didSpin;				//the wheel was spun since this instance was made

	public static Communicator GetInstance ()
	{
		if (instance == null) {
			instance = new Communicator ();
			instance.isInternetWorking = Application.internetReachability != NetworkReachability.NotReachable;
		}
		return instance;
	}

	/// <summary>
	/// An instance method that clears the static field. References already held keep the old
	/// object, while the next GetInstance builds a new one with targetHealth back at 100.
	/// </summary>
	public void DestroyInstance ()
	{
		instance = null;
	}
}
