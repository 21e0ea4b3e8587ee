/*
 * Bobs the object up and down around yCenter: PingPong at 40 units per second sweeps 0 to hight,
 * which is then shifted to span plus or minus hight/2.
 */
using UnityEngine;

public class moveHintArrowScript : MonoBehaviour
{
	public	float	yCenter;
	public	int		hight = 100;

	void Start()
	{
	}
	
	void Update()
	{
		transform.position = new Vector3(transform.position.x, yCenter + Mathf.PingPong(Time.time * 40, hight) - (hight/2f) , transform.position.z);
	}
}
