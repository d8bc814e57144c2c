/*
 * Drives a city enemy that walks to a tagged pin, then turns to a target and fires in timed
 * bursts. UpdateTarget picks the pin in Start, either the nearest in range or a random one;
 * MoveToPin walks there and on arrival starts GetTheTarget on a 5-second repeat. GetTheTarget
 * chooses the player or the ally once, enables fire and keeps the body facing the target, while
 * ShootingGun fires only inside a window of each repeating cycle. The stun flag halts movement and
 * fire for 15 s, and HealthThisEnemy removes the enemy after a normal or a grenade death.
 */
using UnityEngine;
using UnityEngine.AI;

public class Enemy_City : MonoBehaviour
{
    public Animator AnimEnemy;
    /// <summary>
    /// While set, the enemy carries the "Enemy" tag as it walks and switches to "Enemy_City" on
    /// arrival, which also clears this flag.
    /// </summary>
    public bool EnemySkyEvening;
    /// <summary>
    /// Read from PlayerPrefs in Start, 0 when the key is missing; levels 0-2 change the spread and
    /// cycle length in GetTheTarget.
    /// </summary>
    public int YouLeveLNow;
    /// <summary>
    /// One shooting cycle: the gun may fire from 0.5 s to 2 s, the flash goes off at 2.2 s, and the
    /// cycle restarts at the end value, which GetTheTarget can raise to 5 or 7.
    /// </summary>
    float Sel_Start_TimeForShooting = 0.5f;
    float Sel_Stop_TimeForShooting = 2f;
    float Sel_End_TimeForShooting = 3;
    NavMeshAgent Agent;
    NavMeshHit NavHitEnemy;
    public MoveEnemy EnemyMovement = new MoveEnemy();
    public AllInClassTarget ClassTarget = new AllInClassTarget();
    RaycastHit Hit;
    public FireGunForSolidersEgp DataFireGun = new FireGunForSolidersEgp();
    public VirabileHealthEnemy ThisIsVhealthEnemy = new VirabileHealthEnemy();
     /// <summary>
     /// Found once in Start; the stun circle turns toward it.
     /// </summary>
     GameObject LookToPlayer;
    /// <summary>
    /// The DitAllEnemy branch destroys the enemy without a corpse or score.
    /// </summary>
    public bool DitAllEnemy;

    /// <summary>
    /// NamberCloth is not rolled here, so the Inspector value picks both outfit and corpse; only
    /// 0-5 match a branch.
    /// </summary>
    [System.Serializable]
    public class MoveEnemy
    {
        [Header("Cloth Enemy")]
        public SkinnedMeshRenderer ThisForCloth;
        public Material[] AllCloth;
        public int NamberCloth;
         [Header("Move To Target")]
        public Transform TargetSoliderEgypt;
        /// <summary>
        /// Cleared when the player dies, so GetTheTarget stops choosing a new target.
        /// </summary>
        public bool GetTarget = true;
        /// <summary>
        /// Exactly one of TypeMove1 and TypeMove2 must be set for UpdateTarget to pick a pin;
        /// TypeMove2 is cleared once used.
        /// </summary>
        public bool TypeMove1;
        public bool TypeMove2;
        public bool B_AnimIdel;
        /// <summary>
        /// Set when a pin is chosen and cleared on arrival or stun; MoveToPin does nothing while it
        /// is false.
        /// </summary>
        public bool B_AnimMove;
        public float Spped;
        /// <summary>
        /// Shared: MoveToPin stores the distance to the pin here, and GetTheTarget later the
        /// distance to the target.
        /// </summary>
        public float Distance;
        public int TheNamberTarget;
        /// <summary>
        /// TypeTarget: 0-2 chooses the player, 3-5 the ally; Start rolls 0-4.
        /// </summary>
        [Header("MoveAnyWay")]
        public int TypeTarget;
        /// <summary>
        /// Radius for nearest-pin mode, also drawn as the selection gizmo.
        /// </summary>
        public float RangeTheGizome;
    }
    /// <summary>
    /// PosThisPin is the chosen pin's position with z shifted by up to 2 units either way.
    /// </summary>
    [System.Serializable]
    public class AllInClassTarget
    {
        public Transform TargetPin;
        public Vector3 PosThisPin;
        public string NameTarget = "AllPin";
    }
    /// <summary>
    /// TimeFireGun comes from the Inspector here and is not rolled.
    /// </summary>
    [System.Serializable]
    public class FireGunForSolidersEgp
    {
        public Transform HeadPlayer;
        public Transform PosFireGun;
        public Transform PosForLoopFireGun;
        public GameObject EffectFireGun;
        public GameObject[] EffectGun;
        public bool AllowFireGun;
        public float TimeFireGun;
        public float UseFireTime;
        /// <summary>
        /// Clock for the burst cycle, reset to 0 each time it reaches the cycle end.
        /// </summary>
        public float TimeForShooting;
        [Header("Shake")] 
        public Vector3 ShakePosition;
        public float ShakeTimer;
        public float ShakeAmuend;
        
