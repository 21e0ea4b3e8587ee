/*
 * Drives one enemy soldier. It walks to a standing spot handed out by the spawner on the object
 * tagged tagMenuObject, then keeps shooting at the player. On death it frees that spot, adds a
 * kill and removes itself. Start picks the spawner by mission level, and Die uses the same test,
 * so locationNumber goes back to the list it came from. Everything runs from Update only while
 * Time.timeScale is at least 1, so pausing freezes movement, firing and death handling.
 */
using UnityEngine;
using System.Collections;

public class EnemyAI : MonoBehaviour {

	private Transform enemyTransform;
	private Vector3 standingLocation; // controls the movement of he enemy during the beginning of the mission.
	public Transform target;
	private bool reachedAtStandingLocation;
	public float enemySpeed = 3f;
	
	public AnimationClip runAnimationClip;
	public AnimationClip idleAnimationClip;
	public AnimationClip attackAnimationClip;
	public AnimationClip dieAnimationClip;
	
	/// <summary>
	/// DamageHealth or contact with water can bring this to zero or below, and Die then runs on the
	/// next unpaused frame; for example, hits of 40 and 60 leave 0.
	/// </summary>
	private int health = 100;
	
	/// <summary>
	/// Keeps Die to a single run, so the kill is counted once even though health stays at or below
	/// zero on every later frame.
	/// </summary>
	private bool dieOnce;
	
	public AudioClip fireClip;
	public Transform bulletFirePosition;
	public GameObject flame;           /* The flame which is coming out of the barrel */
	
	private Transform checkHitByEnemy;
    private int totalBullets;
	
	/// <summary>
	/// True while a FireSingleShot coroutine is pending. A new shot can start only after the
	/// previous coroutine's 2.5 second wait clears it.
	/// </summary>
	private bool isFireShot;
	
	public GameObject bullet;
    private object bulletInstance;
	
	private int locationNumber;  // stores which location the npc currently holds.
	
	private int currentMissionLevel = GameConstants.MISSION_LEVEL_1;
	private int sfxSoundOnAndOffStatus = GameConstants.ON;
	
	
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
		
