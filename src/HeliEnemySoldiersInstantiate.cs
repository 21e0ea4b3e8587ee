/*
 * At scene start, spawns the sitting enemy and three more enemy prefabs together at the position
 * of the object named "ins", all with no rotation.
 */
using UnityEngine;

public class HeliEnemySoldiersInstantiate : MonoBehaviour {
	public GameObject sittingEnemy;
	public GameObject enemy1, enemy2, enemy3;

	private Object enemySittingIns, enemyIns1, enemyIns2, enemyIns3;

	// Use this for initialization
	void Start () {
		// Start runs only once, so nothing spawns if time is frozen at that moment.
		if (Time.timeScale >= 1) {
			enemySittingIns = Instantiate (sittingEnemy, GameObject.Find("ins").transform.position, Quaternion.identity);
			enemyIns1 = Instantiate (enemy1, GameObject.Find("ins").transform.position, Quaternion.identity);
			enemyIns2 = Instantiate (enemy2, GameObject.Find("ins").transform.position, Quaternion.identity);
			enemyIns3 = Instantiate (enemy3, GameObject.Find("ins").transform.position, Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
