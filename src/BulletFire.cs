using UnityEngine;

/// <summary>
/// Moves the bullet toward the object tagged tagMyFPS and destroys it on any collision.
/// </summary>
public class BulletFire : MonoBehaviour {
	
	private Transform bulletTransform ;				
	private Transform target ;						
	
	void Start () {
		
		bulletTransform =  transform ;
		target = GameObject.FindGameObjectWithTag("tagMyFPS").transform;
		
	}
	
	private void Update () {
		
		// Warning speed here but dYou can adjust it as you want.
		if(Time.timeScale >= 1f)
		{
			// The target position is read every frame, so the bullet follows a moving player at 50
			// units per second.
			bulletTransform.position =  Vector3.MoveTowards (bulletTransform.position, target.position, 50f * Time.deltaTime);
		}
	}
	
	
	// Destory Bullets after when they will intersect.
	
	private void OnCollisionEnter(Collision collisionObject) {
		Destroy(this.gameObject);
	}
	
	private void DestroyBullet() {
		
		Destroy(this.gameObject);
	}
	
	
	
}
