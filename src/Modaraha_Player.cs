/*
 * Drives a player-operated turret: mouse input aims the weapon, a camera eases toward a follow
 * point, and while AllowFireGun is true the gun fires at TimeShoot intervals until ammo runs out.
 * Each shot spends one round, shakes the view, spawns a tracer and an ejected casing, and raycasts
 * from the muzzle to place impact effects and damage Enemy_City or Car targets. A separate
 * repeating raycast every 0.1 s recolours the reticle, shows the aimed target's health, and copies
 * the settings slider into both turn speeds. Kills and car wrecks are reported to MainStop and,
 * when one is assigned, to the Ferinds_Player companion.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
public class Modaraha_Player : MonoBehaviour
{
    /// <summary>
    /// Receives the enemy-kill flag, the "KillEnemy" animator trigger and the car score.
    /// </summary>
    public MainStop ScriptMianStop;
    /// <summary>
    /// Optional companion; every use is null-checked, so leaving it empty just skips the voice
    /// lines.
    /// </summary>
    public Ferinds_Player Scriptferinds_Player;
    [System.Serializable]
    public class RotareModaraha
    {
        [Header("Y Axis")]
        public float speed_y;
        public Transform WeaponRotateAxisY;
        public Vector3 VectorRotate;
        [Header("X Axis")]
        public float Spped_X;
        public Transform HeadRotate;
        [Header("Fllow Camera")]
        public float SppedFllow;
        public Camera ThisCamera;
        public Transform PosFllowCamera;
        public Slider SettingRotition;
    }
    public RotareModaraha RotateM113;
    /// <summary>
    /// Shared by both raycasts; each method reads it right after its own cast.
    /// </summary>
    RaycastHit Hit;
    /// <summary>
    /// Refreshed every 4 s to a value from 0 to 7.
    /// </summary>
    int RandSpeake;
    [System.Serializable]
    public class FireM113
    {
        [Header("FireGun")]
        public bool AllowFireGun;
        public ParticleSystem EffectFireGun;
        public Transform PosFireGun;
        public AudioSource SoundMachineGun;
        public AudioClip AudioClipMachine;
        public Image AmmoFillAmound;
        public Text TextAmmo;
        /// <summary>
        /// The bar divides by 650, so the default 500 rounds start it at about 0.77 full.
        /// </summary>
        public int Ammo = 500;
        public Rigidbody BulletLine;
        public float UseTimeShoot;
        [Header("Time Shoot")]
        public float TimeShoot = 0.3f;
        [Header("Bullet Null")]
        public Transform PosBulletNull;
        public Rigidbody TheBulletNull;
        [Header("EffectAllGun")]
        public GameObject[] ThisAllEffectFireGun;
        public GameObject Obj_Health_Enemy;
        /// <summary>
        /// Index 0 marks no target and index 1 marks an aimed target.
        /// </summary>
        public Color[] TowColorRedOrWhite;
        public Image PointWeapon;
        public Image FillBooldEnemy;
        public Text PresentHealthEnemy;
        [Header("Shake")]
        public float PowerShake = 0.3f;
    }
    public FireM113 FireGunM113;
    void Start()
    {
        // Seeds the pitch from the weapon's scene pose, so aiming starts where the model was
        // placed.
        RotateM113.VectorRotate = RotateM113.WeaponRotateAxisY.eulerAngles;
        // Both turn speeds are read from this slider, so 20 is the starting sensitivity.
        RotateM113.SettingRotition.value = 20;
        InvokeRepeating("EffectPintWearpon", 0, 0.1f);
        InvokeRepeating("RandSpeakeEncouraging", 0, 4);
    }
    void RandSpeakeEncouraging()
    {
        RandSpeake = Random.Range(0, 8);
    }
    void EffectPintWearpon()
    {
        // If the ray hits nothing, or hits a Ferind_Player, the HUD keeps whatever it showed last.
        if (Physics.Raycast(FireGunM113.PosFireGun.position, FireGunM113.PosFireGun.forward, out Hit))
        {
            if (Hit.transform.gameObject.tag == "Enemy_City")
            {
                Enemy_City EnemyCityScript = Hit.transform.gameObject.GetComponent<Enemy_City>();
                FireGunM113.Obj_Health_Enemy.SetActive(true);
                FireGunM113.PointWeapon.color = FireGunM113.TowColorRedOrWhite[1];
                FireGunM113.PresentHealthEnemy.color = FireGunM113.TowColorRedOrWhite[1];
                FireGunM113.PresentHealthEnemy.text = EnemyCityScript.ThisIsVhealthEnemy.Health + " %";
                // Enemy health is shown against a 100 scale, e.g. 75 fills 0.75 of the bar.
                FireGunM113.FillBooldEnemy.fillAmount = EnemyCityScript.ThisIsVhealthEnemy.Health / 100;
            }
            else
               if (Hit.transform.gameObject.tag == "Car" || Hit.transform.gameObject.tag == "Un_Car")
            {
                Car CarScript = Hit.transform.gameObject.GetComponent<Car>();
                FireGunM113.Obj_Health_Enemy.SetActive(true);
                FireGunM113.PointWeapon.color = FireGunM113.TowColorRedOrWhite[1];
                FireGunM113.PresentHealthEnemy.color = FireGunM113.TowColorRedOrWhite[1];
                FireGunM113.PresentHealthEnemy.text = CarScript.HealthCar + " %";
                // Car health is shown against a 300 scale, e.g. 150 fills half the bar.
                FireGunM113.FillBooldEnemy.fillAmount = CarScript.HealthCar / 300;
            }else
            if (Hit.transform.gameObject.tag != "Ferind_Player")
            {
                FalseEffectPintWearpon();
            }
        }
        // Sensitivity follows the slider only on this 0.1 s tick, not every frame.
        RotateM113.Spped_X = RotateM113.SettingRotition.value;
        RotateM113.speed_y = RotateM113.SettingRotition.value;
    }
    void FalseEffectPintWearpon()
    {
        FireGunM113.Obj_Health_Enemy.SetActive(false);
        FireGunM113.PointWeapon.color = FireGunM113.TowColorRedOrWhite[0];
        FireGunM113.PresentHealthEnemy.color = FireGunM113.TowColorRedOrWhite[0];
        FireGunM113.PresentHealthEnemy.text = string.Empty;
    }
    void Update()
    {
        RotateThisM113();
        ThisFireGunM113();
    }
    void RotateThisM113()
    {
        // Yaw and roll are copied from HeadRotate each frame, while pitch comes from VectorRotate,
        // so shake added to this transform lasts only until the next frame.
        RotateM113.WeaponRotateAxisY.eulerAngles = new Vector3(RotateM113.VectorRotate.x, RotateM113.HeadRotate.eulerAngles.y, RotateM113.HeadRotate.eulerAngles.z);
        // Keeps the stored pitch between 260 and 304 degrees before this frame's mouse input is
        // added.
        RotateM113.VectorRotate.x = Mathf.Clamp(RotateM113.VectorRotate.x, 260, 304);
        RotateM113.VectorRotate.x += CrossPlatformInputManager.GetAxis("Mouse Y") * RotateM113.speed_y * Time.deltaTime;
        float RotateHeadX = CrossPlatformInputManager.GetAxis("Mouse X") * RotateM113.Spped_X * Time.deltaTime;
        RotateM113.HeadRotate.Rotate(0, 0, RotateHeadX);
        // Lerp factor is SppedFllow times deltaTime, e.g. 5 at 60 fps closes about 8% of the gap
        // each frame.
        RotateM113.ThisCamera.transform.position = Vector3.Lerp(RotateM113.ThisCamera.transform.position, RotateM113.PosFllowCamera.position, RotateM113.SppedFllow * Time.deltaTime);
        RotateM113.ThisCamera.transform.rotation = Quaternion.Lerp(RotateM113.ThisCamera.transform.rotation, RotateM113.PosFllowCamera.rotation, RotateM113.SppedFllow * Time.deltaTime);
    }
    void ThisFireGunM113()
    {
        // With ammo left, the muzzle effect simply mirrors whether firing is allowed.
        if(FireGunM113.Ammo >= 1)
        FireGunM113.EffectFireGun.gameObject.SetActive(FireGunM113.AllowFireGun);
        if (FireGunM113.AllowFireGun)
        {
            // The timer grows only while firing is allowed; with TimeShoot 0.3 that is about three
            // shots per second.
            FireGunM113.UseTimeShoot += Time.deltaTime;
            if (FireGunM113.Ammo >= 1 && FireGunM113.UseTimeShoot >= FireGunM113.TimeShoot)
            {
                FireGunM113.SoundMachineGun.PlayOneShot(FireGunM113.AudioClipMachine);
                FireGunM113.Ammo -= 1;
                FireGunM113.AmmoFillAmound.fillAmount = (FireGunM113.Ammo / 650f);
                FireGunM113.TextAmmo.text = "Ammo : " + FireGunM113.Ammo;
                Vector3 Shake = UnityEngine.Random.insideUnitSphere * FireGunM113.PowerShake;
                RotateM113.ThisCamera.transform.eulerAngles += Shake * 2;
                RotateM113.WeaponRotateAxisY.eulerAngles += Shake * 2;
                Rigidbody BulletFaireGunOne;
                BulletFaireGunOne = Instantiate(FireGunM113.BulletLine, FireGunM113.PosFireGun.position, FireGunM113.PosFireGun.rotation);
                // Tracer flies at 60 units per second along the muzzle's forward direction.
                BulletFaireGunOne.velocity = FireGunM113.PosFireGun.TransformDirection(Vector3.forward * 60);
                if (Physics.Raycast(FireGunM113.PosFireGun.position, FireGunM113.PosFireGun.forward, out Hit))
                {
                    if (Hit.transform.gameObject.tag == "Saage" || Hit.transform.gameObject.tag == "Block1"
                     || Hit.transform.gameObject.tag == "Iroan" || Hit.transform.gameObject.tag == "Car" || Hit.transform.gameObject.tag == "Un_Car")
                    {
                        // Every hard surface in this list gets effect 3, and the tag checks below
                        // can add a second effect on the same hit.
                        GameObject HitEffectWearPon = Instantiate(FireGunM113.ThisAllEffectFireGun[3], Hit.point, Quaternion.LookRotation(Hit.normal));
                        Destroy(HitEffectWearPon, 5);
                    }
                    if (Hit.transform.gameObject.tag == "Terrain")
                    {
                        
                            // Terrain is the only tag that gets only effect 0.
                            GameObject HitEffectWearPon = Instantiate(FireGunM113.ThisAllEffectFireGun[0], Hit.point, Quaternion.LookRotation(Hit.normal));
                            Destroy(HitEffectWearPon, 2);
                        
                       
                    }
                    if (Hit.transform.gameObject.tag == "Block1")
                    {
                            GameObject HitEffectWearPon = Instantiate(FireGunM113.ThisAllEffectFireGun[0], Hit.point, Quaternion.LookRotation(Hit.normal));
                            Destroy(HitEffectWearPon, 2);
                     
                    }
                    if (Hit.transform.gameObject.tag == "Iroan")
                    {
                    
                            GameObject HitEffectWearPon = Instantiate(FireGunM113.ThisAllEffectFireGun[2], Hit.point, Quaternion.LookRotation(Hit.normal));
                            Destroy(HitEffectWearPon, 2);
                       
                    }
                    if (Hit.transform.gameObject.tag == "Enemy_City")
                    {
                    
                            GameObject HitEffectWearPon = Instantiate(FireGunM113.ThisAllEffectFireGun[1], Hit.point, Quaternion.LookRotation(Hit.normal));
                            Destroy(HitEffectWearPon, 2);
                            Enemy_City EnemyCityScript = Hit.transform.GetComponent<Enemy_City>();
                            // The kill is counted instead of applying damage: from 100, hits take
                            // it to 75, 50, 25 and 0, and the fifth hit at 0 triggers the kill.
                            if (EnemyCityScript.ThisIsVhealthEnemy.Health <= 2)
                            {
                                ScriptMianStop.IKilledEnemy = true;
                                ScriptMianStop.Anim.SetTrigger("KillEnemy");
                                if (Scriptferinds_Player != null)
                                {
                                    Scriptferinds_Player.namberSpeaks = 0;
                                    Scriptferinds_Player.TimeToSpeakNow = 0.5f;
                                    Scriptferinds_Player.TalkNow = true;
                                }
                                // Clearing the reference stops the killing hit from also
                                // subtracting 25.
                                EnemyCityScript = null;
                            }
                            if (EnemyCityScript != null)
                            {
                                // ShakeAmuend is set on the enemy's DataFireGun on each damaging
                                // hit.
                                EnemyCityScript.ThisIsVhealthEnemy.Health -= 25;
                                EnemyCityScript.DataFireGun.ShakeAmuend = 0.2f;
                            }
                            
                    }
                    if (Hit.transform.gameObject.tag == "Car" || Hit.transform.gameObject.tag == "Un_Car")
                    {
                       
                            GameObject HitEffectWearPon = Instantiate(FireGunM113.ThisAllEffectFireGun[2], Hit.point, Quaternion.LookRotation(Hit.normal));
                            Destroy(HitEffectWearPon, 2);
                         Car CarScript = Hit.transform.gameObject.GetComponent<Car>();
                        if (CarScript != null)
                        {
                            // Each hit removes 35, so a car at 300 falls to -15 on the ninth hit
                            // and counts as wrecked.
                            CarScript.HealthCar -= 35;
                        }
                        // Health is checked after this shot's damage, so the shot that crosses 1
                        // scores immediately.
                        if (CarScript.HealthCar <= 1)
                        {
                            ScriptMianStop.ScoreCar += 1;
                            if(Scriptferinds_Player != null)
                            {
                                int Rand = Random.Range(0, 8);
                                if(Rand >= 0 && Rand <= 2)
                                {
                                    Scriptferinds_Player.namberSpeaks = 0;
                                }else if(Rand >= 3 && Rand <= 5)
                                {
                                    Scriptferinds_Player.namberSpeaks = 6;
                                }else if (Rand >= 6 && Rand <= 8)
                                {
                                    Scriptferinds_Player.namberSpeaks = 7;
                                }
                                Scriptferinds_Player.TimeToSpeakNow = 0.5f;
                                // The companion's text is kept up for 8, which goes into
                                // TimeToHideStringWoord.
                                Scriptferinds_Player.TimeToHideStringWoord = 8;
                                Scriptferinds_Player.TalkNow = true;
                            }
                            // The wreck is removed after 20 s, with or without a companion.
                            Destroy(CarScript.gameObject,20);
                            CarScript = null;
                        }
                    }
                    Debug.Log("Fire Gun");
                }
                Rigidbody bulletNull;
                bulletNull = Instantiate(FireGunM113.TheBulletNull, FireGunM113.PosBulletNull.position, FireGunM113.PosBulletNull.rotation);
                // The casing drifts out slowly at 1.9 units per second from PosBulletNull.
                bulletNull.velocity = FireGunM113.PosBulletNull.TransformDirection(Vector3.forward * 1.9f);
                // Resetting to zero drops any leftover time, so the interval is measured from the
                // last shot's frame.
                FireGunM113.UseTimeShoot = 0;

            }
            if (FireGunM113.Ammo <= 0)
            {
                FireGunM113.EffectFireGun.gameObject.SetActive(false);
            }
        }
    }
}
