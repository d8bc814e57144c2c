/*
 * A grenade that detonates on contact or after a delay, then uses its sphere trigger as the blast
 * area. An M4A1 grenade explodes on a collision while StartEx holds. Others call StartExplosion
 * two seconds after each collision, and the gas variant does so one second after, with StartEx and
 * OneOlyGass letting each effect spawn once. Enabling SphereCollider lets OnTriggerEnter hit
 * enemies, cars or the player's head, and a trigger entry destroys the grenade 0.2 s later.
 */
using UnityEngine;

public class Granada : MonoBehaviour
{
    public bool Granada_M4A1;
    public GameObject Explosion;
    public bool StartEx;
    public SphereCollider SphereCollider;
    [Header("GassMosaul")]
    public bool Granada_GassMosaul;
    public GameObject EffectPartical;
    public bool OneOlyGass = true;
    void Start()
    {
        // The collider stays off until detonation, so nothing is hit by the blast area before
        // then.
        SphereCollider.enabled = false;
    }

    void Update()
    {
        

    }

    void OnCollisionEnter(Collision collision)
    {
        if (!Granada_M4A1)
        {
            Invoke("StartExplosion", 2);

        }
        if (StartEx && Granada_M4A1)
        {
            var Instan = Instantiate(Explosion, transform.position, collision.transform.rotation);
            Destroy(Instan, 5);
            SphereCollider.enabled = true;
            StartEx = false;
        }
        // A gas grenade that is not M4A1 also has the 2 s call pending, so ReadyExplosion can run
        // twice; the flags keep each spawn to one.
        if (Granada_GassMosaul)
        {
            Invoke("StartExplosion", 1);

        }

    }
    void StartExplosion()
    {
        ReadyExplosion();
    }
    public void ReadyExplosion()
    {
        if (StartEx)
        {
            var Instan = Instantiate(Explosion, transform.position, Quaternion.identity);
            Destroy(Instan, 5);
            SphereCollider.enabled = true;
            StartEx = false;

        }
        if (Granada_GassMosaul && OneOlyGass)
        {
            Instantiate(EffectPartical, transform.position, Quaternion.identity);
            SphereCollider.enabled = true;
            OneOlyGass = false;


        }

    }
    void OnTriggerEnter(Collider Coll)
    {
        if (Coll.transform.tag == "Enemy_City")
        {
            if (!Granada_GassMosaul)
            {
                Coll.gameObject.GetComponent<Enemy_City>().ThisIsVhealthEnemy.AllowDitEnemyFromGeranada = true;

            }
            if (Granada_GassMosaul)
            {
                Debug.Log("I not See You Man");
                Coll.gameObject.GetComponent<Enemy_City>().ThisIsVhealthEnemy.iCantSeeYou = true;
            }

        }
        if (Coll.transform.tag == "Car" || Coll.transform.tag == "Un_Car")
        {
            if (!Granada_GassMosaul) {
                var Instan = Instantiate(Explosion, Coll.transform.position, Quaternion.identity);
                // The flag is set through the Car type, not on the hit object.
                Car.AllowGeangeThisCar = true;
                Destroy(Instan, 2);
            }
          
        }
        if (Coll.transform.tag == "HeadPlayer")
        {if (!Granada_GassMosaul) {
                Coll.gameObject.GetComponent<Player>().HealthPlayer.PresintHealth = 0;
                Coll.gameObject.GetComponent<Player>().HealthPlayer.PresintArmor = 0;
                Debug.Log("Dit Player");
            }
            
        }
        // This is scheduled on any trigger entry, whether or not a tag matched.
        Invoke("FalseThisGranada", 0.2f);


    }
    void FalseThisGranada() {
        SphereCollider.enabled = false;
        Destroy(gameObject);



    }
}
