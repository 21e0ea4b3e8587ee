using UnityEngine;
using System.Collections;


/* Attach this script to the tagMenuObject. Missions 2 to 6 spawn their soldiers as mission 1 does,
and add rocket soldiers that walk to points on the deck. */
public class EnemyInstantiateLevel2 : EnemySoldierInstantiate 
{
	public GameObject rocketSoldier;
	public Transform[] rocketSoldierLocationsOnDeck;
	public int maximumRocketSoldiersOnDeck;
	
	/// <summary>
	/// Raised here when a rocket soldier spawns, lowered by EnemyAI2.Die.
	/// </summary>
	public int currentlyRocketSoldiersOnDeck;
	private bool rocketSoldierSpawnAllowed = true;
	
	protected override void Update () 
	{
		base.Update();
		
		if(Time.timeScale >= 1f)
		{
			if(rocketSoldierSpawnAllowed && currentlyRocketSoldiersOnDeck < maximumRocketSoldiersOnDeck)
			{
				// Counted on deck from the start of the 3 second wait, so the maximum is never passed.
				rocketSoldierSpawnAllowed = false;
				currentlyRocketSoldiersOnDeck++;
				StartCoroutine("SpawnRocketSoldier");
			}
		}
	}
	
	private IEnumerator SpawnRocketSoldier()
	{
		yield return new WaitForSeconds(3.0f);
		Instantiate(rocketSoldier, GetRandomSpawnLocation().position, Quaternion.identity);
		rocketSoldierSpawnAllowed = true;
	}
	
	public Vector3 GetRandomStandingLocationForRocketSoldier()
	{
		int locationNumber = Random.Range(0, rocketSoldierLocationsOnDeck.Length);
		return rocketSoldierLocationsOnDeck[locationNumber].position;
	}
}
