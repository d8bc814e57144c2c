/*
 * Drives a car toward a point near the object tagged "POS_Car", stops it on arrival or when
 * something is close ahead, swaps its seated passengers for spawned Enemy objects, and turns it
 * into a burning wreck once HealthCar reaches zero. Update moves the car and handles the flags,
 * while RayCastCar runs every half second to check ahead. Both stop paths set
 * passengersKillPlayer, which Update handles once and then clears. The destroyed state is driven
 * by the static AllowGeangeThisCar, so setting it affects every Car's next Update.
 */
using UnityEngine;

public class Car : MonoBehaviour {
    public Animation AnimForwod;
    public bool AllowStartWalkCar;
    public float SppedCar,DistanceCar,SppedWheel;
    public GameObject ThisCar;
    public Transform TargetStopCar;
    public Rigidbody RigidCar;
    public Transform[] Wheels;
    public WheelCollider[] AllWheelsC;
    Vector3 POSCar;
    public Vector3 RandomingPosCar;
    public AudioSource[] AudioCar;
    RaycastHit Hit;
    public Transform Forwod;
    [Header("MoveCar")]
    public float HealthCar = 250;
    public GameObject Enemy;
    public Transform[] PosPassengers;
    public GameObject[] TwoPassengers;
    [Header("Enemy To Player")]
    public int Passengers = 4;
    public bool passengersKillPlayer;
    [Header("Destroy This Car")]
    public static bool AllowGeangeThisCar;
    public MeshRenderer[] AllMeshRendererCar;
    public Material ThisTextreDestroyed;
    public GameObject ShowFire,Explosion;
    [Header("Color Car")]
    public int NamberColorCar;
    public Material[] AllColorCar;
    public MeshRenderer[] AllMeshRenderar;
    
    void Start () {
        // Start throws if no object carries the "POS_Car" tag, because .transform is read from the
        // null result.
        TargetStopCar = GameObject.FindGameObjectWithTag("POS_Car").transform;
        // The integer Random.Range excludes its upper bound, so with 3 materials the index is 0, 1
        // or 2, and both renderers get the same one.
        NamberColorCar = Random.Range(0, AllColorCar.Length);
        AllMeshRenderar[0].material = AllColorCar[NamberColorCar];
        AllMeshRenderar[1].material = AllColorCar[NamberColorCar];
        // The Vector2 converts to (x, y, 0), and y is then zeroed, so the offset varies only along
        // world x, from -10 to 10; for example (3, -7) becomes (3, 0, 0).
        RandomingPosCar = Random.insideUnitCircle * 10;
        RandomingPosCar.y = 0;
        // The first check runs at once, then every 0.5 seconds.
        InvokeRepeating("RayCastCar",0,0.5f);
    }

    void RayCastCar() 
    {
        if(AllowStartWalkCar == true)
        {
            // Any collider within 8 units in front of Forwod stops the car exactly as arrival
            // does, but without setting MainStop's flag.
            if(Physics.Raycast(Forwod.transform.position, Forwod.transform.forward, out Hit, 8))
            {
            AudioCar[0].Stop();
            AudioCar[1].Play();
            print("This Is : Car");
            SppedCar = 0;
            SppedWheel = 0;
            passengersKillPlayer = true;
            AllowStartWalkCar = false;
            }
        }
        
        // DistanceCar changes only while the car is moving, so after it stops this keeps testing
        // the last measured distance.
        if(DistanceCar <= 25)
        {           
            AnimForwod.enabled = true;
        }
    }
    
    void Update () {
        if(AllowStartWalkCar == true)
        {
            // MoveTowards never overshoots the target, moving at most SppedCar units per second.
            POSCar = Vector3.MoveTowards(ThisCar.transform.position,TargetStopCar.position + RandomingPosCar,SppedCar * Time.deltaTime);
            RigidCar.MovePosition(POSCar);
            DistanceCar = Vector3.Distance(ThisCar.transform.position,TargetStopCar.position + RandomingPosCar); //Distance Car To Target Stop
            Debug.DrawLine(ThisCar.transform.position,TargetStopCar.position + RandomingPosCar);
            // The spin is in degrees per frame and is not scaled by deltaTime.
            Wheels[0].Rotate(SppedWheel,0f,0f);
            Wheels[1].Rotate(SppedWheel,0f,0f);
            Wheels[2].Rotate(SppedWheel,0f,0f);
            Wheels[3].Rotate(SppedWheel,0f,0f);
            if(DistanceCar  <= 4)
            {
            AudioCar[0].Stop();
            AudioCar[1].Play();
            }
            // Within 5 units the car counts as arrived, and movement stops for good because
            // AllowStartWalkCar is cleared.
            if(DistanceCar <= 5)      
            {
            SppedCar = 0;
            SppedWheel = 0;
            passengersKillPlayer = true;
            MainStop.TerroristsGotOutOfTheCar = true;
            AllowStartWalkCar = false;
            }
        }
        // This runs once per stop because the flag is cleared below; it spawns four Enemy objects
        // at PosPassengers and retags the car so it no longer counts as an active car.
        if(passengersKillPlayer == true)
        {
            Destroy(TwoPassengers[0]);
            Destroy(TwoPassengers[1]);
            Instantiate(Enemy,PosPassengers[0].position,Quaternion.identity);
            Instantiate(Enemy,PosPassengers[1].position,Quaternion.identity);
            Instantiate(Enemy,PosPassengers[2].position,Quaternion.identity);
            Instantiate(Enemy,PosPassengers[3].position,Quaternion.identity);
            Passengers = 0;
            AudioCar[0].enabled = false;
            AudioCar[1].Play();
            passengersKillPlayer = false;
            AllWheelsC[0].motorTorque = 0;
            AllWheelsC[1].motorTorque = 0;
            AllWheelsC[2].motorTorque = 0;
            AllWheelsC[3].motorTorque = 0;
            this.gameObject.tag = ("Un_Car");
        }
        // Nothing here lowers HealthCar. The score flag is set only while all four passengers are
        // still seated, that is, before they were spawned, which sets Passengers to 0.
        if(HealthCar <= 0)
        {
            if(Passengers == 4)
            {
                MainStop.ScorePassengers = true;
            }   
            AllowGeangeThisCar = true;
        }
        if(AllowGeangeThisCar == true)
        {
            AudioCar[0].enabled = false;
            AudioCar[1].enabled = false;
            for(int MN = 0; MN <= AllMeshRendererCar.Length - 1;MN ++ )
            {
                    AllMeshRendererCar[MN].material = ThisTextreDestroyed;
                    ShowFire.SetActive(true);
                if(TwoPassengers[0] != null && TwoPassengers[1] != null)
                {
                Destroy(TwoPassengers[0]);
                Destroy(TwoPassengers[1]);
                }
                Destroy(this.gameObject.GetComponent<Car>());
            }
            if(Passengers == 4)
            {
                MainStop.ScorePassengers = true;
            }
            Passengers = 0;
            // The explosion object is removed after 10 seconds.
            GameObject ThisExplosion = Instantiate(Explosion,this.transform.position,Quaternion.identity);
            Destroy(ThisExplosion,10f);
            this.gameObject.tag = ("Untagged");
            AllWheelsC[0].motorTorque = 0;
            AllWheelsC[1].motorTorque = 0;
            AllWheelsC[2].motorTorque = 0;
            AllWheelsC[3].motorTorque = 0;
            AllowGeangeThisCar = false;
        }
    }
}
