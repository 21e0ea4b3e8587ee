/*
 * Enemy gunner that, while time runs, faces the object tagged tagMyFPS and fires one shot at a
 * time, 2.5 seconds apart. Update gates each shot with isFireShot, which FireSingleShot clears
 * when its wait ends. It also calls Attack for the muzzle flash and animation. DamageHealth lowers
 * health from outside; at zero Die runs once, counts the kill and destroys the object half a
 * second later.
 */
using UnityEngine;
using System.Collections;

public class PatrolBoatEnemyAI : MonoBehaviour 
{
	private bool dieOnce;
	public AnimationClip idleAnimationClip;
	public AnimationClip attackAnimationClip;
	public AnimationClip dieAnimationClip;

	public AudioClip fireClip;

	public Transform bulletFirePosition;
	public GameObject flame;
	private int totalBullets;
	public GameObject bullet;
	private System.Object bulletInstance;

	private Transform checkHitByEnemy;

	public Transform target;
	private Transform enemyTransform;

	private bool isFireShot;
    private int health = 100;

    /// <summary>
    /// Read from PlayerPrefs in Start; from mission 4 on, hits go to PlayerHealth, below it to
    /// FPSPlayer.
    /// </summary>
    private int currentMissionLevel = GameConstants.MISSION_LEVEL_1;

    private int sfxSoundOnAndOffStatus = GameConstants.ON;

    void Start()
    {
        if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF))
        {
            sfxSoundOnAndOffStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
        }

		this.totalBullets = 1;

		isFireShot = false;
		dieOnce = false;

        enemyTransform = transform;
	    target = GameObject.FindGameObjectWithTag("tagMyFPS").transform;

        this.currentMissionLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);
    }
		
	void Update()
    {
		if (1 <= Time.timeScale) 
		{
			if (health <= 0) 
			{
				if (!dieOnce) 
				{
					Die ();
				}
			} 
			else 
			{
				this.enemyTransform.LookAt (target);

				if (!isFireShot) 
				{
					isFireShot = true;
					// The coroutine runs up to its first yield at once, so the bullet, raycast and
					// damage happen before Attack plays the animation.
					StartCoroutine ("FireSingleShot");
					Attack ();
				}
			}
		}
    }

	private void Attack()
	{
		this.totalBullets--;

		Object fireInstance = new Object ();

		// The flame spawns only if the attack clip is still playing from an earlier shot, so the
		// first shot has none.
		if (animation.IsPlaying (attackAnimationClip.name) && !animation.IsPlaying (dieAnimationClip.name)) 
		{
			fireInstance = Instantiate (flame, bulletFirePosition.position, bulletFirePosition.rotation);
		}

		animation [attackAnimationClip.name].layer = 1;
		animation.Play (attackAnimationClip.name);

		Destroy (fireInstance, 0.07f);
		animation.CrossFade (idleAnimationClip.name, .2f);
		animation.Stop (idleAnimationClip.name);
	}

	private IEnumerator FireSingleShot()
	{
		this.checkHitByEnemy = GameObject.FindGameObjectWithTag ("Player").transform;

		Vector3 targetDir = checkHitByEnemy.transform.position - enemyTransform.position;
		Instantiate(bullet, bulletFirePosition.position, Quaternion.identity);
		RaycastHit hit;

		// The ray starts at this object and points at the Player; damage applies only if the first
		// collider hit is tagged Player, so anything in between stops it.
		if (Physics.Raycast (transform.position, targetDir, out hit))
		{
			Debug.DrawLine (transform.position, hit.point, Color.red);
			if (hit.collider.tag == "Player")
			{
				if (GameConstants.MISSION_LEVEL_4 <= currentMissionLevel) 
				{
					GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerHealth>().ApplyDamage(1);
				} 
				else 
				{
					GameObject.FindGameObjectWithTag ("Player").GetComponent<FPSPlayer>().ApplyDamage(1f);
				}
			}
		}

        if (GameConstants.ON == sfxSoundOnAndOffStatus)
        {
            this.enemyTransform.GetComponent<AudioSource>().PlayOneShot(fireClip);
        }

		yield return new WaitForSeconds(2.5f);

        if (GameConstants.ON == sfxSoundOnAndOffStatus)
        {
            this.enemyTransform.GetComponent<AudioSource>().Stop();
        }

		isFireShot = false;
	}

	public void DamageHealth(int hitPoints)
	{
		// Health starts at 100; four hits of 25 bring it to 0 and trigger Die on the next frame
		// that time runs.
		health -= hitPoints;
	}

	private void Die()
	{
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyKillsStat>().AddCurrentKills();
		GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<GameMenu>().AddKills();

		// Without this, Update would call Die on every frame until the delayed destroy, counting
		// the kill repeatedly.
		dieOnce = true;
		animation.Play (dieAnimationClip.name, PlayMode.StopAll);
		// HideOnDeath destroys the GameObject after 0.5 seconds, so the death animation can play.
		StartCoroutine ("HideOnDeath");
	}

	IEnumerator HideOnDeath()
	{
		yield return new WaitForSeconds( 0.5f );
		Destroy(gameObject);
	}
}
