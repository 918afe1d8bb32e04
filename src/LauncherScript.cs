using UnityEngine;
using UnityEngine.UI;


public class LauncherScript : MonoBehaviour {
	public  AudioSource                 clickSoundSource;                           //Click sound source for playing click sound on every button press through PlaySound() function               

	// Use this for initialization
	void Start () {
        // 99 marks an absent key, so CanSpin is set to 1 only on the first run.
        if(PlayerPrefs.GetInt("CanSpin", 99) == 99)
        {

            PlayerPrefs.SetInt("CanSpin", 1);
            PlayerPrefs.Save();

        }
		// The 80 starting bullets are granted only once, guarded by isFirstTime.
		if (PlayerPrefs.GetInt ("isFirstTime", 0) == 0) {																	//This block of code runs on first launch, it Initially gives 80 bullets for free lol

			PlayerPrefs.SetInt ("TotalBullets", 80);
			PlayerPrefs.SetInt ("isFirstTime", 1);
			PlayerPrefs.Save ();
		}
	

	}
	
	// Update is called once per frame
	void Update () {

	}

    public void PlayButtonPressed()                                                                                         //Play button was pressed, loading Level Selection scene with index 1
    {
        Application.LoadLevel(1);       
    }

	/// <summary>
	/// LanguageScript reads this in Start or SetLanguageTextAuto, so existing texts keep the old
	/// language until then.
	/// </summary>
	public void SetLanguageId (int id)																						//Set Language id, requires to restart scene in order to take effect
	{
		PlayerPrefs.SetInt ("SelectedLanguage", id);
		PlayerPrefs.Save ();
	}

	public void PlaySound ()																								//Play click button sound on each push through system
	{
		clickSoundSource.Play();
	}

}
