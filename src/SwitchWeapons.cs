/*
 * Toggles between a double-barrel gun, with its controller object, and a rocket launcher. Keys 1
 * and 2, the public Set methods and an on-screen touch button all start ActivateDoubleBarrel or
 * ActivateRocketLauncher. Those coroutines swap which objects are active and set isLauncherActive.
 * OnGUI draws the button and turns touches inside its rectangle into the static switchButton flag,
 * which Update reads. isChangingWeapon blocks another touch switch until the coroutine's
 * one-second wait ends.
 */
using System;
using UnityEngine;
using System.Collections;

public class SwitchWeapons : MonoBehaviour
{
	public	GameObject	doubleBarrelGun;
	public	GameObject	doubleBarrelController;
	public	GameObject	rocketLauncher;
	[HideInInspector]
	public	bool		isLauncherActive;
	bool		isChangingWeapon;
	public	GUISkin 	guiSkin;
	/// <summary>
	/// The rectangle is built from the screen size when the component is created; its height is
	/// also taken from the screen width, giving 0.135 by 0.125 of the width.
	/// </summary>
	Rect switchRect = new Rect (0.02f * Screen.width, 0.78f * Screen.height, 0.135f * Screen.width, 0.125f * Screen.width);	
	/// <summary>
	/// -3 means no finger currently owns the button.
	/// </summary>
	int fingerId = -3;
	public static bool switchButton = false;
	void OnGUI()
	{
		GUI.skin = guiSkin;
		
		GUI.Button (switchRect, string.Empty, guiSkin.customStyles [2]);
		
		
		foreach (Touch t in Input.touches) 
		{
			Vector2 p = t.position;
			// Touch positions count from the bottom of the screen and GUI rectangles from the top,
			// so y is flipped before the hit test.
			p.y = Screen.height - p.y;
			
			if (switchRect.Contains (p))
			{
				if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Stationary)
				{
					fingerId = t.fingerId;
					switchButton = true;
				}
				else if (t.phase == TouchPhase.Ended || t.phase != TouchPhase.Stationary)
				{
					switchButton = false;
					fingerId = -3;
				}
				
			}
			else if (fingerId == t.fingerId)
			{
				// Only the finger that pressed the button clears it by moving off it.
				switchButton = false;
				fingerId = -3;
			}
		}
		
		
	}
	void Start ()
	{
		isLauncherActive = false;
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Alpha1) && isLauncherActive) {
			StartCoroutine ("ActivateDoubleBarrel");
		} else if (Input.GetKeyDown (KeyCode.Alpha2) && !isLauncherActive) {
			StartCoroutine ("ActivateRocketLauncher");
		}
		
		if (switchButton && !isChangingWeapon)
		{
			isChangingWeapon = true;
			if (isLauncherActive)
				StartCoroutine ("ActivateDoubleBarrel");
			else
				StartCoroutine ("ActivateRocketLauncher");
			
			
		}
	}

	public void SetDoubleBarrelGun ()
	{
		StartCoroutine ("ActivateDoubleBarrel");
	}

	IEnumerator ActivateDoubleBarrel ()
	{
		isLauncherActive = false;
		doubleBarrelGun.SetActive (true);
		doubleBarrelController.SetActive (true);
		rocketLauncher.SetActive (false);
		
		yield return new WaitForSeconds (1.0f);
		isChangingWeapon = false;
	}
	
	public void SetRocketLauncher ()
	{
		StartCoroutine ("ActivateRocketLauncher");
	}
	
	IEnumerator ActivateRocketLauncher ()
	{
		isLauncherActive = true;
		rocketLauncher.SetActive (true);
		doubleBarrelController.SetActive (false);
		doubleBarrelGun.SetActive (false);
		GameObject.FindGameObjectWithTag("tagRocketLauncher").GetComponent<Controller>().isRocketLoaded = true;
		GameObject.FindGameObjectWithTag("tagRocketLauncher").GetComponent<Controller>().isRocketLoading = false;
		
		
		yield return new WaitForSeconds (1.0f);
		isChangingWeapon = false;
	}
}
