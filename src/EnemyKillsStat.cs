using UnityEngine;

/// <summary>
/// Counts the mission's kills and shows the mission complete dialog once they reach the mission's
/// target.
/// </summary>
public class EnemyKillsStat : MonoBehaviour {

	private int currentKills;
	private bool isMissionCompleted;

	public void AddCurrentKills () {
		currentKills++;
		
		if (!isMissionCompleted && currentKills >= GetComponent<GameMenu>().GetTotalKills()) {
			isMissionCompleted = true;
			GetComponent<GameMenu>().ShowMissionCompleteDialogBox();
		}
	}
}
