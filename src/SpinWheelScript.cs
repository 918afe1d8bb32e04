using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The daily prize wheel, on the wheel's objects. Spin works only while CanSpin is 1: it picks the
/// prize, starts the 24-hour wait that MainMenuScript.TimerUpdate counts down, and hands the prize
/// to the menu once the wheel has turned.
/// </summary>
public class SpinWheelScript : MonoBehaviour
{
	public MainMenuScript mainMenuScript;
	public float spinTime = 3f;																//seconds the wheel turns before the prize is given

	public void Spin()
	{
		if (PlayerPrefs.GetInt("CanSpin", 1) == 1)
		{
			Communicator stats = Communicator.GetInstance();
			stats.prizeValue = UnityEngine.Random.Range(1, 9);
			stats.didSpin = true;
			DateTime now = DateTime.Now;
			PlayerPrefs.SetInt("CanSpin", 0);
			PlayerPrefs.SetInt("LastOpened_Year", now.Year);
			PlayerPrefs.SetInt("LastOpened_Month", now.Month);
			PlayerPrefs.SetInt("LastOpened_Day", now.Day);
			PlayerPrefs.SetInt("LastOpened_Hours", now.Hour);
			PlayerPrefs.SetInt("LastOpened_Minutes", now.Minute);
			PlayerPrefs.SetInt("LastOpened_Seconds", now.Second);
			PlayerPrefs.Save();
			StartCoroutine(GivePrizeAfterSpin());
		}
	}

	IEnumerator GivePrizeAfterSpin()
	{
		yield return new WaitForSeconds(spinTime);
		mainMenuScript.GivePrize();
	}
}
