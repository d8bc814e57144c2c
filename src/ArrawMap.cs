/*
 * Points an arrow at the nearest target in range and blinks it while targets keep turning up.
 * Every half second UpdateTarget scans objects tagged NameEnemys and then those tagged "Car", and
 * keeps the closest of each inside RangeForSellectTarget. Each frame Update turns ObjArraw toward
 * TargetGizmos and toggles it while AllowLanchArraw is set. FalseAllowLanchArraw clears the flag
 * three seconds after it is scheduled, so the arrow goes quiet once scans stop finding targets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ArrawMap : MonoBehaviour
{
    public MainStop ScriptMainStop;
    public string NameEnemys;
    public Transform TargetGizmos;
    public GameObject ObjArraw;
    public float RangeForSellectTarget;
    public float TimeForHide = 0.5f;

    [Header("Show Arraw")]
    public bool AllowLanchArraw;
    public bool AllowFindTarget;
    float TimeForShow;
    // Use this for initialization
    void Start()
    {
        // The first scan runs at once, then every 0.5 s rather than every frame.
        InvokeRepeating("UpdateTarget", 0, 0.5f);
    }
    void UpdateTarget()
    {
        //+++++++++++++++++++ Enemys ++++++++++++++++++++
        GameObject[] Enemys = GameObject.FindGameObjectsWithTag(NameEnemys);
        float ShortesDistant = Mathf.Infinity;
        GameObject NearsEnemys = null;
        foreach (GameObject Enemy in Enemys)
        {
            float DistanceForCheck = Vector3.Distance(transform.position, Enemy.transform.position);
            // Targets must be strictly inside the range, and strict less-than keeps the first of
            // equally distant objects.
            if (RangeForSellectTarget > DistanceForCheck && DistanceForCheck < ShortesDistant)
            {
                ShortesDistant = DistanceForCheck;
                NearsEnemys = Enemy;
                AllowLanchArraw = true;
            }
        }
        // When nothing is in range the previous target is kept.
        if (NearsEnemys != null)
        {
            TargetGizmos = NearsEnemys.transform;
        }

        //++++++++++++++++++++  CAR ++++++++++++++++++++
        GameObject[] AllCar = GameObject.FindGameObjectsWithTag("Car");
        float ShortesDistantCar = Mathf.Infinity;
        GameObject NearsCar = null;

        foreach (GameObject TheCar in AllCar)
        {
            float DistanceForCheckCar = Vector3.Distance(transform.position, TheCar.transform.position);
            if (RangeForSellectTarget > DistanceForCheckCar && DistanceForCheckCar < ShortesDistantCar)
            {
                ShortesDistantCar = DistanceForCheckCar;
                NearsCar = TheCar;
                AllowLanchArraw = true;
            }
        }
        // This runs after the enemy pass, so an in-range car replaces an in-range enemy.
        if (NearsCar != null)
        {
            TargetGizmos = NearsCar.transform;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // A destroyed target also compares equal to null under Unity's equality.
        if (TargetGizmos == null)
        {
            if (ScriptMainStop != null && ScriptMainStop.ManyCar == 0)
            {
                ScriptMainStop.TheScore = ScriptMainStop.AllScore;
            }
            return;
        }
        Vector3 dir = TargetGizmos.position - transform.position;
        Quaternion LookarRotation = Quaternion.LookRotation(dir);
        Vector3 Rotation = LookarRotation.eulerAngles;
        // Only the yaw is kept, so the arrow stays level for targets above or below.
        ObjArraw.transform.rotation = Quaternion.Euler(0, Rotation.y, 0);

        if (AllowLanchArraw)
        {
            // TimeForShow grows at twice real time, so with TimeForHide 0.5 the arrow shows for
            // about 0.25 s, hides for a single frame, then starts again.
            if (TimeForShow >= TimeForHide)
            {
                ObjArraw.SetActive(false);
                TimeForShow = 0;
            }
            else
            {
                ObjArraw.SetActive(true);
                TimeForShow += Time.deltaTime * 2;
            }
            // One pending clear at a time: the flag drops 3 s after it was raised, and the next
            // scan raises it again while a target is in range.
            if (!IsInvoking("FalseAllowLanchArraw"))
            {
                Invoke("FalseAllowLanchArraw", 3);
            }
        }
    }
    void FalseAllowLanchArraw() {

        AllowLanchArraw = false;
        ObjArraw.SetActive(false);
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = new Color(1, 1, 0, 0.75F);
        Gizmos.DrawSphere(transform.position, RangeForSellectTarget);
    }
}
