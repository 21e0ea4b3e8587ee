/*
 * Player health for missions 4 and up, where the shown enemy scripts send damage here instead of
 * to FPSPlayer. It mutes all audio by disabling the main camera's AudioListener when sound is off.
 * Once hitPoints reaches zero it shuts down controls and guns, fades the scene and shows the
 * mission-failed dialog.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public GameObject gameController;
    public GameObject guns;

    public GameObject levelLoadFadeInOut;

    [HideInInspector]
    public int hitPoints = 100;

    private int soundOnAndOffStatus = GameConstants.ON;

	void Awake()
	{
		if (PlayerPrefs.HasKey (GameConstants.KEY_SOUND_ON_AND_OFF)) {
			soundOnAndOffStatus = PlayerPrefs.GetInt (GameConstants.KEY_SOUND_ON_AND_OFF);
		}
	}

	void Start()
	{
		if (GameConstants.ON == soundOnAndOffStatus) {
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioListener> ().enabled = true;
		} else {
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioListener> ().enabled = false;
		}
	}

	void Update()
    {
        // Runs on every frame while hitPoints stays at zero or below; at 1 per bullet and 5 per
        // rocket, 100 points last 100 bullets or 20 rockets.
        if (hitPoints <= 0)
        {
            gameController.SetActive(false);
            guns.SetActive(false);

            this.levelLoadFadeInOut.GetComponent<ScreneFadeInOut>().EndScene();

            GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<GameMenu>().ShowMissionFailedDialogBox();
        }

        print(hitPoints);
    }

    public void ApplyDamage(int damageHitPoints)
    {
        this.hitPoints -= damageHitPoints;
    }
}
