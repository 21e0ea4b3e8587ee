/*
 * Boat driven by EnemyBoatInstantiate1: at Start it asks that spawner for a random vacant target
 * location, faces the object named PrefabAircraftCarrier and sails to the location. On DestroyBoat
 * it waits one second. It then tells the spawner a respawn is allowed and one fewer boat is
 * active, and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class PatrolBoatAI1 : MonoBehaviour
	{
		public float boatSpeed = 4f;

		private GameObject directionToLookAt;

		private Transform myTransform;

		private Transform targetLocationToStand;
		private Transform attackTarget;

		private void Start()
		{
			myTransform = transform;
			directionToLookAt = GameObject.Find ("PrefabAircraftCarrier");
			targetLocationToStand = GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<EnemyBoatInstantiate1> ().GetRandomVacantTargetLocation ();
			myTransform.LookAt (directionToLookAt.transform);
			attackTarget = GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<EnemyBoatInstantiate1> ().attackTarget;
		}

		private void Update()
		{
			// Stops once within 2 units of its location and does not turn again.
			if (Vector3.Distance( myTransform.position, targetLocationToStand.position) > 2) 
			{
				myTransform.position = Vector3.MoveTowards (myTransform.position, targetLocationToStand.position, boatSpeed * Time.deltaTime );
			}
		}

		public void DestroyBoat()
		{
			StartCoroutine("HideOnDeath");
		}

		IEnumerator HideOnDeath()
		{
			yield return new WaitForSeconds( 1f );

			GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<EnemyBoatInstantiate1> ().respawnedAllowed = true;
			GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<EnemyBoatInstantiate1> ().numberOfActiveBoats--;
			Destroy (gameObject);
		}
	}
