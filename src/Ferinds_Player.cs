/*
 * A friendly unit that every half second picks the nearest object tagged NameTarget within
 * RangeTheGizome, turns to face it, and fires in timed bursts while it has a target. Update runs a
 * repeating timer that decides when ThisF_FireGun is called and when the muzzle flash is shown.
 * ThisF_FireGun raycasts from LerpPosFire; on a hit tagged Enemy_City it spawns a bullet and
 * lowers that enemy's health. Each frame, Health is checked so the death object is spawned only
 * once. A separate path shows a dialogue line and plays its clip when TalkNow is set, then clears
 * the text later.
 */
using UnityEngine;
using UnityEngine.UI;
public class Ferinds_Player : MonoBehaviour
{
    [Header("Range Ferinds Player")]
    public string NameTarget = "Enemy";
    public int YouLeveLNow;
    public float RangeTheGizome;
    public Transform TargetEnemy;
    public Transform BoadyFerindPlayer;
    public float DistanceToEnemy;
    [Header("Health Enemy")]
    public float Health = 100f;
    [Header("Fire Gun Ferinds")]
    public bool AllowFireGun;
    public GameObject MuzillFilash;
    public GameObject SoundGun;
    public GameObject[] Effects;
    RaycastHit Hit;
    public Transform FireGun;
    public Transform LerpPosFire;
    public Vector3 ShakePosition;
    public float ShakeTimer;
    public float ShakeAmuend;
    public float TimeForThisShoot;
    public float TimeShoot = 0.2f;
    private float UseTimeShooter;
    /// <summary>
    /// Length of one TimeForThisShoot cycle, measured in timer units. Start raises it from 0.9 to
    /// 1.2 for saved levels 0 to 2.
    /// </summary>
    private float ReadyForeFireGun = 0.9f;
    public Rigidbody BulletNull;
    public GameObject DitFerindPlayer;
    public bool AllowDitFerindPlayer = true;

    [Header("Senaryo Baiyoumi")]
    public Text UITextWord;
    public string[] AllStringText;
    public bool TalkNow;
    public int namberSpeaks;
    public float TimeToSpeakNow = 1f;
    public float TimeToHideStringWoord = 7f;

