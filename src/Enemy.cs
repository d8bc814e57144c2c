/*
 * Drives a shooting enemy on a NavMesh: it picks a target by tag, walks to random points near it,
 * and fires hitscan shots once close enough. Start rolls the target choice, firing range, outfit
 * and shot interval, and FindTagPlayer turns the target choice into the player or the ally.
 * MoveEnemyF sets Idel when the target comes within range, and ShootingGun fires only while Idel
 * held on the previous frame. A shot that misses the head sends the enemy to a new point near the
 * target and clears Idel, so moving and firing take turns. Update removes the enemy, leaving a
 * corpse prefab, once health reaches 1 or below.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class Enemy : MonoBehaviour
{
    public Animator AnimEnemy;
    NavMeshAgent Agent;
    NavMeshHit NavHitEnemy;
    public MoveEnemy EnemyMovement = new MoveEnemy();
    public VirabileHealthEnemy ThisIsVhealthEnemy = new VirabileHealthEnemy();
    /// <summary>
    /// The DitAllEnemy branch in Update destroys the enemy without spawning a corpse or touching
    /// the score.
    /// </summary>
    public bool DitAllEnemy;
    /// <summary>
    /// Start overwrites NamberName, RangeForFireGun and NamberCLoth, so Inspector values for those
    /// are not kept in play.
    /// </summary>
    [System.Serializable]
    public class MoveEnemy
    {
        public SkinnedMeshRenderer ThisForCloth;
        public Material[] AllCloth;
        /// <summary>
        /// 0-2 selects AllCloth[0] and 3-5 AllCloth[1]; the same split picks the corpse prefab in
        /// DitThisEnemy on death.
        /// </summary>
        public int NamberCLoth;
        public Transform Target;
        public float Spped;
        /// <summary>
        /// Set when the target comes within RangeForFireGun and cleared only by a shot that hits
        /// something not tagged HeadPlayer.
        /// </summary>
        public bool Idel;
        public float Distance;
        [Header("Range For Fire Gun")]
        public float RangeForFireGun;
        [Header("MoveAnyWay")]
        public bool aAandomPlace;
        /// <summary>
        /// Radius of the random sphere around the target, and also the NavMesh search radius, when
        /// the enemy moves to a new spot.
        /// </summary>
        public float Range;
        /// <summary>
        /// 0-2 aims at the player and 3-5 at the ally; FindTagPlayer reads it only while Target is
        /// empty.
        /// </summary>
        [Header("Name Solider")]
        public int NamberName;
    }
    /// <summary>
    /// DitThisEnemy needs two corpse prefabs, one for each outfit group.
    /// </summary>
    [System.Serializable]
    public class VirabileHealthEnemy
    {
        public GameObject[] DitThisEnemy;
        public float Health = 100;
        public bool AllowDitEnemy;
        
    }
    RaycastHit Hit;
    public FireGunForSolidersEgp DataFireGun = new FireGunForSolidersEgp();
    /// <summary>
    /// PosForLoopFireGun is an aim pivot pointed straight at HeadPlayer; PosFireGun is the muzzle
    /// that turns toward it and casts each shot along its forward axis.
    /// </summary>
    [System.Serializable]
    public class FireGunForSolidersEgp
    {
        public Transform HeadPlayer;
        public Transform PosFireGun;
        public Transform PosForLoopFireGun;
        [Header("Filash Weapon")]
        public bool AllowShowFilas;
        public ParticleSystem EffectFireGun;
        public GameObject[] EffectGun;
        [Header("Time The Gun")]
        public bool AllowFireGun;
        /// <summary>
        /// Seconds between shots, rolled in Start.
        /// </summary>
        public float TimeFireGun;
        public float UseFireTime;
        [Header("Shake")] 
        public Vector3 ShakePosition;
        public float ShakeTimer;
        /// <summary>
        /// Radius in degrees of the random kick added to the muzzle after each shot.
        /// </summary>
        public float ShakeAmuend;
        /// <summary>
        /// Each shot spends one; at 0 the gun still aims each frame but never fires.
        /// </summary>
        [Header("Ammo")]
        public int BulletEnemy = 30;
    }
    void Start()
    {
        //Start the Enemy
        Agent = GetComponent<NavMeshAgent>();
        // The int overload excludes the upper bound, so this gives 0-4; with no ally present
        // FindTagPlayer forces 0.
        EnemyMovement.NamberName = Random.Range(0, 5);
        // Int overload, so the range is a whole number from 9 to 17.
        EnemyMovement.RangeForFireGun = Random.Range(9,18);
        // Only 0-4 here, so the 5 tested below never comes up; for example 3 selects AllCloth[1].
        EnemyMovement.NamberCLoth = Random.Range(0, 5);
        if (EnemyMovement.NamberCLoth == 0 || EnemyMovement.NamberCLoth == 1 || EnemyMovement.NamberCLoth == 2)
        {
            EnemyMovement.ThisForCloth.material = EnemyMovement.AllCloth[0];
        }
        else if (EnemyMovement.NamberCLoth == 3 || EnemyMovement.NamberCLoth == 4 || EnemyMovement.NamberCLoth == 5)
        {
            EnemyMovement.ThisForCloth.material = EnemyMovement.AllCloth[1];
        }
        // Float overload, so any interval from 0.15 to 0.5 s; at 0.25 s a full load of 30 lasts
        // 7.5 s of firing.
        DataFireGun.TimeFireGun = Random.Range(0.15f,0.5f);
    }
    /// <summary>
    /// Runs each frame while Target is empty; both branches leave an existing Target alone, so a
    /// later change to NamberName matters only once the target is gone.
    /// </summary>
    void FindTagPlayer()
    {
        // With the ally gone, the player is the target, as in Enemy_City.
        if (GameObject.FindGameObjectWithTag("Ferind_Player") == null)
        {
            EnemyMovement.NamberName = 0;
        }
        if (EnemyMovement.NamberName == 0 || EnemyMovement.NamberName == 1 || EnemyMovement.NamberName == 2)
        {
            if (EnemyMovement.Target == null)
            {
                EnemyMovement.Target = GameObject.FindGameObjectWithTag("Player").transform;
                DataFireGun.HeadPlayer = GameObject.FindGameObjectWithTag("HeadPlayer").transform;
            }
        }
        if (EnemyMovement.NamberName == 3 || EnemyMovement.NamberName == 4 || EnemyMovement.NamberName == 5)
        {
            if (EnemyMovement.Target == null)
            {
                EnemyMovement.Target = GameObject.FindGameObjectWithTag("Ferind_Player").transform;
                DataFireGun.HeadPlayer = GameObject.FindGameObjectWithTag("Head_Ferind").transform;
                // Shots at the ally use a fixed 0.4-degree spread; shots at the player keep the
                // Inspector value.
                DataFireGun.ShakeAmuend = 0.4f;
            }
        }
        
    }
    /// <summary>
    /// Death takes two frames: the Health check near the end sets AllowDitEnemy and the branch
    /// above acts on it next Update. For example, Health 4 hit for 3 drops to 1, is flagged, and
    /// the corpse appears on the following frame.
    /// </summary>
    void Update()
    {
        MoveEnemyF();
        if (ThisIsVhealthEnemy.AllowDitEnemy == true)
        {
          if (EnemyMovement.NamberCLoth == 0 || EnemyMovement.NamberCLoth == 1 || EnemyMovement.NamberCLoth == 2)
          {
              //AllClothMat
              Instantiate(ThisIsVhealthEnemy.DitThisEnemy[0], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
              // Both outfit branches report the kill the same way; only the corpse prefab differs.
              MainStop.AllowFellScore = true;
              MainStop.GetScoreFromGeranada++;
              Destroy(gameObject);

          }
          else if (EnemyMovement.NamberCLoth == 3 || EnemyMovement.NamberCLoth == 4 || EnemyMovement.NamberCLoth == 5)
          {
              //AllClothMat
              Instantiate(ThisIsVhealthEnemy.DitThisEnemy[1], transform.position, Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z));
              MainStop.AllowFellScore = true;
              MainStop.GetScoreFromGeranada++;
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

    }
    /// <summary>
    /// On a frame where the target has to be looked up, nothing else runs; moving and firing start
    /// next frame.
    /// </summary>
    private void MoveEnemyF()
    {
        if (EnemyMovement.Target == null)
        {
            FindTagPlayer();
            return;
        }

        if (EnemyMovement.Target != null)
        {
            // Copied before this frame's range test, so the frame that first brings the target in
            // range only stops the enemy and the first shot comes a frame later.
            DataFireGun.AllowFireGun = EnemyMovement.Idel;
            EnemyMovement.Distance = Vector3.Distance(transform.position, EnemyMovement.Target.position);
            // Reapplied every frame because the Idel branch below sets it to 0.
            Agent.speed = EnemyMovement.Spped;
            // The agent gets a destination only here, set from the Inspector or after a shot that
            // misses the head.
            if (EnemyMovement.aAandomPlace == true)
            {
                // With Range 5 this picks a point up to 5 units from the target, then
                // SamplePosition snaps it to the nearest NavMesh point within 5 units in any area
                // (-1).
                Vector3 RandomPlace = Random.insideUnitSphere * EnemyMovement.Range;
                NavMesh.SamplePosition(EnemyMovement.Target.position + RandomPlace, out NavHitEnemy, EnemyMovement.Range, -1);
                Agent.SetDestination(NavHitEnemy.position);
                AnimEnemy.SetBool("Run", true);
                Debug.DrawLine(transform.position, NavHitEnemy.position);
                EnemyMovement.aAandomPlace = false;
            }
            // Leaving range does not clear Idel, so a standing enemy keeps firing at a target that
            // walks away until a shot misses.
            if (EnemyMovement.Distance <= EnemyMovement.RangeForFireGun)
            {
                EnemyMovement.Idel = true;
            }
            
            if(EnemyMovement.Idel == true)
            {
                Agent.speed = 0;
                AnimEnemy.SetBool("Run", false);
                // Full LookAt, so the body also tilts up or down toward the target.
                transform.LookAt(EnemyMovement.Target.position);
                ShootingGun();
            }
        }

       
       
    }
    /// <summary>
    /// Draws to the last sampled NavMesh point, or to the world origin before any sample.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawLine(transform.position, NavHitEnemy.position);
    }
    /// <summary>
    /// Each call removes 3: starting from 100, the 33rd call leaves 1, which Update counts as dead.
    /// </summary>
    void MainasHealthEnemy()
    {
        ThisIsVhealthEnemy.Health -= 3;
    }
    /// <summary>
    /// Aims every frame firing is allowed, but a shot needs ammo and UseFireTime reaching
    /// TimeFireGun; the timer resets only after a shot.
    /// </summary>
    void ShootingGun()
    {
        if (DataFireGun.AllowFireGun == true)
        {
            DataFireGun.EffectFireGun.gameObject.SetActive(DataFireGun.AllowFireGun);
                DataFireGun.PosForLoopFireGun.LookAt(DataFireGun.HeadPlayer.position);
                // Each frame the muzzle turns part of the way toward the aim pivot, about 2/60 of
                // the gap at 60 fps, the short way round.
                DataFireGun.PosFireGun.rotation = Quaternion.Lerp(DataFireGun.PosFireGun.rotation, DataFireGun.PosForLoopFireGun.rotation,2* Time.deltaTime);
            DataFireGun.UseFireTime += Time.deltaTime * 1;
            if (DataFireGun.BulletEnemy >= 1)
            {
                if (DataFireGun.UseFireTime >= DataFireGun.TimeFireGun)
                {
                    DataFireGun.EffectFireGun.Play();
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
                                // Armor of exactly 1 flags armor damage and also costs 20-24
                                // health, since the int Random.Range excludes 25.
                                if (_Player.HealthPlayer.PresintHealth >= 1 && _Player.HealthPlayer.PresintArmor <= 1)
                                {
                                    _Player.HealthPlayer.PresintHealth -= Random.Range(20,25) ;
                                }
                                if (_Player.HealthPlayer.PresintHealth <= 0 && _Player.HealthPlayer.PresintArmor <= 0)
                                {  
                                    // Cleared for the rest of this frame; the next MoveEnemyF sets
                                    // it again from Idel.
                                    DataFireGun.AllowFireGun = false;
                                }
                            }
                            if (MainStop.Player_M113 == true && Hit.transform.gameObject.GetComponent<HealthPlayer_M133>().Health >= 0)
                            {
                                Hit.transform.gameObject.GetComponent<HealthPlayer_M133>().AllowPerintInScreen = true;
                                Hit.transform.gameObject.GetComponent<HealthPlayer_M133>().AllowShake = true;
                            }
                        }
                        // Any hit other than the head, the ally included, sends the enemy to a new
                        // spot near the target and shrinks its stopping range to 8.
                        if (Hit.transform.gameObject.tag != "HeadPlayer")
                        {
                            EnemyMovement.aAandomPlace = true;
                            EnemyMovement.Idel = false;
                             EnemyMovement.RangeForFireGun = 8;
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
                        if (Hit.transform.gameObject.tag == "Ferind_Player")
                        {
                            Ferinds_Player _FerindPlayer;
                            _FerindPlayer = Hit.transform.GetComponent<Ferinds_Player>();
                            if (EnemyMovement.Target != null)
                            {
                                _FerindPlayer.Health -= 25;
                            }
                            if (_FerindPlayer.Health <= 2)
                            {
                                // Switches the choice to the player, which FindTagPlayer applies
                                // only once Target is empty again.
                                EnemyMovement.NamberName = 0;
                            }
                            Debug.Log("Ferinds");
                        }
                    }

                    // insideUnitCircle gives a Vector2, so z is 0; with an amount of 0.4 up to 0.4
                    // degrees is added to pitch and yaw.
                    DataFireGun.ShakePosition = Random.insideUnitCircle *DataFireGun.ShakeAmuend;
                    // Pitch is rebuilt from the pivot while yaw adds to the muzzle's own, and the
                    // per-frame Lerp above pulls both back toward the pivot.
                    DataFireGun.PosFireGun.eulerAngles = new Vector3(DataFireGun.PosForLoopFireGun.eulerAngles.x + DataFireGun.ShakePosition.x, DataFireGun.PosFireGun.eulerAngles.y + DataFireGun.ShakePosition.y, DataFireGun.PosFireGun.eulerAngles.z);
                    DataFireGun.UseFireTime = 0;
                }
            }

        }
    }

}
