// Stand-in for the FPS kit's player (not its code), missions 1-3: hit points that end in the
// mission-failed dialog, as PlayerHealth does for missions 4-6.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;
	bool dead;

	public void ApplyDamage(float damage)
	{
		hitPoints -= damage;
		if (hitPoints <= 0f && !dead)
		{
			dead = true;
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<GameMenu>().ShowMissionFailedDialogBox();
		}
	}
}
