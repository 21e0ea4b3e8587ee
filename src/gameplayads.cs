/*
 * An empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class gameplayads : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
	}
}
