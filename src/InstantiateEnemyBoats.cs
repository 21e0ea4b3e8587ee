/*
 * Keeps four enemy boats in a timed show-and-respawn loop. Each boat has an Active flag and a
 * Destroyed flag. Update starts an activation coroutine whenever Active is false, and a
 * reactivation coroutine whenever Destroyed is true. Boat scripts set the Destroyed flag when a
 * boat is knocked out. The reactivation coroutine then clears Active after three seconds, which
 * makes Update schedule that boat's activation again.
 */
using UnityEngine;
using System.Collections;


public class InstantiateEnemyBoats : MonoBehaviour
	{
		public GameObject enemyBoat1;
		/// <summary>
		/// Public but hidden so boat scripts can set these flags; Active means an activation has
		/// been scheduled, not that the boat is visible.
		/// </summary>
		[HideInInspector] public bool isBoat1Active;
		[HideInInspector] public bool isBoat1Destroyed;

		public GameObject enemyBoat2;
		[HideInInspector] public bool isBoat2Active;
		[HideInInspector] public bool isBoat2Destroyed;

		public GameObject enemyBoat3;
		[HideInInspector] public bool isBoat3Active;
		[HideInInspector] public bool isBoat3Destroyed;

		public GameObject enemyBoat4;
		[HideInInspector] public bool isBoat4Active;
		[HideInInspector] public bool isBoat4Destroyed;

		private void Start()
		{
		// Only the first boat is hidden here; the other three keep the active state the scene
		// gives them until their activation coroutines run.
		enemyBoat1.SetActive (false);
		}

		private void Update()
		{
			if (!isBoat1Active) 
			{
				// Set before starting the coroutine so the next frame does not schedule a second
				// activation for the same boat.
				isBoat1Active = true;
				StartCoroutine("ActivateBoat1");
			}

			if (!isBoat2Active) 
			{
				isBoat2Active = true;
				StartCoroutine("ActivateBoat2");
			}

			if (!isBoat3Active) 
			{
				isBoat3Active = true;
				StartCoroutine("ActivateBoat3");
			}

			if (!isBoat4Active) 
			{
				isBoat4Active = true;
				StartCoroutine("ActivateBoat4");
			}

			// The Destroyed flag is cleared as its ReActivate coroutine is started, so each
			// destroy gets one.
			if (isBoat1Destroyed) 
			{
				isBoat1Destroyed = false;
				StartCoroutine("ReActivateBoat1");
			}

			if (isBoat2Destroyed) 
			{
				isBoat2Destroyed = false;
				StartCoroutine("ReActivateBoat2");
			}

			if (isBoat3Destroyed) 
			{
				isBoat3Destroyed = false;
				StartCoroutine("ReActivateBoat3");
			}

			if (isBoat4Destroyed) 
			{
				isBoat4Destroyed = false;
				StartCoroutine("ReActivateBoat4");
			}
		}

		private IEnumerator ActivateBoat1()
		{
			yield return new WaitForSeconds( 3f );

			enemyBoat1.SetActive (true);
		}

		private IEnumerator ReActivateBoat1()
		{
			yield return new WaitForSeconds( 3f );

			// Clearing Active hands the boat back to Update, which starts ActivateBoat1 on the
			// next frame; boat 4, for example, reappears about 3 + 2 = 5 seconds after being
			// destroyed.
			isBoat1Active = false;

			isBoat1Destroyed = false;
		}

		private IEnumerator ActivateBoat2()
		{
			yield return new WaitForSeconds( 2.5f );

			enemyBoat2.SetActive (true);
		}

		private IEnumerator ReActivateBoat2()
		{
			yield return new WaitForSeconds( 3f );

			isBoat2Active = false;

			isBoat2Destroyed = false;
		}

		private IEnumerator ActivateBoat3()
		{
			yield return new WaitForSeconds( 3.5f );

			enemyBoat3.SetActive (true);
		}

		private IEnumerator ReActivateBoat3()
		{
			yield return new WaitForSeconds( 3f );

			isBoat3Active = false;

			isBoat3Destroyed = false;
		}

		private IEnumerator ActivateBoat4()
		{
			yield return new WaitForSeconds( 2f );

			enemyBoat4.SetActive (true);
		}

		private IEnumerator ReActivateBoat4()
		{
			yield return new WaitForSeconds( 3f );

			isBoat4Active = false;

			isBoat4Destroyed = false;
		}
	}
