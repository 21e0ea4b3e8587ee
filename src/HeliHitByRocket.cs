/*
 * Spawns the explosion effect at the Player-tagged object's position when this object collides
 * with an object named "Rocket(Clone)", the name Unity gives an instantiated Rocket prefab.
 */
using UnityEngine;

public class HeliHitByRocket : MonoBehaviour {
	public GameObject explosionEffect;
	private GameObject explosionInstance;
	Transform heliTransform;

	// Use this for initialization
	void Start () {
		heliTransform = GameObject.FindGameObjectWithTag ("Player").gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collisionObject){
		if (collisionObject.collider.name == "Rocket(Clone)") {
			explosionInstance = (GameObject) Instantiate (explosionEffect, heliTransform.position, Quaternion.identity);
		}


	}
}
