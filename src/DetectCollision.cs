using UnityEngine;

/// <summary>
/// Every Unity message handler here is empty, so this component adds no behaviour.
/// </summary>
public class DetectCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collisionObject) {
		
	}
}
