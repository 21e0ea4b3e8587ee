/*
 * On Awake, swaps locked level buttons for unlocked ones according to the saved count of unlocked
 * missions.
 */
using UnityEngine;

public class UnlockLevels : MonoBehaviour {
	public	GameObject[] buttonLockedLevel;
	public	GameObject[] buttonUnlockedLevel;

	void Awake () {
		if(PlayerPrefs.HasKey(GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS))
		{
			int	totalUnlockLevels = PlayerPrefs.GetInt(GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS);
			// Index 0 is skipped, so a saved count of 3 swaps buttons 1 and 2.
			for(int i=1;i<totalUnlockLevels;i++)
			{
				buttonLockedLevel[i].SetActive(false);
				buttonUnlockedLevel[i].SetActive(true);
			}
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
