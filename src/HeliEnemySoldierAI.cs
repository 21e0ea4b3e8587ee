/*
 * Moves one enemy soldier out of the helicopter and has it shoot at the player until it dies.
 * While time runs normally, Update walks it to jumpLocationSide, then StandToTargetLocation walks
 * it to a deck spot from the level's spawner and starts a firing coroutine whenever none is
 * running. DamageHealth and water collisions lower health. At zero, Die runs once: it frees the
 * spot, adds a kill to EnemyKillsStat and GameMenu, and removes the object seconds later.
 */
using UnityEngine;
using RenleTo;
using System.Collections;


public class HeliEnemySoldierAI : MonoBehaviour {
	Transform enemyTransform;
	Vector3 standingLocation;
	public Transform target;
	bool reachedAtStandingLocation = false;

	public AnimationClip runAnimationClip, idleAnimationClip, attackAnimationClip, dieAnimationClip;
	/// <summary>
	/// Starts at 100. DamageHealth subtracts with no lower bound, and any value at or below zero
	/// leads to Die.
	/// </summary>
	private int health = 100;
	private bool dieOnce = false;
	public AudioClip fireClip;
	public Transform bulletFirePosition;
	public GameObject flame;
	private Transform checkHitByEnemy;
	private int totalBullets;
	/// <summary>
	/// True while a FireSingleShot coroutine runs, which limits firing to one shot about every 2.5
	/// seconds.
	/// </summary>
	private bool isFireShot = false;
	public GameObject bullet;
	private Object bulletInstance;
	public float enemySpeed = 3.0f;
	private bool isJumpedOut = false;

	public Transform jumpLocationSide;

	int currentMissionLevel=0;
	int locationNumber;

	int soundOnAndOffStatus = GameConstants.ON;

