using UnityEngine;
using System.Collections;


/* Attach this script to an empty GameObject, like a GameManager. Drag the 
enemy GameObject to the Site Object slot in the inspector. */
public class EnemyBoatInstantiate : MonoBehaviour 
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
	/// Slots are built in Awake so they exist before any Start runs.
	/// </summary>
	private void Awake () 
	{
		InitializeAllTargetLocationVacancy();
	}
	
	void Start () {
	
		// The total is raised to at least the maximum, e.g. a maximum of 3 with a total of 2 gives
		// 3.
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
			// Spawning stops once spawnLoopCounter reaches the total; numberOfActiveBoats is only
			// increased in this class.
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
			// Cleared until the coroutine finishes, so at most one spawn is pending at a time.
			spawnedAllowed = false;
			spawnLoopCounter++;
			// The boat counts as active as soon as its coroutine starts, 3 seconds before it
			// exists.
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
		// The upper bound of the int Random.Range is excluded, so any index from 0 to Length - 1
		// can be chosen.
		int currentSpawnNumber = Random.Range(0, spawnLocations.Length);
		return spawnLocations[currentSpawnNumber];
	}
	
	/// <summary>
	/// Collects vacant slot indices, picks one at random and locks it, e.g. [true, false, true]
	/// gives {0, 2}, then 0 or 2.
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
        
		// If no slot is vacant the pointer stays -1, Random.Range(0, 0) returns 0, and slot 0 is
		// handed out again.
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
