/*
 * On the first LateUpdate, looks up the PlayerWeapons on the object tagged gun if none is assigned
 * and sets its switchGun flag. The next Update then shows the GameMenu's main panel once.
 */
using UnityEngine;

public class TestingScript : MonoBehaviour
{
	public PlayerWeapons playerWeaponsScript;
	bool	isSniperRifleSelected;
	bool initialized;

	void Start ()
	{
		
	}

	void LateUpdate ()
	{
		if(!isSniperRifleSelected)
		{
			isSniperRifleSelected = true;
			print("Called");
			if (!playerWeaponsScript)
			{
				playerWeaponsScript = GameObject.FindWithTag("gun").GetComponent<PlayerWeapons>();
			}
			playerWeaponsScript.switchGun = true;
			initialized = true;
		}
	}

	void Update ()
	{
		if(initialized)
		{
			initialized = false;
			GameObject.FindWithTag("tagMenuObject").GetComponent<GameMenu>().panelMain.SetActive(true);
		}
	}
}
