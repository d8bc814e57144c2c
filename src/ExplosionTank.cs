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
			// The trigger goes off once it has marked an enemy, not on the ground it lands on.
			ThisSphereCollider.enabled = false;
		}

		Destroy(this.gameObject, 0.5f);
	}

	
}
