/*
 * Homes a rocket on the object tagged Player: on each unpaused frame it moves the tagRocket object
 * found in Start toward the Player at 50 units per second and sets its scale. Within 2 units of
 * the Player it schedules this GameObject's destruction one second later.
 */
using UnityEngine;

public class RocketFire : MonoBehaviour
{
	private Transform rocketTransform;
	private Transform target;

    void Start()
	{
	    rocketTransform = GameObject.FindGameObjectWithTag("tagRocket").transform;
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}
		
	void Update()
	{
		if (0 < Time.timeScale) 
		{
			this.target = GameObject.FindGameObjectWithTag ("Player").transform;
			rocketTransform.position = Vector3.MoveTowards (rocketTransform.position, target.position, 50f * Time.deltaTime);
			rocketTransform.transform.localScale = new Vector3 (0.5f, 0.4f, 0.3f);
		}

		if (Vector3.Distance (rocketTransform.position, target.position) < 2) 
		{
			Destroy (gameObject, 1f);
		}
	}
}
