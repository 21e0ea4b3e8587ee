/*
 * On-screen fire and reload touch buttons, with E and R as keyboard equivalents. OnGUI turns
 * touches into the fireButton and reloadButton flags. Update then calls the gun container: Fire on
 * every frame fire is held, Reload on the frame R goes down or while reloadButton is true.
 */
using UnityEngine;

public class MyGUIController : MonoBehaviour 
{
	public GUISkin guiSkin;
	private bool fireButton;
	public static bool reloadButton = false;
	private Rect fireRect;
	private Rect reloadRect;
	/// <summary>
	/// -2 means no finger; one id is shared by both buttons.
	/// </summary>
	private int fingerId = -2;

    public GunContainer gunContainer;

    void Start()
	{
		// Sizes follow the screen; on 1920x1080 the fire rect is at x 1632, y 842, 259 wide and
		// 240 tall, its height taken from the width.
		fireRect = new Rect((0.85f * Screen.width), (0.78f * Screen.height), (0.135f * Screen.width), (0.125f * Screen.width));
		reloadRect = new Rect( (0.85f * Screen.width), (0.5f * Screen.height), (0.125f * Screen.width), (0.195f * Screen.height));
    }

	void Update()
	{
		if (fireButton || Input.GetKey (KeyCode.E)) 
		{
            gunContainer.Fire();
		}

		if (reloadButton || Input.GetKeyDown (KeyCode.R)) 
		{
            gunContainer.Reload();
		}
    }

	void OnGUI() 
	{
		GUI.skin = guiSkin;
		GUI.Button (fireRect, string.Empty, guiSkin.customStyles [0]);

		foreach (Touch touch in Input.touches)
		{
			Vector2 mousePosition = touch.position;
			// Touch y counts from the bottom and GUI y from the top, so it is flipped before the
			// Contains tests.
			mousePosition.y = Screen.height - mousePosition.y;

			if (fireRect.Contains (mousePosition))
			{
				if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary)
				{
					fingerId = touch.fingerId;
					fireButton = true;
				} 
				else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					fireButton = false;
					fingerId = -2;
				}
			} 
			else if (fireButton && fingerId == touch.fingerId)
			{
				fireButton = false;
				fingerId = -2;
			}

			if (reloadRect.Contains (mousePosition))
			{
				if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary)
				{
					fingerId = touch.fingerId;
					reloadButton = true;
				} 
				else if (fingerId == touch.fingerId) 
				{
					if (touch.phase == TouchPhase.Ended || touch.phase != TouchPhase.Stationary) 
					{
						reloadButton = false;
						fingerId = -2;
					}
				}
			} 
			else if (reloadButton && fingerId == touch.fingerId)
			{
				reloadButton = false;
				fingerId = -2;
			}
		}
	}
}
