/*
 * Destroys its own game object four seconds after it starts.
 */
using UnityEngine;

public class dest_smoke : MonoBehaviour {
	void Start () {
		Destroy(gameObject, 4);
	}
	
	void Update () {
	
	}
}
