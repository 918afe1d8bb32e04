using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One claw overlay: PlaceClawMark shows its image at full alpha, Update fades it out, and once
/// clear it is free again.
/// </summary>
public class ClawAlphaValueChanger : MonoBehaviour
{
	public	Image						clawImage;
	public	float						fadeSpeed = 1f;			//alpha lost per second
	public	bool						canBeUsed = true;

	void Update ()
	{
		if (!canBeUsed) {
			Color tempColor = clawImage.color;
			tempColor.a -= fadeSpeed * Time.deltaTime;
			if (tempColor.a <= 0) {
				tempColor.a = 0;
				canBeUsed = true;
			}
			clawImage.color = tempColor;
		}
	}

	public void PlaceClawMark ()
	{
		clawImage.color = new Color (clawImage.color.r, clawImage.color.g, clawImage.color.b, 1);
		canBeUsed = false;
	}
}
