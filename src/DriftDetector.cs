/*
 * Scores drifts from rear-wheel sideways slip and the speed shared through the Communicator.
 * Points flow from currentPoints into the currentPointsForMultiplier bucket, then into totalScore
 * as bucket times multiplier, which is copied back to the Communicator each frame. Drifting again
 * within delayBeforeMultiplierResets seconds raises the multiplier; a longer pause, a collision or
 * the end state closes the chain.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;


public class DriftDetector : MonoBehaviour
{
	private Communicator stats;
	public WheelCollider rearLeft;
	public WheelCollider rearRight;
	public float driftStartValue = 0.35f;
	public float minimumSpeedRequired = 45f;
	public float delayBeforeMultiplierResets = 3f;
	public float driftScoreConstant = 2f;
	private float leftWheelSlipAmountSideways;
	private float rightWheelSlipAmountSideways;
	public int multiplier;
	private float lastDriftEndTime;

	private bool isDrifting;
	private bool scoreSaved;
	private bool increaseMultiplierPossible;

	public int currentPoints;
	public int currentPointsForMultiplier;
	public int totalScore;

	bool finalCalculated;

	void Start()
	{
		stats = Communicator.GetInstance();
		
	}

	void Update()
	{
		WheelHit rearLeftHit;
		rearLeft.GetGroundHit(out rearLeftHit);

		WheelHit rearRightHit;
		rearRight.GetGroundHit(out rearRightHit);


		leftWheelSlipAmountSideways = Mathf.Abs(rearLeftHit.sidewaysSlip);
		rightWheelSlipAmountSideways = Mathf.Abs(rearRightHit.sidewaysSlip);

		// Both rear wheels must slip past the threshold by magnitude, and the car must exceed the
		// speed floor; one slipping wheel alone does not count.
		if (leftWheelSlipAmountSideways > driftStartValue && rightWheelSlipAmountSideways > driftStartValue
			&& stats.carSpeed > minimumSpeedRequired)
		{

			isDrifting = true;
			scoreSaved = false;
			
			// Added each frame and truncated, e.g. 0.016 s at speed 60 with constant 2 gives 1.92,
			// so 1 point.
			currentPoints = (int)(Time.deltaTime * (stats.carSpeed) * driftScoreConstant) + currentPoints;

			// Only the first drifting frame after a drift ended, before its points were banked,
			// moves the finished drift's points into the bucket and raises the multiplier.
			if (increaseMultiplierPossible)
			{
				SaveScoreForMultiplier();
				multiplier++;
				increaseMultiplierPossible = false;
			}

		}
		else
		{
			if (isDrifting)
			{
				isDrifting = false;
				lastDriftEndTime = Time.timeSinceLevelLoad;
				increaseMultiplierPossible = true;

			}


		}

		// Fires once per pause, when no drift resumed within the delay; scoreSaved blocks repeats
		// until the next drift starts.
		if (!isDrifting && !scoreSaved && (lastDriftEndTime + delayBeforeMultiplierResets) < Time.timeSinceLevelLoad )
        {
			SaveScoreForMultiplier();
			SaveScore();

			ResetMultiplier();
			scoreSaved = true;
			increaseMultiplierPossible = false;
		}

		if (stats.carHit)
		{
			CarHit();
		}


		if(stats.gameState == 4 && !finalCalculated)
        {
			CalculateFinal();

		}

		stats.totalPoints = totalScore;

	}

	public void ResetMultiplier()
	{
		Debug.Log("Reset");
		multiplier = 1;
		// Called right after SaveScore, this adds the just-reset bucket of 1 at multiplier 1 to
		// the total.
		SaveScore();
		
    }

	public void SaveScore()
    {

		// E.g. a bucket of 120 at multiplier 3 adds 360.
		totalScore = totalScore + (currentPointsForMultiplier * multiplier);

		currentPoints = 1;

		currentPointsForMultiplier = 1;

	}

	public void SaveScoreForMultiplier()
    {

		currentPointsForMultiplier = currentPointsForMultiplier + currentPoints;
		currentPoints = 1;
    }



	public void CarHit()
	{
		currentPoints = 1;
		currentPointsForMultiplier = 1;
		multiplier = 1;
		stats.carHit = false;
	}

	public void CalculateFinal()
    {

		SaveScoreForMultiplier();
		SaveScore();

		finalCalculated = true;

		stats.totalPoints = totalScore;

	}

	public void OnCollisionEnter(Collision other)
	{

		CarHit();


	}


}