    public AudioClip[] AllWords;
    public AudioSource AudioForSpeaks;
    public int LoopSayDontPressTheTriggerAtLength = 2;
    public bool ThereIsAnotherCar;
    void Start()
    {
        // Called by name at time 0 and then every 0.5 s, so a change of target can lag by up to
        // half a second.
        InvokeRepeating("UpdateTarget", 0f, 0.5f);
        // GetInt returns 0 when the key is missing, so a fresh save takes the 1.2 branch.
        YouLeveLNow = PlayerPrefs.GetInt("YouLevelNow");
        if(YouLeveLNow>=0&&YouLeveLNow<=2)
        {
            ReadyForeFireGun=1.2f;
        }
    }
    void UpdateTarget()
    {

        GameObject[] Enemys = GameObject.FindGameObjectsWithTag(NameTarget);
        float SortestDest = Mathf.Infinity;
        GameObject NearestEnemy = null;
        foreach (GameObject Dest in Enemys)
        {
            float DistanceForCheck = Vector3.Distance(transform.position, Dest.transform.position);
            // Only objects strictly inside the range count. If there are none, NearestEnemy stays
            // null and firing is switched off.
            if (DistanceForCheck < RangeTheGizome)
            {
                if (DistanceForCheck < SortestDest)
                {
                    SortestDest = DistanceForCheck;
                    NearestEnemy = Dest;
                }
            }
        }
        if (NearestEnemy != null)
        {
            TargetEnemy = NearestEnemy.transform;
            AllowFireGun = true;
        }
        else
        {
            AllowFireGun = false;
            MuzillFilash.SetActive(false);
            // Resetting the timer means the next target starts a fresh cycle instead of resuming
            // partway through a burst.
            TimeForThisShoot = 0f;
            TargetEnemy = null;
        }
    }
    void Update()
    {
        HealthFerindPlayer();
        // The IsInvoking check stops a second pending call from being queued while TalkNow stays
        // true; Fun_TelkNow clears it.
        if(TalkNow && !IsInvoking("Fun_TelkNow"))
        {
            Invoke("Fun_TelkNow",TimeToSpeakNow);
        }
        
        if (TargetEnemy!=null)
        {
            Vector3 dir = TargetEnemy.position - transform.position;
            Quaternion LookHear = Quaternion.LookRotation(dir);
            Vector3 RotToPos = LookHear.eulerAngles;
            // Only the yaw is kept, so the unit turns toward the target but stays upright.
            transform.rotation = Quaternion.Euler(0f, RotToPos.y, 0f);
            DistanceToEnemy=Vector3.Distance(transform.position,TargetEnemy.position);
            if (AllowFireGun == true)
            {
                // The timer runs at half speed. The 0.3 to 0.8 firing window is real seconds 0.6
                // to 1.6 of each cycle, and a full cycle lasts 1.8 s with ReadyForeFireGun 0.9 or
                // 2.4 s with 1.2.
                TimeForThisShoot += Time.deltaTime * 0.5f;
                if(TimeForThisShoot>=0.3f&& TimeForThisShoot<=0.8f)
                {
                    ThisF_FireGun();
                    MuzillFilash.SetActive(true);
                }
                if (TimeForThisShoot >= 0.9)
                {
                    MuzillFilash.SetActive(false);
                }
                if (TimeForThisShoot >= ReadyForeFireGun)
                {
                    TimeForThisShoot = 0f;
                }
               
            }
        }
        
    }
    void OnDrawGizmosSelected()
    {
        Gizmos.color = new Color(1, 1, 0, 0.75f);
        Gizmos.DrawSphere(transform.position, RangeTheGizome);
    }
    void ThisF_FireGun()
    {
        Vector3 AimPointEnemy = new Vector3(TargetEnemy.position.x,TargetEnemy.position.y+Random.Range(0.4f,1.083f),TargetEnemy.position.z);
        FireGun.LookAt(AimPointEnemy);
        // A t of 0.5 moves LerpPosFire halfway toward the aim on each call, which smooths the aim.
        LerpPosFire.rotation = Quaternion.Lerp(LerpPosFire.rotation, FireGun.rotation, 50f*0.01f);
        // This only grows while the firing window calls this method. It resets only when the ray
        // hits something, so after a miss it retries every frame.
        UseTimeShooter += Time.deltaTime*1f;
        if (UseTimeShooter>=TimeShoot)
        {
            if (Physics.Raycast(LerpPosFire.position, LerpPosFire.forward, out Hit))
            {
                if(Hit.transform.gameObject.tag=="Enemy_City")
				{
				    // The Vector2 jitter is applied to the pitch and yaw before the bullet is
				    // spawned, so the bullet inherits the shake.
				    ShakePosition = Random.insideUnitCircle * ShakeAmuend;
				    LerpPosFire.eulerAngles = new Vector3(LerpPosFire.eulerAngles.x + ShakePosition.x, LerpPosFire.eulerAngles.y + ShakePosition.y, LerpPosFire.eulerAngles.z);
				    ShakeTimer -= Time.deltaTime * 0.5f;
                    Rigidbody BulletF = Instantiate(BulletNull, LerpPosFire.position, LerpPosFire.rotation);
                    // The bullet moves at 50 units/s along the jittered forward direction and is
                    // destroyed after 10 s.
                    BulletF.velocity = LerpPosFire.TransformDirection(Vector3.forward * 50f);
				    Destroy(BulletF.gameObject, 10f);
				    Enemy_City TakeScriptEnemy=Hit.transform.GetComponent<Enemy_City>();
				    if(TakeScriptEnemy!=null)
				    {
				        TakeScriptEnemy.ThisIsVhealthEnemy.Health-=10f;
                        if (DistanceToEnemy <= 12)
                        {
                            // FindGameObjectWithTag returns one object with the tag, which need
                            // not be this unit.
                            TakeScriptEnemy.EnemyMovement.TargetSoliderEgypt = GameObject.FindGameObjectWithTag("Ferind_Player").transform;
                            TakeScriptEnemy.DataFireGun.HeadPlayer = GameObject.FindGameObjectWithTag("Head_Ferind").transform;
                            TakeScriptEnemy.DataFireGun.ShakeAmuend = 0.2f;
                        }
				    }
				}
                if (Hit.transform.gameObject.tag=="Block1")
				{
				    Instantiate(Effects[0],Hit.point,Quaternion.identity);
				}
				if (Hit.transform.gameObject.tag=="Terrain")
				{
				    Instantiate(Effects[0],Hit.point,Quaternion.identity);
				    Debug.Log("Terrain");
				}
				if (Hit.transform.gameObject.tag=="Iroan")
				{
				    Instantiate(Effects[1],Hit.point,Quaternion.identity);
				    Instantiate(Effects[3],Hit.point,Quaternion.LookRotation(Hit.normal));
				}
                if (Hit.transform.gameObject.tag=="Block1")
				{
				    // Dropping the target stops aiming until the next UpdateTarget call, within
				    // 0.5 s, picks a target again. AllowFireGun stays unchanged.
				    TargetEnemy=null;
				}
                UseTimeShooter = 0f;
            }
        }
     
    }   
    void HealthFerindPlayer()
    {
       if (AllowDitFerindPlayer == true)
       {
           if (Health <= 0)
           {
               Instantiate(DitFerindPlayer,transform.position, Quaternion.identity);
               Destroy(this.gameObject);
               // The flag guards against spawning DitFerindPlayer more than once, because Destroy
               // only takes effect at the end of the frame.
               AllowDitFerindPlayer=false;
           }
       }
    }

    void Fun_TelkNow()
    {
        Debug.Log("Audio Play ...!");
        // namberSpeaks indexes both AllStringText and AllWords, so it must be in range for both.
        // It is not advanced here.
        UITextWord.text="• Baiyommy : "+AllStringText[namberSpeaks];
        AudioForSpeaks.clip = AllWords[namberSpeaks];
        AudioForSpeaks.Play();
        // Only the text is cleared later; the audio clip plays on to its end.
        Invoke("FaceWordBaiyommy", TimeToHideStringWoord);
        TalkNow=false;
    }
    void FaceWordBaiyommy()
    {
        UITextWord.text=string.Empty;

    }
}
