// Stand-ins for the FPS kit's weapon scripts (not their code): the state the game sets and reads.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
	public bool switchGun;
}

public class Ironsights : MonoBehaviour
{
	public bool reloading;
}

public class WeaponBehavior : MonoBehaviour { }
