/*
 * Mirrors the drift detector's multiplier, current points, banked bucket and total score into UI
 * text fields while the game is in its in-game state.
 */
using UnityEngine;
using UnityEngine.UI;

public class DriftUIManager : MonoBehaviour
{
    public Text totalDriftScore;
    public Text multiplierText;
    public Text currentDriftPointsText;
    public Text driftTitleText;
    public Text currentTotalDriftText;

    Communicator stats;

    DriftDetector driftDetectorScript;
    void Start()
    {
        stats = Communicator.GetInstance();

        if (GameObject.FindGameObjectWithTag("Player"))
        {
            driftDetectorScript = GameObject.FindGameObjectWithTag("Player").GetComponent<DriftDetector>();
        }



    }

    // Update is called once per frame
    void Update()
    {
        // The player may appear after Start, so the lookup retries every frame until a
        // DriftDetector is found.
        if (driftDetectorScript == null)
        {
            Debug.Log("driftdetector is null");

            if (GameObject.FindGameObjectWithTag("Player"))
            {

                driftDetectorScript = GameObject.FindGameObjectWithTag("Player").GetComponent<DriftDetector>();

            }

        }
    }

    private void LateUpdate()
    {
        // LateUpdate runs after every Update, so the texts show values from this frame's drift
        // scoring.
        if (stats.gameState == States.inGame)
        {
            // Shown as e.g. "3 x".
            multiplierText.text = driftDetectorScript.multiplier + " x";
            currentDriftPointsText.text = driftDetectorScript.currentPoints + "";
            totalDriftScore.text = driftDetectorScript.totalScore + "";
            currentTotalDriftText.text = "" + driftDetectorScript.currentPointsForMultiplier;
        }

    }
}
