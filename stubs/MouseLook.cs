// Stand-in for the camera look script (not its code); GameMenu only enables and disables it.
using UnityEngine;

public class MouseLook : MonoBehaviour { }
