/*
 * Flies the helicopter away on each unpaused frame, aiming verticalDistance above target with a
 * step capped at maxMovementSpeed per second.
 */
using UnityEngine;

public class EnemyHeliReturn : MonoBehaviour {
   
    public float verticalDistance;
    public float maxMovementSpeed;
    public Transform target;
    public static bool heliDepart;

    void Start()
    {
        heliDepart = false;
        
    }

    void Update()
    {
		
		if(Time.timeScale >= 1f)
		{
	        Vector3 direction = target.position - transform.position;
	        direction.y = direction.y + verticalDistance;
       
	        transform.position = transform.position +
	                Vector3.ClampMagnitude(direction * Time.deltaTime, maxMovementSpeed * Time.deltaTime);
	 
	        // Clearing these each frame stops further soldier activation, and setting isLanded
	        // halts EnemyHeli's movement.
	        EnemyHeli.heliEnemiesJumpOut = false;
	        EnemyHeli.isLanded = true;
			EnemyHeliInvoke.shouldInstantiateHeliEnemy = false;			
		}
		
    }
}
