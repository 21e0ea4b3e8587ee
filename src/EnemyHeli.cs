using UnityEngine;
/// <summary>
/// Flies the helicopter toward its target until isLanded; the timed calls set the spawn flag at 5
/// s, jump-out at 11 s and departure at 15 s.
/// </summary>
public class EnemyHeli : MonoBehaviour {

    private int killsToInvokeHeli;
    private bool isHeliInvoked;
    public static bool heliArrival = false;
    public float verticalDistance;
    public float maxMovementSpeed;
    public Transform target;
    public GameObject helitarget;
    public static bool heliEnemiesJumpOut;
    public static bool isLanded ;


    void Start()
    {
        isLanded = false;
        isHeliInvoked = false;
        Invoke("EnemiesJumpOut", 11.0f);
        Invoke("heliReadyToFly", 15.0f);
		Invoke("ShouldInstantiateHeliEnemy", 5.0f);
	}
	
    void Update()
	{	
		
		if(Time.timeScale >= 1f)
		{
			if(!isLanded)
			{	
				Vector3 direction = target.position - transform.position;
				// Aims verticalDistance below the target.
				direction.y = direction.y - verticalDistance;
	 
				// The step is the shorter of the two; e.g. direction (10,0,0), speed 5 and deltaTime
				// 0.02 give min(0.2, 0.1), a step of 0.1.
				transform.position = transform.position +
				        Vector3.ClampMagnitude(direction * Time.deltaTime, maxMovementSpeed * Time.deltaTime);
			}
		}
	}

    void heliReadyToFly()
    {
         heliArrival = false;
         EnemyHeliReturn.heliDepart = true;
    }



    void EnemiesJumpOut()
    {
        heliEnemiesJumpOut = true;
    }

	/* The following method will trigger the flag for which, the enemy NPC will be instantiated... */
	void ShouldInstantiateHeliEnemy()
	{
		EnemyHeliInvoke.shouldInstantiateHeliEnemy = true;
	}
	
	private void OnCollisionEnter(Collision collisionObject) {
		if (collisionObject.collider.tag == "Water") {
			// Requires an EnemyAI on the same object.
			GetComponent<EnemyAI>().DamageHealth(100);
		}
	}
	
}
