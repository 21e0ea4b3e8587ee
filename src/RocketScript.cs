/*
 * Applies rocket damage when this object collides with something tagged tagMyFPS: 5 points to
 * PlayerHealth from mission 4 on, or 5 to FPSPlayer below that. It then sets the static
 * EnemyRocketAI.isRocketFire flag and destroys the object named Rocket(Clone).
 */
using UnityEngine;

public class RocketScript : MonoBehaviour
{
    private int currentMissionLevel;

	void Start()
    {
        this.currentMissionLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);    
    }
	
	void Update()
    {
	    
	}

	void OnCollisionEnter(Collision collisionObject)
	{
		if (collisionObject.collider.tag == "tagMyFPS") 
		{
            if (GameConstants.MISSION_LEVEL_4 <= currentMissionLevel)
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>().ApplyDamage(5);
            }
            else
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().ApplyDamage(5f);
            }
                
			EnemyRocketAI.isRocketFire = true;
			Destroy (GameObject.Find ("Rocket(Clone)"));
		}
	}
}
