// Stand-in for the player's gun (not its code): one shot per Fire along the gun's forward, and a
// magazine of 30 per Reload, each reported to the menu object's ShowAlerts.
using UnityEngine;

public class GunContainer : MonoBehaviour
{
	public int damage = 100;
	public int bullets = 30;
	public int magazines = 3;

	void Start()
	{
		Report();
	}

	public void Fire()
	{
		if (bullets <= 0)
			return;
		bullets--;
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit))
			hit.collider.gameObject.SendMessage("DamageHealth", damage);
		Report();
	}

	public void Reload()
	{
		if (magazines <= 0)
			return;
		magazines--;
		bullets = 30;
		Report();
	}

	void Report()
	{
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<ShowAlerts>().SetAmmoCount(bullets, magazines);
	}
}