        [Header("Ammo")]
        public int BulletEnemy = 30;
    }
    /// <summary>
    /// Cough and CanvasCircle show during the stun; EffectBlood spawns on a normal death only.
    /// </summary>
    [System.Serializable]
    public class VirabileHealthEnemy
    {
        public GameObject[] DitThisEnemy;
        public GameObject EffectBlood;
        public float Health = 100;
        public bool AllowDitEnemy;
        public bool AllowDitEnemyFromGeranada;
        [Header("I Can't See You ")]
        public bool iCantSeeYou;
        public GameObject Cough;
        public GameObject CanvasCircle;
    
        
    }
    void Start()
    {
        Agent = GetComponent<NavMeshAgent>();
        // The int bound is exclusive, so this gives 0-4.
        EnemyMovement.TypeTarget = Random.Range(0, 5);
        LookToPlayer = GameObject.FindGameObjectWithTag("HeadPlayer");

        if (EnemyMovement.NamberCloth == 0 || EnemyMovement.NamberCloth == 1 || EnemyMovement.NamberCloth == 2)
        {
            EnemyMovement.ThisForCloth.material = EnemyMovement.AllCloth[0];
        }
        else if (EnemyMovement.NamberCloth == 3 || EnemyMovement.NamberCloth == 4 || EnemyMovement.NamberCloth == 5)
        {
            EnemyMovement.ThisForCloth.material = EnemyMovement.AllCloth[1];
        }
        //Get Pin
        if (ClassTarget.TargetPin == null)
        {
            // With no pin found, Update skips movement, shooting and stun handling and only runs
            // the health checks.
            UpdateTarget();
        }
        // Read after UpdateTarget but before any GetTheTarget call, which comes from Update.
        YouLeveLNow = PlayerPrefs.GetInt("YouLevelNow");

    }
    /// <summary>
    /// Scans every object tagged NameTarget. In mode 1 it keeps the closest pin strictly inside
    /// RangeTheGizome, so pins at 4 and 7 with range 6 give the one at 4; in mode 2 it takes a
    /// random pin on the first pass and clears TypeMove2, so later passes pick nothing. With both
    /// modes or neither set, or no pin in range, TargetPin ends up null.
    /// </summary>
    void UpdateTarget()
    {
        GameObject[] AllPin= GameObject.FindGameObjectsWithTag(ClassTarget.NameTarget);
        // Starts at infinity so the first pin in range always wins.
        float _DistanceToPin = Mathf.Infinity;
        GameObject _NeraestPin = null;
        foreach (GameObject PinAreaMove in AllPin)
        {
            if (EnemyMovement.TypeMove1 == true && EnemyMovement.TypeMove2 == false)
            {
                float _distanceToPin = Vector3.Distance(transform.position, PinAreaMove.transform.position);
                if (EnemyMovement.RangeTheGizome > _distanceToPin)
                {
                    if (_distanceToPin < _DistanceToPin)
                    {
                        _DistanceToPin = _distanceToPin;
                        _NeraestPin = PinAreaMove;
                        EnemyMovement.B_AnimMove = true;
                    }
                }
            }
            if (EnemyMovement.TypeMove1 == false && EnemyMovement.TypeMove2 == true)
            {
                // The int Random.Range excludes Length, so the index is valid; an empty array
                // never enters the loop.
                _NeraestPin = AllPin[Random.Range(0,AllPin.Length)];
                EnemyMovement.B_AnimMove = true;
                EnemyMovement.TypeMove2 = false;
            }
        }

        if (_NeraestPin != null)
        {
            ClassTarget.TargetPin = _NeraestPin.transform;
            // Only z is varied: a pin at z 10 gives a point between 8 and 12.
            ClassTarget.PosThisPin = new Vector3(ClassTarget.TargetPin.position.x, ClassTarget.TargetPin.position.y,Random.Range(ClassTarget.TargetPin.position.z - 2,ClassTarget.TargetPin.position.z + 2));
        }
        else
        {
            ClassTarget.TargetPin = null;
        }
    }
    /// <summary>
    /// Invoked every 5 s after arrival or stun. Only a call with an empty target and GetTarget set
    /// chooses one; later calls keep that target, turn the body toward it and refresh Distance, so
    /// a target choice changed by ShootingGun waits until the target is gone.
    /// </summary>
    void GetTheTarget()
    {
        Debug.Log("GetTheTarget");
        if (EnemyMovement.TargetSoliderEgypt == null)
            {
                if (EnemyMovement.GetTarget == true)
                {
                GameObject Ferinds = GameObject.FindGameObjectWithTag("Ferind_Player");
                if (EnemyMovement.TypeTarget == 3 || EnemyMovement.TypeTarget == 4 || EnemyMovement.TypeTarget == 5)
                    {
                 if(Ferinds != null)
                {
                    EnemyMovement.TargetSoliderEgypt = GameObject.FindGameObjectWithTag("Ferind_Player").transform;
                    DataFireGun.HeadPlayer = GameObject.FindGameObjectWithTag("Head_Ferind").transform;
                    // Levels 0-2 against the ally: a fixed 0.35-degree spread and a 5 s cycle, so
                    // 1.5 s of fire in every 5 s.
                    if (YouLeveLNow >= 0 && YouLeveLNow <= 2)
                    {
                        DataFireGun.ShakeAmuend = 0.35f;
                        Sel_End_TimeForShooting = 5;
                    }
                }
                else
                {
                    EnemyMovement.TypeTarget = 0;
                }

                    }
                    // Choices 0-2, and an ally choice with no ally present, take the player.
                    if (EnemyMovement.TypeTarget >= 0 && EnemyMovement.TypeTarget <= 2)
                    {
                        EnemyMovement.TargetSoliderEgypt = GameObject.FindGameObjectWithTag("Player").transform;
                    if (DataFireGun.HeadPlayer == null)
                    {
                        DataFireGun.HeadPlayer = GameObject.FindGameObjectWithTag("HeadPlayer").transform;
                    }  
                    if (YouLeveLNow >= 0 && YouLeveLNow <= 2)
                    {
                        // The spread is divided, so 0.6 becomes about 0.35, and the 7 s cycle
                        // gives 1.5 s of fire in every 7 s.
                        DataFireGun.ShakeAmuend = DataFireGun.ShakeAmuend /1.7f;
                        Sel_End_TimeForShooting = 7;
                    }
                }
                }
            //Take the data
            DataFireGun.AllowFireGun = true;
            }
           
            Vector3 Direction = EnemyMovement.TargetSoliderEgypt.position - transform.position;
            Quaternion LookRote = Quaternion.LookRotation(Direction);
            Vector3 LookDir = LookRote.eulerAngles;
                // Only yaw is kept, so the body stays upright while the muzzle tilts on its own in
                // ShootingGun.
                transform.rotation = Quaternion.Euler(0f, LookDir.y, 0f);
            //Getting the distance between the enemy and the target
                EnemyMovement.Distance = Vector3.Distance(transform.position, EnemyMovement.TargetSoliderEgypt.position);
     
    }
    void Update()
    {
        // Everything except the health checks needs a pin.
        if (ClassTarget.TargetPin != null)
        {
            if (ThisIsVhealthEnemy.iCantSeeYou == false)
            {
                MoveToPin();
                Debug.DrawLine(transform.position, ClassTarget.PosThisPin);
                ThisIsVhealthEnemy.Cough.SetActive(false);
                // Runs every frame, walking included; it does nothing until AllowFireGun is set.
                ShootingGun();
            }
            else
            {
                ThisIsVhealthEnemy.Cough.SetActive(true);
                ThisIsVhealthEnemy.CanvasCircle.SetActive(true);
                ThisIsVhealthEnemy.CanvasCircle.transform.LookAt(LookToPlayer.transform.position);
                DataFireGun.EffectFireGun.gameObject.SetActive(false);
                DataFireGun.AllowFireGun = false;
                AnimEnemy.SetBool("Run", false);
                // Halts the agent; B_AnimMove is also cleared below, so after recovery the enemy
                // stays where it stopped.
                Agent.Stop();
                // This runs every stunned frame; the repeat and the 15 s recovery are scheduled
                // once, or they would pile up and cut short the next stun.
                if (!IsInvoking("GetTheTarget"))
                {
                    InvokeRepeating("GetTheTarget", 0, 5);
                }
                EnemyMovement.B_AnimMove = false;
                if (!IsInvoking("GoBackToYourConsciousness"))
                {
                    Invoke("GoBackToYourConsciousness", 15);
                }
            }     
        }
        // Runs with or without a pin.
        HealthThisEnemy();
    }