	void Awake () {
		if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF)) {
			soundOnAndOffStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
		}
	}

	void Start () {
		isJumpedOut = false;
		reachedAtStandingLocation = false;
		isFireShot = false;
		dieOnce = false;
		
		enemyTransform = this.transform;
		totalBullets = 1;
		
		target = GameObject.FindGameObjectWithTag ("tagMyFPS").transform;
		currentMissionLevel= PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);
		
		// Level 1 takes its deck spot from EnemySoldierInstantiate and every other level from
		// EnemyInstantiateLevel2. The spot number is kept so Die can free it.
		if (GameConstants.MISSION_LEVEL_1 == currentMissionLevel) {
			locationNumber = GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<EnemySoldierInstantiate> ().GetRandomStandingLocationNumber ();
			standingLocation = GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<EnemySoldierInstantiate> ().GetRandomStandingLocationOnDeck (locationNumber);
		} else {
			locationNumber = GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<EnemyInstantiateLevel2> ().GetRandomStandingLocationNumber ();
			standingLocation = GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<EnemyInstantiateLevel2> ().GetRandomStandingLocationOnDeck (locationNumber);
		}
	}
	
	void Update () {
		// Nothing moves or dies while a menu holds timeScale below 1.
		if (Time.timeScale >= 1) {
			if (health <= 0) {
				if (!dieOnce) {
					Die ();
				}
			} else {
				if (!isJumpedOut) {
					// Arrival counts within 0.1 units. At enemySpeed 3 and 0.02 s per frame, each
					// step moves 0.06 units.
					if (Vector3.Distance (enemyTransform.position, jumpLocationSide.position) > 0.1) {
						//Moving to standing position and point enemy look towards right direction
						enemyTransform.LookAt (jumpLocationSide);
						enemyTransform.position = Vector3.MoveTowards (enemyTransform.position, jumpLocationSide.position, enemySpeed * Time.deltaTime);
					} else {
						isJumpedOut = true;
					}
				} else {
					enemyTransform.LookAt (target);
					StandToTargetLocation ();
				}
			}
		}
	}

	/// <summary>
	/// Once the spot is reached, later frames take the else branch and start a new shot whenever
	/// the previous coroutine has finished.
	/// </summary>
	void StandToTargetLocation (){
		if (!reachedAtStandingLocation) {
			if (Vector3.Distance(enemyTransform.position, standingLocation) > 0.1){
				//Moving to standing position and point enemy look towards right direction
				enemyTransform.LookAt(standingLocation);
				enemyTransform.position = Vector3.MoveTowards(enemyTransform.position, standingLocation, enemySpeed * Time.deltaTime);
			} else {
				reachedAtStandingLocation = true;

				if (!isFireShot){
					isFireShot = true;
					StartCoroutine ("FireSingleShot");
					Attack();
				}
			}
		} else {
			if (!isFireShot){
				isFireShot = true;
				StartCoroutine ("FireSingleShot");
				Attack();
			}
		}
	}

	public void DamageHealth(int hitPoints){
		health = health - hitPoints;
	}

	void Die () {
		if (GameConstants.MISSION_LEVEL_1 == currentMissionLevel) {
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().SetLocationVacant(locationNumber);
		} else {
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().SetLocationVacant(locationNumber);
		}

		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyKillsStat>().AddCurrentKills();
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<GameMenu>().AddKills();//If you want to use controller's kills data
		// Set after the kill bookkeeping, so Update never calls Die twice for one soldier.
		dieOnce = true;
		
		animation.Play(dieAnimationClip.name, PlayMode.StopAll);
		StartCoroutine ("HideOnDeath");
		// Both spawners' respawnedAllowed flags are set whatever the level.
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate> ().respawnedAllowed = true;
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2> ().respawnedAllowed = true;
	}

	
	void Attack(){
		totalBullets-=1;
		Object flameInstance = new Object ();
		// The flame appears only if the attack clip is already playing and the death clip is not.
		// It is destroyed after 0.07 s.
		if (animation.IsPlaying (attackAnimationClip.name) &&  !animation.IsPlaying (dieAnimationClip.name)) {
			//Keep it (explosion effect)for if you want extra effect
			flameInstance = Instantiate(flame, bulletFirePosition.position, bulletFirePosition.rotation);
		}
		animation[attackAnimationClip.name].layer = 1;
		animation.Play(attackAnimationClip.name);
		Destroy(flameInstance, 0.07f);
		animation.CrossFade(idleAnimationClip.name, 0.2f);
		animation.Stop(idleAnimationClip.name);
	}

	private IEnumerator FireSingleShot() {
		checkHitByEnemy = GameObject.FindGameObjectWithTag("Player").transform;
		
		Vector3 targetDir = checkHitByEnemy.position - enemyTransform.position;
		//Instantiate a bullet
		bulletInstance = Instantiate(bullet, bulletFirePosition.position, Quaternion.identity);
		RaycastHit hit;
		// The ray runs from this soldier toward the Player's position. Only a first hit on a
		// Player-tagged collider deals 1 damage, though the bullet object spawns either way.
		if (Physics.Raycast(transform.position, targetDir, out hit)) { 
			Debug.DrawLine (transform.position, hit.point, Color.red);
			
			if (hit.collider.tag == "Player"){
				if (GameConstants.MISSION_LEVEL_4 <= currentMissionLevel){
					//Health reduces at a fast pace, as compared to levels 1, 2
					GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>().ApplyDamage(1);
				} else {
					GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().ApplyDamage(1);
					
				}
			}
		}

		if (GameConstants.ON == soundOnAndOffStatus){
			enemyTransform.GetComponent<AudioSource>().PlayOneShot(fireClip);
		}
		//Allow other time
		yield return new WaitForSeconds (2.5f);

		if (GameConstants.ON == soundOnAndOffStatus){
			enemyTransform.GetComponent<AudioSource>().Stop();
		}
		
		// Clearing the flag lets StandToTargetLocation start the next shot.
		isFireShot = false;
	}

	void PlayFireSound(){
		GameObject.Find("EnemyFireSound").audio.mute = false;
	}

	void StopFireSound(){
		GameObject.Find("EnemyFireSound").audio.mute = true;
	}

	private IEnumerator HideOnDeath () {
		// Waits 3 s and then destroys with a further 3 s delay, so the body stays about 6 s of
		// scaled time.
		yield return new WaitForSeconds (3);
		Destroy(gameObject, 3);
	}

	void OnCollisionEnter(Collision collisionObject){
		if (collisionObject.collider.tag == "Water") {
			// Landing in water kills the soldier through the normal Die path on the next frame at
			// normal time.
			health = 0;
		}
	}
}
