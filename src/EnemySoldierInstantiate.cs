using UnityEngine;
using System.Collections;


/* Attach this script to the tagMenuObject. It spawns the enemy soldiers of mission 1 and hands out
the standing locations on the deck, each locked while a soldier holds it. */
public class EnemySoldierInstantiate : MonoBehaviour 
{
	public GameObject enemySoldier;
	public Transform[] spawnLocations;
	public Transform[] standingLocations;
	
	private bool[] isStandingLocationVacant;
	private int totalStandingLocations;
	private bool spawnedAllowed = true;
	
	/// <summary>
	/// Turns false once every standing location is taken; a dying soldier sets it true again.
	/// </summary>
	[HideInInspector]
	public bool respawnedAllowed = true;

	/// <summary>
	/// Slots are built in Awake so they exist before any soldier's Start asks for one.
	/// </summary>
	private void Awake () 
	{
		InitializeAllStandingLocationVacancy();
	}
	
	protected virtual void Update () 
	{
		if(Time.timeScale >= 1f)
		{
			if(spawnedAllowed && respawnedAllowed)
			{
				// Cleared until the coroutine finishes, so soldiers come at least 3 seconds apart.
				spawnedAllowed = false;
				StartCoroutine("SpawnEnemySoldier");
			}
		}
	}
	
	private IEnumerator SpawnEnemySoldier()
	{
		yield return new WaitForSeconds(3.0f);
		
		// The new soldier locks its slot in its own Start, so the last vacant slot stops spawning.
		int vacantLocations = GetTotalVacantStandingLocations();
		if(vacantLocations > 0)
		{
			Instantiate(enemySoldier, GetRandomSpawnLocation().position, Quaternion.identity);
		}
		if(vacantLocations <= 1)
		{
			respawnedAllowed = false;
		}
		spawnedAllowed = true;
	}
	
	protected Transform GetRandomSpawnLocation()
	{
		int currentSpawnNumber = Random.Range(0, spawnLocations.Length);
		return spawnLocations[currentSpawnNumber];
	}
	
	/// <summary>
	/// Picks a random vacant standing location and locks it. With none vacant, Random.Range(0, 0)
	/// gives 0 and location 0 is handed out again, as EnemyBoatInstantiate does.
	/// </summary>
	public int GetRandomStandingLocationNumber()
	{
		int[] vacantLocationIndex = new int[totalStandingLocations];
		int locationNumberPointer = -1;
		
		for (int i = 0; i < totalStandingLocations; i++)
		{
			if (isStandingLocationVacant[i])
			{
				locationNumberPointer++;
				vacantLocationIndex[locationNumberPointer] = i;
			}
		}
		
		int selectedLocationFromArray = Random.Range(0, locationNumberPointer + 1);
		isStandingLocationVacant[vacantLocationIndex[selectedLocationFromArray]] = false; // lock this location, because it is selected now
		return vacantLocationIndex[selectedLocationFromArray];
	}
	
	public Vector3 GetRandomStandingLocationOnDeck(int locationNumber)
	{
		return standingLocations[locationNumber].position;
	}
	
	public void SetLocationVacant(int locationNumber)
	{
		isStandingLocationVacant[locationNumber] = true;
	}
	
	private int GetTotalVacantStandingLocations()
	{
		int vacantLocations = 0;
		for (int i = 0; i < totalStandingLocations; i++)
		{
			if (isStandingLocationVacant[i])
			{
				vacantLocations++;
			}
		}
		return vacantLocations;
	}
	
	private void InitializeAllStandingLocationVacancy()
	{
		totalStandingLocations = standingLocations.Length;
		isStandingLocationVacant = new bool[totalStandingLocations];
		for (int i = 0; i < totalStandingLocations; i++)
		{
			isStandingLocationVacant[i] = true;
		}
	}
}
