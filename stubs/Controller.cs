// Stand-in for the rocket launcher's controller (not its code): the state SwitchWeapons sets.
using UnityEngine;

public class Controller : MonoBehaviour
{
	public bool isRocketLoaded;
	public bool isRocketLoading;
}
