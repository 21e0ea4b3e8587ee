using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen image that PlayerHealth darkens, one step a frame, once the player is dead.
/// </summary>
public class ScreneFadeInOut : MonoBehaviour {

	public float fadeSpeed = 1.5f;
	public Image fadeImage;

	public void EndScene () {
		fadeImage.color = Color.Lerp(fadeImage.color, Color.black, fadeSpeed * Time.deltaTime);
	}
}
