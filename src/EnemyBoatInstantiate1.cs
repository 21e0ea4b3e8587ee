using UnityEngine;
using System.Collections;


/* Attach this script to an empty GameObject, like a GameManager. Drag the 
enemy GameObject to the Site Object slot in the inspector. */
public class EnemyBoatInstantiate1 : MonoBehaviour 
{
	/// <summary>
	/// Spawns patrol boats one at a time, 3 seconds apart, and hands out target positions, each
	/// locked once it is taken.
	/// </summary>
	public GameObject enemyPatrolBoat;
	public Transform[] spawnLocations;
	public Transform[] targetPosition;
	
	private bool[] isTargetLocationVacant;
	private int totalTargetLocations;
	public Transform attackTarget;   /* The player / main boat */
	public int totalBoatsToSpawn;
	public int maximumBoatsAtOneTime;
	private bool areAllBoatsSpawned;
	private int spawnLoopCounter;
	private bool spawnedAllowed = true;
	
	[HideInInspector]
	public bool respawnedAllowed = true;
	public int numberOfActiveBoats;

	/// <summary>
	/// Slots are built in Awake so they are ready before any Start.
	/// </summary>
	private void Awake () 
	{
		InitializeAllTargetLocationVacancy();
	}
	
	void Start () {
	
		// The total is never below the maximum, e.g. a maximum of 4 with a total of 1 becomes 4.
		if(maximumBoatsAtOneTime > totalBoatsToSpawn)
		{
		    totalBoatsToSpawn = maximumBoatsAtOneTime;	
		}
		
		spawnLoopCounter = 0; // reset the loop counter.
	}
	
	private void Update () 
	{
		
		if(Time.timeScale >= 1f)
		{
			// Stops after totalBoatsToSpawn boats; numberOfActiveBoats only grows inside this
			// class.
			if(spawnedAllowed && totalBoatsToSpawn > 0 && (spawnLoopCounter != totalBoatsToSpawn) && 
				(numberOfActiveBoats != maximumBoatsAtOneTime))
			{
				Spawn ();
			}
		}
	}
	
	
	private void Spawn ()
	{
		if(spawnedAllowed)
		{
			// Cleared until SpawnPatrolBoat finishes, so spawns are at least 3 seconds apart.
			spawnedAllowed = false;
			spawnLoopCounter++;
			// Counted as active before the 3 second wait, not when the boat appears.
			numberOfActiveBoats++;
			StartCoroutine("SpawnPatrolBoat");
		}
	}

	
	private IEnumerator SpawnPatrolBoat()
	{
		yield return new WaitForSeconds(3.0f);
		Instantiate(enemyPatrolBoat, GetRandomSpawnLocation().position, Quaternion.identity);
		spawnedAllowed = true;
	}
	
	/* This method will select a spawn location out of multiple avaialable spawn locations
	and return the position. */
	private Transform GetRandomSpawnLocation()
	{
		// The int Random.Range excludes its upper bound, so every index is valid.
		int currentSpawnNumber = Random.Range(0, spawnLocations.Length);
		return spawnLocations[currentSpawnNumber];
	}
	
	/// <summary>
	/// Picks a random vacant slot and locks it, e.g. vacancy [false, true, true] gives {1, 2}, so
	/// the result is slot 1 or 2.
	/// </summary>
	public Transform GetRandomVacantTargetLocation()
	{
		int[] vacantLocationIndex = new int[totalTargetLocations];
        int locationNumberPointer = -1;
        
		for (int i = 0; i < totalTargetLocations; i++)
        {
            if (isTargetLocationVacant[i])
            {
                locationNumberPointer++;
                vacantLocationIndex[locationNumberPointer] = i;
            }
        }
        
		// With nothing vacant the pointer is -1, Random.Range(0, 0) gives 0, and slot 0 is
		// returned again.
		if (locationNumberPointer == 0)
        {
            isTargetLocationVacant[vacantLocationIndex[0]] = false;  // lock this location, because it is selected now
            return targetPosition[vacantLocationIndex[0]];
        }
        else
        {
            int selectedLocationFromArray = Random.Range(0, locationNumberPointer + 1);
            isTargetLocationVacant[vacantLocationIndex[selectedLocationFromArray]] = false; // lock this location, because it is selected now
            return targetPosition[vacantLocationIndex[selectedLocationFromArray]];
        }
	}
	
	
    private void InitializeAllTargetLocationVacancy()
    {
        totalTargetLocations = targetPosition.Length;
        isTargetLocationVacant = new bool[totalTargetLocations];
        for (int i = 0; i < totalTargetLocations; i++)
        {
           isTargetLocationVacant[i] = true;
        }
    }
	
}
