/*
 * Controls a rocket soldier that walks its model to a deck spot taken from EnemyInstantiateLevel2.
 * Once there, it freezes, turns to the player and repeats an attack animation with a muzzle flame.
 * Update steers through the rigidbody while the model is farther than attackDist, and calls Attack
 * on every unpaused frame once it is within that distance. Death, from DamageHealth or water,
 * counts a kill, lowers the spawner's rocket soldier count and destroys the object after 2
 * seconds.
 */
using UnityEngine;

public class EnemyAI2 : MonoBehaviour {

	public Transform player;
    public Transform target;
	private int health = 100;
	
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	public AnimationClip dieAnim;
	
	public AudioClip enemyFootStep;
	public AudioClip enemyAttack1;
	public AudioClip enemyAttack2;
	
	
	public Transform model;
	public float attackDist = 0.1f;
    /// <summary>
    /// Holds the inspector speed so it can be restored after localSpeed is zeroed in attack range.
    /// </summary>
    private float tempspeed;
    public float localSpeed = 0.8f;
    public GameObject flame;           /* The flame which is coming out of the barrel */
    public Transform posGo;
	
	public Transform checkHitByEnemy;
	
	private bool dieOnce;
	private Vector3 locationOnDeck;
	
	
	// Use this for initialization
	void Start () {
		
		health = 100;
        dieOnce = false;
		tempspeed = localSpeed;
		// The walk clip loops while the attack clip plays once, so Attack can use IsPlaying to
		// tell when a new shot may start.
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;
		
		Invoke("EnemySound", 3.0f);// You can use different times here
		
		locationOnDeck = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().GetRandomStandingLocationForRocketSoldier();
	}
	
	void Update () {
		
		if(Time.timeScale >= 1f)
		{
			if(health <= 0)
			{
			 	if (!dieOnce) { 
					Die();
				}
				// Returning here keeps a dead soldier from moving or attacking.
				return;
			}
		
			if(Vector3.Distance(model.position, locationOnDeck) > attackDist)
			{
				// While a dying clip plays, the walk clip is stopped instead of moving the
				// soldier.
				if((model.animation.IsPlaying("Daying_on_belt")) || ((model.animation.IsPlaying("Daying_squat"))))
				{
					model.animation.Stop(moveAnim.name);
				}
				else
				{
                    // Turns smoothly toward the spot at a factor of 9 per second and keeps only
                    // the yaw. It then moves forward along the model's facing at localSpeed units
                    // per second.
                    model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(locationOnDeck - model.position), Time.deltaTime * 9.0f);
					model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
					Vector3 fwd = model.TransformDirection(0,0, localSpeed);
                    rigidbody.MovePosition(rigidbody.position + fwd * Time.deltaTime);
					model.animation.Play(moveAnim.name);
				}
			}
			
			
			if(Vector3.Distance(model.position, locationOnDeck) <= attackDist)
			{
				target = GameObject.FindGameObjectWithTag("Player").transform;
				Vector3 targetDir = target.position - this.transform.position;
				// Doubling the vector does not change the look direction.
				Quaternion adjustedRotation = Quaternion.LookRotation(targetDir * 2);
				
	            // The ray in Attack aims at the object named Capsule, not at the Player-tagged
	            // object.
	            checkHitByEnemy = GameObject.Find("Capsule").transform;
				
	            // Zeroing x and z leaves only the y and w parts, a turn about the vertical axis.
	            adjustedRotation.x = 0;
	            adjustedRotation.z = 0;
	            transform.rotation = adjustedRotation;
				target = GameObject.FindGameObjectWithTag("Player").transform;
				localSpeed = 0f;
				Attack();
				// Freezing all position and rotation axes pins the soldier in place, and nothing
				// here releases them.
				rigidbody.constraints = RigidbodyConstraints.FreezePositionX| RigidbodyConstraints.FreezePositionY | 
                RigidbodyConstraints.FreezePositionZ | 
                 RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			}
			else
			{
				// Layer -1 puts the attack clip below the walk clip.
				model.animation[attackAnim.name].layer = -1;
				localSpeed = tempspeed;
				
				
			}
		}
		 
	}
	
	
	private void Attack()
	{
		// A new attack starts only after the previous attack clip has ended and while no dying
		// clip plays. Each flame is removed after 0.07 seconds.
		if(!model.animation.IsPlaying(attackAnim.name) && !model.animation.IsPlaying("Daying_on_belt") && !model.animation.IsPlaying("MRG_Daying_squat") && !model.animation.IsPlaying("Daying_squat"))
		{
			Object flameInstance = Instantiate(flame, posGo.transform.position, posGo.transform.rotation);
            model.animation[attackAnim.name].layer = 1;
			model.animation.Play(attackAnim.name);
            Destroy(flameInstance, 0.07f);
            this.animation.CrossFade(idleAnim.name, 0.2f);
            model.animation.Stop(idleAnim.name);
		}
		
		Vector3 targetDir = (checkHitByEnemy.transform.position - transform.position);
		RaycastHit hit;
		
		int randomHitNumber = Random.Range(0, 5);
		
		// When the ray's first collider is the player, only debug lines are drawn: red to the hit
		// point and green along the reflected direction.
		if (Physics.Raycast(transform.position, targetDir, out hit)) // Ray cast to hit the fps player
		{
			    if(hit.collider.tag == "Player")
			    {
				    Vector3 hitVector = hit.point -
					                            transform.position; //2.Find the vector of incidence, the direction from which the bullet and ray strike. 
				// This is obtained by subtracting the destination point of the ray from the bullet’s origin.
				    Vector3 reflect = Vector3.Reflect(hitVector, hit.normal); //3.Find the vector of reflectance, obtained by reflecting the vector of incidence, calculated in step 2, using the collision hit surface normal.
				// Unity provides the  Reflect()  Vector3 extention method to perform the reflection vector calculation.
				
				    Debug.DrawLine(transform.position, hit.point, Color.red);
				    Debug.DrawRay(hit.point, reflect, Color.green);
			    }
			
		}
	}
	
	
    public void DamageHealth(int hitPoints)
    {
        // Sleep halts the rigidbody until contact or a force wakes it.
        rigidbody.Sleep();
        health = health - hitPoints;
    }
	

	public void Die()
	{
	
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyKillsStat>().AddCurrentKills();
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<GameMenu>().AddKills();
	   	dieOnce = true;
		this.animation.Play(dieAnim.name, PlayMode.StopAll);
		// Lowers the spawner's count of rocket soldiers on deck so it can place another.
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().currentlyRocketSoldiersOnDeck--;
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().respawnedAllowed = true;
		// The 2 second delay leaves time for the death clip.
		Destroy(this.gameObject, 2.0f);
	}
	
	private void OnCollisionEnter(Collision collisionObject) {
		if (collisionObject.collider.tag == "Water") {
			health = 0;
		}
	}
}
