using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;


/// <summary>
/// Sets one Text to the string for the selected language. The language id indexes localizedTexts
/// directly.
/// </summary>
public class LanguageScript : MonoBehaviour
{
	public Text textContainer;																//Text Container to play language text
	public Font englishFont;																//English Font for normal textContainer
	public Font otherFont;																	//Other Font for all languages except english

	public string[] localizedTexts;

	void Start ()
	{
		SetLanguageText (PlayerPrefs.GetInt ("SelectedLanguage", 0));						//This code sets language text in the start method, as this script is attached to a gameobject and 
		//this go is active from the start of the scene, it was simple to write it come way,
		//However method can be called by simply calling SetLanguageTextAuto() if language was to be changed mid of game
	}

	void Update ()
	{
	}


	public void SetLanguageText (int id)													//MAtching ids to replace text
	{
		textContainer.text = localizedTexts [id];

		// Id 14 is passed through ArabicFixer before display. Other ids are shown as stored.
		if (id == 14)
			textContainer.text = ArabicFixer.Fix (localizedTexts [id]);						//ArabicSupport, a wrapper class to ArabicFixer, fixes mirror reflection of Arabic language.

	}

	/// <summary>
	/// Lets a language change be applied without calling Start again.
	/// </summary>
	public void SetLanguageTextAuto ()														//Works as SetLanguageText but picks the id from player prefs only
	{
		int id = PlayerPrefs.GetInt ("SelectedLanguage", 0);
		textContainer.text = localizedTexts [id];
		if (id == 14) {
			textContainer.text = ArabicFixer.Fix (localizedTexts [id]);
		}
	}
}