		// Without a saved setting, the field keeps its ON default.
		if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF))
		{
			sfxSoundOnAndOffStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
		}
		
		reachedAtStandingLocation = false;
		isFireShot = false;
		dieOnce = false;
		enemyTransform = this.transform;
		totalBullets = 1;  // Fire a single bullet
		target = GameObject.FindGameObjectWithTag("tagMyFPS").transform;
		
		currentMissionLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);
		
		
		// set the standing locations for each enemy soldier.
		if(GameConstants.MISSION_LEVEL_1 == currentMissionLevel)
		{
			// Level 1 takes slots from EnemySoldierInstantiate and every other level from
			// EnemyInstantiateLevel2; Die returns the slot to the component chosen by this same
			// test.
			locationNumber = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().GetRandomStandingLocationNumber();
			standingLocation = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().GetRandomStandingLocationOnDeck(locationNumber);
		}
		else
		{
			locationNumber = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().GetRandomStandingLocationNumber();
			standingLocation = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().GetRandomStandingLocationOnDeck(locationNumber);
		}
	}
	

	void Update () {
		
		if(Time.timeScale >= 1f)
		{
			if (health <= 0) {
				if (!dieOnce) { 
					Die();
				}
			}
			else {
				
				// Faces the player first. While the soldier is still walking,
				// StandToTargetLocation turns it toward the standing spot instead, so the
				// player-facing turn only holds after arrival.
				enemyTransform.LookAt(target);
				StandToTargetLocation();
			}
		}
		
		
	}
	
	
	/* The following method will navigate the NPC to reach to a specific standing location */
	private void StandToTargetLocation()
	{
		
		// Until the spot is within 0.1 units, the soldier moves enemySpeed units per second toward
		// it. After that, both branches fire whenever no shot is pending, giving about one shot
		// every 2.5 seconds.
		if(!reachedAtStandingLocation)
		{
			// move  1ST step towards the standing location.
			if(Vector3.Distance(enemyTransform.position, standingLocation) > 0.1)
			{
				enemyTransform.LookAt(standingLocation);
				enemyTransform.position = Vector3.MoveTowards(enemyTransform.position, standingLocation, enemySpeed * Time.deltaTime);
			}
			else
			{
				reachedAtStandingLocation = true;
				
				if(!isFireShot)
				{
					isFireShot = true;
					StartCoroutine("FireSingleShot");
					Attack ();
				}
			}
		}
		else
		{
			if(!isFireShot)
			{
				isFireShot = true;
				StartCoroutine("FireSingleShot");
				Attack ();
			}
		}
		
	}
	
	
	
    public void DamageHealth(int hitPoints)
    {
        // Health is not clamped, so it can go negative, which Update treats the same as zero.
        health = health - hitPoints;
    }
	
	
	private void Die()
	{
		if(GameConstants.MISSION_LEVEL_1 == currentMissionLevel)
		{
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().SetLocationVacant(locationNumber);
		}
		else
		{
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().SetLocationVacant(locationNumber);
		}
		
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyKillsStat>().AddCurrentKills();
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<GameMenu>().AddKills();
		dieOnce = true;
		// StopAll halts the attack and idle clips so the death clip plays alone.
		this.animation.Play(dieAnimationClip.name, PlayMode.StopAll);
		// HideOnDeath waits 3 seconds and then requests destruction 3 seconds later, so the body
		// stays about 6 seconds.
		StartCoroutine("HideOnDeath");
		
		// Both spawner components on tagMenuObject get respawnedAllowed set, whatever the mission
		// level.
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().respawnedAllowed = true;
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().respawnedAllowed = true;
	}
	
	
	private void Attack()
	{
		totalBullets--;
        // The flame is cloned only if the attack clip is already playing, and lasts 0.07 seconds.
        Object flameInstance = new Object();

        // The flame is spawned only when the attack clip is already running and the death clip is
        // not, so the first shot after arriving shows no flame.
        if (this.animation.IsPlaying(attackAnimationClip.name) && !this.animation.IsPlaying(dieAnimationClip.name))
		{
           flameInstance = Instantiate(flame, bulletFirePosition.position, bulletFirePosition.rotation);
        }
		
		// Layer 1 lets the attack clip play over clips on lower layers.
		this.animation[attackAnimationClip.name].layer = 1;
        this.animation.Play(attackAnimationClip.name);
        Destroy(flameInstance, 0.07f);
        this.animation.CrossFade(idleAnimationClip.name, 0.2f);
        this.animation.Stop(idleAnimationClip.name);
	}
	
	
	private IEnumerator FireSingleShot()
	{
		// The spawned bullet is only visual and homes on tagMyFPS. Damage comes from the ray, and
		// only when the first collider it meets is tagged Player.
		checkHitByEnemy = GameObject.FindGameObjectWithTag("Player").transform;
		Vector3 targetDir = (checkHitByEnemy.transform.position - enemyTransform.position);
		Instantiate(bullet, bulletFirePosition.position, Quaternion.identity);
		RaycastHit hit;
		
		if (Physics.Raycast(transform.position, targetDir, out hit))
		{
		    Debug.DrawLine(transform.position, hit.point, Color.red);
			if(hit.collider.tag == "Player")
			{
				// Mission level 4 and above damage through PlayerHealth with an integer; lower
				// levels use FPSPlayer.
				if(GameConstants.MISSION_LEVEL_4 <= currentMissionLevel)
				{
					GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>().ApplyDamage(1);
				}
				else
				{
				   GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().ApplyDamage(1f);	
				}
			}
		}
		
		if(GameConstants.ON == sfxSoundOnAndOffStatus)
		{
			enemyTransform.GetComponent<AudioSource>().PlayOneShot(fireClip);
		}
		
		// This wait sets the fire rate, since isFireShot is cleared only after it.
		yield return new WaitForSeconds(2.5f);
		
		if(GameConstants.ON == sfxSoundOnAndOffStatus)
		{
			enemyTransform.GetComponent<AudioSource>().Stop();
		}
		
		isFireShot = false;
	}
	
	
	private void PlayFireSound()
	{
		this.audio.mute = false;
	}
	
	private void StopFireSound()
	{
		this.audio.mute = true;
	}
	
	
	private IEnumerator HideOnDeath()
	{
		yield return new WaitForSeconds(3.0f); //waiting for the time before the deth aniamtion to complete
		Destroy(this.gameObject , 3.0f);
	}
	
	private void OnCollisionEnter(Collision collisionObject) {
		// Falling into water kills outright, whatever health remains.
		if (collisionObject.collider.tag == "Water") {
			health = 0;
		}
	}

}
