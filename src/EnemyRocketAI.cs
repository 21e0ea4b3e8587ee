using UnityEngine;

/// <summary>
/// Fires one rocket at a time at the player; RocketScript sets isRocketFire again when a rocket
/// hits.
/// </summary>
public class EnemyRocketAI : MonoBehaviour {

	public static bool isRocketFire;
	public GameObject rocket;          /* Rocket prefab, tagged tagRocket, with RocketFire and RocketScript */
	public Transform rocketFirePosition;

	void Start () {
		isRocketFire = true;
	}
	
	void Update () {
		if(Time.timeScale >= 1f && isRocketFire)
		{
			isRocketFire = false;
			Instantiate(rocket, rocketFirePosition.position, rocketFirePosition.rotation);
		}
	}
}
