using UnityEngine;
using UnityEngine.UI;


public class ExplosionTank : MonoBehaviour
{
	public SphereCollider ThisSphereCollider;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider Coll)
	{
		if(Coll.gameObject.transform.tag == "Enemy_City")
		{
			Coll.gameObject.GetComponent<Enemy_City>().ThisIsVhealthEnemy.AllowDitEnemyFromGeranada = true;
		}

		// Turning the trigger off right after the first contact means a single explosion marks at
		// most one enemy.
		ThisSphereCollider.enabled = false;

		Destroy(this.gameObject, 0.5f);
	}

	
}