    /// <summary>
    /// Called 15 s into a stun. It clears the stun and re-enables fire but leaves B_AnimMove off,
    /// so the enemy does not resume walking, and the GetTheTarget repeat keeps running.
    /// </summary>
    void GoBackToYourConsciousness()
    {
        ThisIsVhealthEnemy.iCantSeeYou = false;
        ThisIsVhealthEnemy.CanvasCircle.SetActive(false);
        DataFireGun.AllowFireGun = true;
    }
    /// <summary>
    /// Death takes two frames: the Health check sets AllowDitEnemy, which is acted on next Update.
    /// A normal death adds blood and the score flag, while a grenade death skips the blood and also
    /// counts MainStop.GetScoreFromGeranada.
    /// </summary>
    void HealthThisEnemy()
    {
        if (ThisIsVhealthEnemy.AllowDitEnemy == true)
        {
            // Blood spawns 0.2 up and 0.5 back along world z, not along the enemy's facing.
            Vector3 _pos = new Vector3(transform.position.x,transform.position.y + 0.2f,transform.position.z + -0.5f);
            Instantiate(ThisIsVhealthEnemy.EffectBlood, _pos, transform.rotation);
            if (EnemyMovement.NamberCloth == 0 || EnemyMovement.NamberCloth == 1 || EnemyMovement.NamberCloth == 2)
            {
                //AllClothMat
                Instantiate(ThisIsVhealthEnemy.DitThisEnemy[0], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
                MainStop.AllowFellScore = true;
                Destroy(gameObject);

            }
            else if (EnemyMovement.NamberCloth == 3 || EnemyMovement.NamberCloth == 4 || EnemyMovement.NamberCloth == 5)
            {
                //AllClothMat
                Instantiate(ThisIsVhealthEnemy.DitThisEnemy[1], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
                MainStop.AllowFellScore = true;
                Destroy(gameObject);
            }
        }
        if (ThisIsVhealthEnemy.Health <= 1)
        {
            ThisIsVhealthEnemy.AllowDitEnemy = true;
        }
        if (DitAllEnemy == true)
        {
            Destroy(gameObject);
            DitAllEnemy = false;
        }
        if (ThisIsVhealthEnemy.AllowDitEnemyFromGeranada == true)
        {
            if (EnemyMovement.NamberCloth == 0 || EnemyMovement.NamberCloth == 1 || EnemyMovement.NamberCloth == 2)
            {
                //AllClothMat
                Instantiate(ThisIsVhealthEnemy.DitThisEnemy[0], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
                MainStop.AllowFellScore = true;
                MainStop.GetScoreFromGeranada++;
                Destroy(gameObject);
            }
            else if (EnemyMovement.NamberCloth == 3 || EnemyMovement.NamberCloth == 4 || EnemyMovement.NamberCloth == 5)
            {
                //AllClothMat
                Instantiate(ThisIsVhealthEnemy.DitThisEnemy[1], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
                MainStop.AllowFellScore = true;
                MainStop.GetScoreFromGeranada++;
                Destroy(gameObject);
            }
        }
    }
    /// <summary>
    /// Re-sends the destination every frame while B_AnimMove holds. Arrival means within 1 unit of
    /// the shifted pin point; then it stops, starts GetTheTarget at once and every 5 s, and clears
    /// B_AnimMove so the arrival steps run a single time.
    /// </summary>
    private void MoveToPin()
    {
        if (EnemyMovement.B_AnimMove == true)
        {
            AnimEnemy.SetBool("Run", EnemyMovement.B_AnimMove);
            EnemyMovement.Distance = Vector3.Distance(transform.position, ClassTarget.PosThisPin);
              Agent.SetDestination(ClassTarget.PosThisPin);
            if (EnemySkyEvening == true)
            {
                transform.gameObject.transform.tag = "Enemy";
            }
            if (EnemyMovement.Distance <= 1)
            {
                AnimEnemy.SetBool("Run", false);
                Agent.Stop();       
                InvokeRepeating("GetTheTarget", 0, 5);
                if (EnemySkyEvening == true)
                {
                    EnemySkyEvening = false;
                    transform.gameObject.transform.tag = "Enemy_City";
                }
                EnemyMovement.B_AnimMove = false;
            }
        }
    }
    /// <summary>
    /// Draws RangeTheGizome as a translucent yellow sphere when the enemy is selected.
    /// </summary>
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = new Color(1, 1, 0, 0.75F);
        Gizmos.DrawSphere(transform.position, EnemyMovement.RangeTheGizome);
    }
    /// <summary>
    /// Runs a repeating cycle on TimeForShooting: between the start and stop marks it shows the
    /// flash, aims and fires whenever UseFireTime reaches TimeFireGun, from stop + 0.2 the flash is
    /// off, and at the end mark the cycle restarts. With the defaults 0.5, 2 and 3 and TimeFireGun
    /// 0.2, that is about 7 shots every 3 s.
    /// </summary>
    void ShootingGun()
    {
        if (DataFireGun.AllowFireGun == true)
        {
            if (DataFireGun.BulletEnemy >= 1)
            {
                // The cycle clock advances only while firing is allowed and ammo remains.
                DataFireGun.TimeForShooting += Time.deltaTime;
                if (DataFireGun.TimeForShooting >= Sel_Start_TimeForShooting && DataFireGun.TimeForShooting <= Sel_Stop_TimeForShooting)
                {

                    DataFireGun.EffectFireGun.gameObject.SetActive(true);
                    if (DataFireGun.HeadPlayer != null)
                    {
                        DataFireGun.PosForLoopFireGun.LookAt(DataFireGun.HeadPlayer.position);
                        DataFireGun.PosFireGun.rotation = Quaternion.Lerp(DataFireGun.PosFireGun.rotation, DataFireGun.PosForLoopFireGun.rotation, 2 * Time.deltaTime);
                    }
                    DataFireGun.UseFireTime += Time.deltaTime * 1;

                    if (DataFireGun.BulletEnemy >= 1)
                    {
                        if (DataFireGun.UseFireTime >= DataFireGun.TimeFireGun)
                        {
                            DataFireGun.BulletEnemy -= 1;
                            // The ray has no length limit and uses the default layers.
                            if (Physics.Raycast(DataFireGun.PosFireGun.position, DataFireGun.PosFireGun.forward, out Hit))
                            {

                                if (Hit.transform.gameObject.tag == "HeadPlayer")
                                {
                                    if (MainStop.Player == true)
                                    {
                                        Player _Player;
                                        _Player = Hit.transform.gameObject.GetComponent<Player>();
                                        _Player.HealthPlayer.AllowPerintInScreen = true;
                                        if (_Player.HealthPlayer.PresintArmor >= 1)
                                        {
                                            _Player.HealthPlayer.AllowDamgeArmor = true;
                                        }
                                        // Armor of exactly 1 flags armor damage and also costs
                                        // 20-24 health, since the int Random.Range excludes 25.
                                        if (_Player.HealthPlayer.PresintHealth >= 1 && _Player.HealthPlayer.PresintArmor <= 1)
                                        {
                                            _Player.HealthPlayer.PresintHealth -= Random.Range(20, 25);
                                        }
                                        // Player dead: flash off and fire disabled; GetTheTarget
                                        // does not turn fire back on because the target stays set.
                                        if (_Player.HealthPlayer.PresintHealth <= 0 && _Player.HealthPlayer.PresintArmor <= 0)
                                        {
                                            DataFireGun.EffectFireGun.gameObject.SetActive(false);
                                            EnemyMovement.GetTarget = false;
                                            DataFireGun.AllowFireGun = false;
                                        }
                                    }
                                    // Reads HealthPlayer_M133 from the same hit object; at 0
                                    // health or below, firing stops.
                                    if (MainStop.Player_M113 == true)
                                    {
                                        HealthPlayer_M133 _Helth;
                                        _Helth = Hit.transform.gameObject.GetComponent<HealthPlayer_M133>();
                                        if (_Helth.Health >= 1)
                                        {
                                            _Helth.AllowPerintInScreen = true;
                                            _Helth.AllowShake = true;
                                        }
                                        else
                                        {
                                            DataFireGun.AllowFireGun = false;
                                        }

                                        //Effect iron
                                        if (Hit.transform.gameObject.tag == "Iroan")
                                        {
                                            Instantiate(DataFireGun.EffectGun[1], Hit.point, Quaternion.identity);
                                        }
                                    }
                                }
                                // Ally hit: 10 damage while health is 2 or more, otherwise it is
                                // set to 0 and the choice moves to the player for the next time
                                // the target is empty; 12 goes to 2, then to -8.
                                if (Hit.transform.gameObject.tag == "Ferind_Player")
                                {
                                    Ferinds_Player _FerindPlayer;
                                    _FerindPlayer = Hit.transform.gameObject.GetComponent<Ferinds_Player>();
                                    Debug.Log("Hit ferend Player");
                                    if (_FerindPlayer.Health >= 2)
                                    {
                                        _FerindPlayer.Health -= 10;
                                    }
                                    else
                                    {
                                        _FerindPlayer.Health = 0;
                                        EnemyMovement.TypeTarget = 1;
                                    }
                                }
                                //Effect blook
                                if (Hit.transform.gameObject.tag == "Block1")
                                {
                                    Instantiate(DataFireGun.EffectGun[0], Hit.point, Quaternion.identity);
                                }
                                //Effect iron
                                if (Hit.transform.gameObject.tag == "Iroan")
                                {
                                    Instantiate(DataFireGun.EffectGun[1], Hit.point, Quaternion.identity);
                                }
                                
                            }

                            // insideUnitCircle gives a Vector2, so the kick adds at most
                            // ShakeAmuend degrees to pitch and yaw.
                            DataFireGun.ShakePosition = Random.insideUnitCircle * DataFireGun.ShakeAmuend;
                            DataFireGun.PosFireGun.eulerAngles = new Vector3(DataFireGun.PosForLoopFireGun.eulerAngles.x + DataFireGun.ShakePosition.x, DataFireGun.PosFireGun.eulerAngles.y + DataFireGun.ShakePosition.y, DataFireGun.PosFireGun.eulerAngles.z);
                            DataFireGun.UseFireTime = 0;
                        }
                    }

                }
                // For 0.2 s after the window closes the flash stays on while no shots fire.
                if (DataFireGun.TimeForShooting >= Sel_Stop_TimeForShooting + 0.2f)
                {
                    DataFireGun.EffectFireGun.gameObject.SetActive(false);
                }
                // Resetting here starts the next window at Sel_Start; UseFireTime is not reset, so
                // its remainder carries into that window.
                if (DataFireGun.TimeForShooting >= Sel_End_TimeForShooting)
                {
                    DataFireGun.TimeForShooting = 0;

                }
            }
            else
            {
                // The last bullet may go in the firing window; the empty gun's flash goes off.
                DataFireGun.EffectFireGun.gameObject.SetActive(false);
            }

        }
    }

   

    }
