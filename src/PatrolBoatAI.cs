/*
 * Moves a reusable enemy boat from its spawn point to a standing point, then keeps it facing a
 * chosen target. DestroyBoat reports the loss to InstantiateEnemyBoats through the matching
 * Destroyed flag, resets the boat to its spawn and deactivates it. That class later reactivates
 * the boat, and Update then drives it in again.
 */
using UnityEngine;
using System.Collections;

public class PatrolBoatAI : MonoBehaviour
	{
		public float boatSpeed = 4f;
		public Transform spawnLocation;
		public Transform standingLocation;
		public Transform faceTowards;

		private GameObject directionToLookAt;

		private Transform myTransform;

		private Transform targetLocationToStand;
		private Transform attackTarget;

		private void Start()
		{
			myTransform = transform;

			myTransform.LookAt (standingLocation);
			gameObject.transform.position = spawnLocation.position;
		}

		private void Update()
		{
			// Moves at boatSpeed units per second until within 2 units; at 4 units/s it covers 40
			// units in 10 s. Inside that range it only turns toward faceTowards.
			if (Vector3.Distance (myTransform.position, standingLocation.position) > 2) 
			{
				myTransform.position = Vector3.MoveTowards (myTransform.position, standingLocation.position, boatSpeed * Time.deltaTime);
			} 
			else 
			{
				myTransform.LookAt (faceTowards);
			}
		}

		public void DestroyBoat()
		{
			string boatName = gameObject.name;

			// The GameObject name picks which of the four flags to set; any other name sets none,
			// but the boat is still reset and hidden.
			if (boatName == "PrefabHoverCraft1") 
			{
				GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<InstantiateEnemyBoats> ().isBoat1Destroyed = true;
			} 
			else if (boatName == "PrefabHoverCraft2") 
			{
				GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<InstantiateEnemyBoats> ().isBoat2Destroyed = true;
			} 
			else if (boatName == "PrefabHoverCraft3") 
			{
				GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<InstantiateEnemyBoats> ().isBoat3Destroyed = true;
			} 
			else if (boatName == "PrefabHoverCraft4") 
			{
				GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<InstantiateEnemyBoats> ().isBoat4Destroyed = true;
			}

			myTransform.LookAt (standingLocation);
			gameObject.transform.position = spawnLocation.position;

			gameObject.SetActive (false);
		}

		IEnumerator HideOnDeath()
		{
			gameObject.SetActive (false);
			yield return new WaitForSeconds( 1f );

			print ("Called");

			gameObject.transform.position = spawnLocation.position;
			gameObject.SetActive (true);
		}
	}
