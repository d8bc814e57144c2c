/*
 * Runs the first-person player: each frame it turns the head from the "Mouse X" and "Mouse Y"
 * input axes, refreshes the ammo labels and message panel, and eases the view between sitting and
 * standing heights. Three repeating timers started in Start handle the rest: crosshair feedback by
 * raycast, barrel cooling, and health, armor and death. UI-facing public methods fire, reload,
 * crouch, throw or launch grenades and take supplies, and all of them share state through WP,
 * DataThisWapean, HealthPlayer and Control_Player. Start must run first, because it loads armor,
 * level and purchase flags from PlayerPrefs and lets ShowWeaponRented fill DataThisWapean with the
 * weapon stats that FireGun reads. Kills and events are passed on by setting fields on
 * Script_FerindsPlayer and ScriptMianStop.
 */
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    /// <summary>
    /// Holds the on-screen message panel. AllMassinge is a code that MassingerPlayer turns into
    /// text each frame: 0 hides the panel, 1 shows the out-of-magazine text and 2 the
    /// no-bullets-at-all text.
    /// </summary>
    [System.Serializable]
    public class AllMassenger
    {
        //#######  To Al Massenger
        public GameObject MassingeToPlayer;
        public Text TextMassinger;
        public int AllMassinge;
        //#######  To Al Massenger
    }

    /// <summary>
    /// Look and posture state. VectorPlayer holds the head's target Euler angles, with pitch kept
    /// in the 289 to 385 band by RotateHead. SitOrSdantUp true selects the sitting height of 0.8
    /// and false the standing height of 1.2.
    /// </summary>
    [System.Serializable]
    public class PlayerControl
    {
        //#######  To Normlar Control
        public Transform Head;
        public Transform RotateSllowHead;
        public Transform ThisArrawMapPlayer;
        public float SppedRotate;
        public Vector3 VectorPlayer;
        //#######  To Normlar Control
        //#######  To Uplayer Or Sdant
        public GameObject[] SdantUpOrSitDown;
        public bool SitOrSdantUp;
        //#######  To Uplayer Or Sdant
    }

    /// <summary>
    /// Ammo, grenade, heat and crosshair state, plus the prefabs and UI used when firing. Several
    /// arrays are indexed by counts: All_UI_Bullet by Ammo (30 entries are needed after a reload),
    /// All_UI_AllAmmo by AllAmmo, UIGranada and UIGranadaGass by the grenade counts, and
    /// ImagesGranada by NamberShoot. EffectsEndGun is used at fixed indexes 0 to 3.
    /// </summary>
    [System.Serializable]
    public class Wapean_Player
    {
        //#######  To ((Image Ammo)) ~
        [Header("Image Ammo")]
        public RectTransform Point_Wapean;
        public float MovePointWapean;
        public GameObject[] All_UI_Bullet;
        public Text UIAmmo;
        /// <summary>
        /// Rounds in the magazine. FireGun takes one per shot and AnimationReload refills it to 30.
        /// </summary>
        public int Ammo ;
        //#######  To ((Image All Ammo)) ~
        [Header("Image All Ammo")]
        public bool BoolanReload;
        public GameObject[] All_UI_AllAmmo;
        public Text UI_AllAmmo;
        /// <summary>
        /// Spare magazines. Each reload spends one, and ButtonTaking tops the count up to 4.
        /// </summary>
        public int AllAmmo;
        public Button ButtonReload;
        //#######  To ((Wiapean)) ~
        [Header("FireGun")]
        public int NamberGun;
        public GameObject EffetFireGun;
        public GameObject AudioFireGun;
        public GameObject AudioReload;
        public GameObject[] EffectsEndGun;
        public Transform POSFireGun;
        public Rigidbody ObjNullRosasa;
        public Transform PosNullRosasa;
        public Transform POSTillBullet;
        public Rigidbody ObjTillRosasa;
        //#######  To ((Granada Hand)) ~
        [Header("Granada Hand")]
        public bool AllowHandGeranada;
        public int IntgerGranada;
        public GameObject[] UIGranada;
        public Rigidbody Granada;
        public Transform Pos_Granada;
        public GameObject UI_ImagesHandGranada;
        public GameObject UI_ImagesGassGranada;
        public GameObject ButtonGassGranada;
        public GameObject ButtonHandGranada;
        /// <summary>
        /// Toggle state for SwitchGranade: 0 means the next call selects hand grenades and 1 means
        /// it selects gas; any other value makes the switch do nothing.
        /// </summary>
        public int NamberTheSwitch;
        //#######  To ((Granada Gass)) ~
        [Header("Granada Gass")]
        public bool AllowGeranadaGass;
        public int IntgerGranadaGass;
        public GameObject[] UIGranadaGass;
        public Rigidbody Rid_GranadaGass;
        public Transform Pos_GranadaGass;
        //#######  To Weapon With You
        [Header("Weapon With You")] public int[] AllBuy;
        /// <summary>
        /// Weapon models are matched by index to AllBuy and ImageWeapon. AllBuy holds a 0/1 bought
        /// flag for each of five slots, and save and load address those slots by fixed index.
        /// </summary>
        public GameObject[] AllWeapon;
        public Sprite[] ImageWeapon;
        public GameObject[] AllAudioClipFireGun;
        public Rigidbody ObjForShootGranada;
        public GameObject ObjAllGranada;
        public Transform PosShootGranada;
        public GameObject ButtonShootGranada;
        public Image[] ImagesGranada;
        public Sprite SpriteGranadaNull;
        //#######  To Hot Wearpon
        [Header("Hot Weapon")]
        public bool AllowHotWearpon;
        public Image ImageBarHot;
        /// <summary>
        /// Barrel heat in percent. FireGun adds HotThisWeapon per shot while heat is at most 100,
        /// Fun_AllowHotWearpon removes 2 every 0.1 s, and 101 or more counts as overheated.
        /// </summary>
        public float PerisentForBarHot , UseTimeBarHot = 5;
        public Button ButtonFireGun;
        public ParticleSystem SmokeLit;
        //#######  To Effect Weapon
        [Header("UI Effect Weapon")]
        public Color[] TowColorRedOrWhite;
        /// <summary>
        /// Crosshair image recoloured from TowColorRedOrWhite: index 0 when the ray finds nothing
        /// special, 1 on a city enemy or car, and 2 on Ferind_Player or an ammo box, so three
        /// colours are needed.
        /// </summary>
        public Image PointWeapon;
        public Text PresentHealthEnemy;
        public GameObject ObjButton_taking;
        public AudioSource AudioGived;
        //#######  To Granada M4A1
        [Header("Granada M1A1")]
        public int NamberShoot = 6;
    }

    /// <summary>
    /// Stats of the active weapon. ShowWeaponRented overwrites them for each bought slot and
    /// FireGun reads them on every shot.
    /// </summary>
    [System.Serializable]
    public class DataWApean
    {
        public Image ImageWeapon;
        public Text NameWeapon;
        //#######  To Camera Shake Gun
        [Header("UsingFireGun")]
        public float UsingTimeShoot;
        /// <summary>
        /// Seconds between shots. UsingTimeShoot gathers Time.deltaTime on each FireGun call until
        /// it reaches this value.
        /// </summary>
        public float TimeShoot;
        /// <summary>
        /// Heat percent added per shot. For example, at 15 (the AK-47 at level 5 or more), seven
        /// shots reach 105 if cooling is left out, which is past the 101 overheat mark.
        /// </summary>
        public float HotThisWeapon = 3;
        public float DamgeHealthEnemy;
        //#######  To Camera Shake
        [Header("Shake")]
        public Vector3 ShakePosition;
        public float ShakeTimer;
        public float ShakeAmuend;
    }

    /// <summary>
    /// Health, armor and screen-overlay state. ThisHealthPlayer reads and writes these fields every
    /// 0.15 s and draws the bars from them.
    /// </summary>
    [System.Serializable]
    public class DataHelthPlayer
    {
        //#######  To Preint Helth
        [Header("Health")]
        public float PresintHealth = 100;
        public Text UIPHealth;
        public Image fillAmountHealth;
        public Rigidbody PlayerDit;
        public float TimeForPlusHealth;
        //#######  To Armor Player ~
        [Header("Armor")]
        public float PresintArmor;
        /// <summary>
        /// Armor grade used in two places. Start uses it as the index into AllColorDurability for
        /// the armor bar colour, and ThisHealthPlayer uses it to pick the loss per hit: 0 loses 15,
        /// 1 loses 7.5 and 2 loses 3.75.
        /// </summary>
        public int NamberDurability;
        public Color[] AllColorDurability;
        /// <summary>
        /// One-shot flag set elsewhere to request one armor hit. ThisHealthPlayer applies the hit,
        /// saves and clears the flag.
        /// </summary>
        public bool AllowDamgeArmor;
        public Text UIPArmor;
        public Image fillAmountArmor;
        //#######  To Preint Health In Screen
        [Header("Preint Health In Screen")]
        public float FHealthInScreen;
        public Image HealthInScreen;
        /// <summary>
        /// One-shot flag that makes ThisHealthPlayer show the overlay at alpha 0.5 and jolt the
        /// view once. FHealthInScreen then fades by Time.deltaTime times 0.4 per call.
        /// </summary>
        public bool AllowPerintInScreen;
        //#######  To Preint Health Enemy In Screen
        [Header("Preint Health Enemy In Screen")]
        public bool AllowShoowBooldEnemy;
        public GameObject ObjHealthBarEnemy;
        public Image FillBooldEnemy;
    }

    //#######  To Var ((MainScript))
    public MainStop ScriptMianStop;
    /// <summary>
    /// Can be null. Every use in this class is preceded by a null check, either at the use itself
    /// or, for SpeakeYouDontHaveAmmos, before ReloadGun schedules it.
    /// </summary>
    public Ferinds_Player Script_FerindsPlayer;
    /// <summary>
    /// Roll made by FireGun on a kill. Random.Range with ints excludes the top value, so results
    /// are 0 to 5, and 0 to 3 (four chances in six) make Script_FerindsPlayer speak.
    /// </summary>
    public int GoodOPlayer;
    /// <summary>
    /// Level loaded from PlayerPrefs. Here it only changes the AK-47's heat per shot in
    /// ShowWeaponRented.
    /// </summary>
    public int YouLeveLNow;

    //#######  To Massenger In Player
    public AllMassenger VirabileAllMassenger;

    //#######  To Normlar Script
    public PlayerControl Control_Player;
    public Wapean_Player WP;


    //#######  To Script ((Enemy))
    Enemy EnemyScript;

    //#######  To ((Enemy_City))
    Enemy_City Enemy_City_Script;

    //#######  To Varaible
    RaycastHit Hit;

    //#######  To Dt Wapean For Shoot
    [Header("Data Wapean For Player")] public DataWApean DataThisWapean;

    //#######  To Say Ferinds You Don't Hav Amm
    int SayYouDontHaveAmmos;

    //#######  To Helth Player
    public DataHelthPlayer HealthPlayer;

    //#######  To Var Alow Drop5
    public bool AllowDitPlayer = true;

    //  controll_play Player
    public Animator AnimPlayer;
    /// <summary>
    /// Order matters here: saved data must load before the armor colour and the weapon slots are
    /// set, and every model is hidden before ShowWeaponRented turns on the bought ones. The three
    /// repeating timers run at 0.15 s, 0.1 s and 0.15 s.
    /// </summary>
    void Start()
    {
        // The start angle comes from the head. eulerAngles reads pitch in 0 to 360, so a head
        // looking down (0 to 180) is moved past 360 into the 289 to 385 band that RotateHead keeps.
        Control_Player. VectorPlayer = Control_Player.Head.eulerAngles;
        if (Control_Player.VectorPlayer.x < 180)
        {
            Control_Player.VectorPlayer.x += 360;
        }

        //#######  To Add Nomber UI - Ammo

        WP.ButtonReload.interactable = false;

        // Must come before the armor colour and ShowWeaponRented, which read the loaded durability
        // and purchase flags.
        GetSavedDataThisScripts();

        Control_Player.SppedRotate = 23;

        // The loaded NamberDurability must be a valid index into AllColorDurability; PlayerPrefs
        // returns 0 for a key that was never stored.
        HealthPlayer.fillAmountArmor.color = HealthPlayer.AllColorDurability[HealthPlayer.NamberDurability];

        //#######  To Active Buner To Pin
        for (int IxUI = 0; IxUI <= WP.Ammo - 1; IxUI++)
        {
            // Lights the first Ammo bullet icons; with Ammo at 30 that is indexes 0 to 29.
            WP.All_UI_Bullet[IxUI].SetActive(true);
        }

        //#######  To Active All Amo

        for (int IxUI = 0; IxUI <= WP.AllAmmo - 1; IxUI++)
        {
            WP.All_UI_AllAmmo[IxUI].SetActive(true);
        }

        //#######  To Active Granada Hand
        for (int ixUI = 0; ixUI <= WP.UIGranada.Length - 1; ixUI++)
        {
            WP.UIGranada[ixUI].SetActive(true);
        }

        //#######  To In Active All Giapon
        for (int IxUIAWep = 0; IxUIAWep <= WP.AllWeapon.Length - 1; IxUIAWep++)
        {
            WP.AllWeapon[IxUIAWep].SetActive(false);
        }

        // Runs after every model has been hidden, so only the bought slots become visible.
        ShowWeaponRented();

        // Crosshair feedback is polled by raycast every 0.15 s rather than every frame.
        InvokeRepeating("EffectPintWearpon", 0f, 0.15f);

        // Cooling runs every 0.1 s and takes 2 points per call, so a bar at 100 drains in about 5
        // s.
        InvokeRepeating("Fun_AllowHotWearpon" , 0 , 0.1f);

        // Inside a repeating call, Time.deltaTime is the current frame time, not 0.15, so health
        // regeneration speed depends on frame rate.
        InvokeRepeating("ThisHealthPlayer", 0, 0.15f);
    }

    //#######  To Saved Data In PlayerPrf
    void SaveDataThisScripts()
    {
        // GetSavedDataThisScripts reads durability, but this method does not write it; only armor
        // and the five purchase flags are stored.
        PlayerPrefs.SetFloat("PrisentArmor", HealthPlayer.PresintArmor);

        PlayerPrefs.SetInt("ThisAllBuy1", WP.AllBuy[0]);
        PlayerPrefs.SetInt("ThisAllBuy2", WP.AllBuy[1]);
        PlayerPrefs.SetInt("ThisAllBuy3", WP.AllBuy[2]);
        PlayerPrefs.SetInt("ThisAllBuy4", WP.AllBuy[3]);
        PlayerPrefs.SetInt("ThisAllBuy5", WP.AllBuy[4]);
    }
    void GetSavedDataThisScripts()
    {
        // PlayerPrefs returns 0 for keys never stored, so a first run starts with durability 0,
        // armor 0, level 0 and no slot bought.
        HealthPlayer.NamberDurability =  PlayerPrefs.GetInt("NamberDurability");
        HealthPlayer.PresintArmor = PlayerPrefs.GetFloat("PrisentArmor");
        YouLeveLNow = PlayerPrefs.GetInt("YouLevelNow");

        WP.AllBuy[0] = PlayerPrefs.GetInt("ThisAllBuy1");
        WP.AllBuy[1] = PlayerPrefs.GetInt("ThisAllBuy2");
        WP.AllBuy[2] = PlayerPrefs.GetInt("ThisAllBuy3");
        WP.AllBuy[3] = PlayerPrefs.GetInt("ThisAllBuy4");
        WP.AllBuy[4] = PlayerPrefs.GetInt("ThisAllBuy5");
    }

    //#######  To Show Weapon To Player
    void ShowWeaponRented()
    {
        //#######  To AK-47
        if (WP.AllBuy[0] == 1)
        {
            //#######  To Show Weapon
            WP.AllWeapon[0].SetActive(true);
            // Slots are checked in order 0 to 4, and each bought slot overwrites the shared
            // DataThisWapean. With several flags at 1, all their models show, but the stats, name,
            // sound and image of the last bought slot win.
            DataThisWapean.ImageWeapon.sprite = WP.ImageWeapon[0];

            // To Sound And Prop
            WP.AudioFireGun = WP.AllAudioClipFireGun[1];
            DataThisWapean.NameWeapon.text = "AK-47";
            DataThisWapean.TimeShoot = 0.12f;
            DataThisWapean.ShakeAmuend = 2.5f;
            // Level 0 to 4 gives 7.5 heat per shot and 5 or more gives 15; a negative level leaves
            // the previous HotThisWeapon value unchanged.
            if (YouLeveLNow >= 0 && YouLeveLNow <= 4)
            {
                DataThisWapean.HotThisWeapon = 7.5f;
            }
            else if(YouLeveLNow >= 5)
            {
                DataThisWapean.HotThisWeapon = 15f;
            }
            DataThisWapean.DamgeHealthEnemy = 20;

            // To Unpin Granada M41
            WP.ObjAllGranada.SetActive(false);
            // Every slot except M4A1 hides the launcher and its button. M4A1 is checked last, so
            // when it is bought its showing of them stands.
            WP.ButtonShootGranada.SetActive(false);
        }
        else if (WP.AllBuy[0] == 0)
        {

        }
        //#######  To MP5k
        if (WP.AllBuy[1] == 1)
        {


            //#######  To Show Weapon
            WP.AllWeapon[1].SetActive(true);
            DataThisWapean.ImageWeapon.sprite = WP.ImageWeapon[1];

            // To Sound And Prop
            WP.AudioFireGun = WP.AllAudioClipFireGun[2];
            DataThisWapean.TimeShoot = 0.15f;
            DataThisWapean.ShakeAmuend = 2f;
            DataThisWapean.HotThisWeapon = 13f;
            DataThisWapean.DamgeHealthEnemy = 15;
            DataThisWapean.NameWeapon.text = "MP5k";

            // To Unpin Granada M41
            WP.ObjAllGranada.SetActive(false);
            WP.ButtonShootGranada.SetActive(false);
        }
        else if (WP.AllBuy[1] == 0)
        {

        }
        //#######  To L85A2
        if (WP.AllBuy[2] == 1)
        {


            //#######  To Show Weapon
            WP.AllWeapon[2].SetActive(true);
            DataThisWapean.ImageWeapon.sprite = WP.ImageWeapon[2];

            //## To Sound And Prop
            WP.AudioFireGun = WP.AllAudioClipFireGun[3];
            DataThisWapean.TimeShoot = 0.1f;
            DataThisWapean.ShakeAmuend = 2;
            DataThisWapean.HotThisWeapon = 12f;
            DataThisWapean.DamgeHealthEnemy = 20;
            DataThisWapean.NameWeapon.text = "L85A2";

            // To Unpin Granada M41
            WP.ObjAllGranada.SetActive(false);
            WP.ButtonShootGranada.SetActive(false);
        }
        else if (WP.AllBuy[2] == 0)
        {

        }
        //#######  To CZ805
        if (WP.AllBuy[3] == 1)
        {

            //#######  To Show Weapon
            WP.AllWeapon[3].SetActive(true);
            DataThisWapean.ImageWeapon.sprite = WP.ImageWeapon[3];

            //## To Sound And Prop
            WP.AudioFireGun = WP.AllAudioClipFireGun[4];
            DataThisWapean.TimeShoot = 0.15f;
            DataThisWapean.ShakeAmuend = 1.3f;
            DataThisWapean.HotThisWeapon = 10f;
            DataThisWapean.DamgeHealthEnemy = 28;
            DataThisWapean.NameWeapon.text = "CZ805";

            // To Unpin Granada M41
            WP.ObjAllGranada.SetActive(false);
            WP.ButtonShootGranada.SetActive(false);
        }
        else if (WP.AllBuy[3] == 0)
        {

        }
        //#######  To  M4A1
        if (WP.AllBuy[4] == 1)
        {

           
            //#######  To Show Weapon
            WP.AllWeapon[4].SetActive(true);
            // Fire sound indexes are shifted: slot 0 uses clip 1, slots 1 to 3 use clips 2 to 4,
            // and M4A1 uses clip 0.
            DataThisWapean.ImageWeapon.sprite = WP.ImageWeapon[4];

            //## To Sound And Prop
            WP.AudioFireGun = WP.AllAudioClipFireGun[0];
            DataThisWapean.TimeShoot = 0.1f;
            DataThisWapean.ShakeAmuend = 1;
            DataThisWapean.HotThisWeapon = 7f;
            DataThisWapean.DamgeHealthEnemy = 35;
            DataThisWapean.NameWeapon.text = "M4A1";

            // To Show Granada M41
            WP.ObjAllGranada.SetActive(true);
            // Only this slot enables the launcher that ShootGranadaM4A1 fires.
            WP.ButtonShootGranada.SetActive(true);
        }
        else if (WP.AllBuy[4] == 0)
        {

        }
        //#######  To Reset Weapon
        Invoke("ResetWeapon" , 0.2f);
    }

    //#######  To Reset The Wpean Was Deleted IN Shop
    void ResetWeapon()
    {
        // Runs 0.2 s after ShowWeaponRented. It overwrites the flags with AK-47 only and saves
        // them, so the next load reads 1,0,0,0,0 unless other flags are stored in between. The
        // weapon already set up for this session stays as it is.
        WP.AllBuy[0] = 1;
        WP.AllBuy[1] = 0;
        WP.AllBuy[2] = 0;
        WP.AllBuy[3] = 0;
        WP.AllBuy[4] = 0;
        SaveDataThisScripts();

        StopCoroutine("ResetWeapon");
    }


    void GoToOneHanderedHealth()
    {
        HealthPlayer.PresintHealth++;
    }

    /// <summary>
    /// Firing is not driven from here; FireGun advances its shot timer only when something calls
    /// it.
    /// </summary>
    void Update()
    {
        //#######  To Rotate Head
        RotateHead();

        //#######  To UI Ammo
        WP.UIAmmo.text = WP.Ammo + "x";

        //#######  To UI ALL---- Ammo
        WP.UI_AllAmmo.text = WP.AllAmmo + "x";


        // The "No Ammo" message is forced every frame while the magazine is empty and a spare is
        // left; with none, FireGun's "You Need Bullets" stays. AnimationReload sets the code back
        // to 0 after a refill.
        if(WP.Ammo == 0 && WP.AllAmmo >= 1)
        {
            VirabileAllMassenger.AllMassinge = 1;
        }

        // Runs after the code may have been forced to 1, so the panel matches this frame's state.
        MassingerPlayer();
        //#######  To Sdant Up And Sit Down
        if (Control_Player.SitOrSdantUp)
        {
            // A Lerp factor of 0.5 each frame halves the gap to the target height. Going from 1.2
            // to 0.8, the heights run 1.0, 0.9, 0.85 and so on, so the speed depends on frame
            // rate. X and Z are kept, so only the height moves.
            Vector3 SitPosition = new Vector3(Control_Player.RotateSllowHead.position.x , 0.8f , Control_Player.RotateSllowHead.position.z);

            Control_Player.RotateSllowHead.position = Vector3.Lerp(Control_Player.RotateSllowHead.position , SitPosition , 0.5f);

            Control_Player.SdantUpOrSitDown[0].SetActive(true);
            Control_Player.SdantUpOrSitDown[1].SetActive(false);
        }
        else
        {
            // Standing eases toward 1.2 in the same halving steps.
            Vector3 StandPosition = new Vector3(Control_Player.RotateSllowHead.position.x, 1.2f, Control_Player.RotateSllowHead.position.z);
            Control_Player.RotateSllowHead.position = Vector3.Lerp(Control_Player.RotateSllowHead.position, StandPosition, 0.5f);
            Control_Player.SdantUpOrSitDown[0].SetActive(false);
            Control_Player.SdantUpOrSitDown[1].SetActive(true);
        }

    }
    void MassingerPlayer()
    {
        // Codes other than 0, 1 and 2 leave the panel as it was.
        switch (VirabileAllMassenger.AllMassinge)
        {
            case 0:
                VirabileAllMassenger.MassingeToPlayer.SetActive(false);
                VirabileAllMassenger.TextMassinger.text = string.Empty;
                break;
            case 1:

                VirabileAllMassenger.MassingeToPlayer.SetActive(true);
                VirabileAllMassenger.TextMassinger.text = "No Ammo..!";
                break;
             case 2:
                VirabileAllMassenger.MassingeToPlayer.SetActive(true);
                VirabileAllMassenger.TextMassinger.text = "You Need Bullets";
                break;
        }
    }
    //#######  To Disbel Bar Helth In Screen
    void FalseBooldEnemy()
    {
     
        // Clears the flag that ThisHealthPlayer uses to show the enemy health bar, restores the
        // idle crosshair colour and hides the take button.
        HealthPlayer.AllowShoowBooldEnemy = false;

        WP.PointWeapon.color = WP.TowColorRedOrWhite[0];
        WP.ObjButton_taking.SetActive(false);
        WP.PresentHealthEnemy.text = string.Empty;
    }
    //#######  To Allow Gun For Hot
    void Fun_AllowHotWearpon()
    {
        // Cools 2 points per call while heat is at least 1; the call that finds it below 1 sets it
        // to 0 and shows the fire button again. For example, from 99 it goes 97, 95 and so on down
        // to 1, then -1, then 0 with the button back: about 51 calls, or 5.1 s.
        WP.AllowHotWearpon = true;
        if (WP.AllowHotWearpon)
        {
            if (WP.PerisentForBarHot >= 1)
            {
                WP.PerisentForBarHot -= 2;
                WP.ImageBarHot.fillAmount = WP.PerisentForBarHot / 100;
            }
            else
            {
                WP.PerisentForBarHot = 0;
                WP.ButtonFireGun.gameObject.SetActive(true);
                WP.AllowHotWearpon = false;
            }

        }

        //#######  To Preint Barr Hot
        if (WP.PerisentForBarHot >= 101)
        {
            // Checked after cooling, so heat must still be 101 or more once the 2 points are gone.
            // While it stays there, smoke plays on each call and the fire button stays hidden.
            WP.AllowHotWearpon = true;
            WP.SmokeLit.Play();
            WP.ButtonFireGun.gameObject.SetActive(false);

            // LoopSayDontPressTheTriggerAtLength counts how many more times this warning may be
            // queued. Each overheated call spends one, so a long overheat can use several in a
            // row.
            if (Script_FerindsPlayer != null && Script_FerindsPlayer.LoopSayDontPressTheTriggerAtLength >= 1)
            {
                Script_FerindsPlayer.TimeToSpeakNow = 0.3f;
                Script_FerindsPlayer.namberSpeaks = 4;
                Script_FerindsPlayer.TalkNow = true;
                Script_FerindsPlayer.LoopSayDontPressTheTriggerAtLength--;
            }
        }
    }
    
    //#######  To Rotate Head Player
    void RotateHead()
    {
        //#######  To Head
        Control_Player.Head.eulerAngles = Control_Player.VectorPlayer;


        // The angles from the previous frame are applied first, so Head shows last frame's
        // VectorPlayer. Input is scaled by SppedRotate (set to 23 in Start) and by frame time, and
        // yaw is never wrapped, so it can grow past 360.
        Control_Player.VectorPlayer.y += CrossPlatformInputManager.GetAxisRaw("Mouse X") * Control_Player.SppedRotate * Time.deltaTime;
        Control_Player.VectorPlayer.x -= CrossPlatformInputManager.GetAxisRaw("Mouse Y") * Control_Player.SppedRotate * Time.deltaTime;
        // The band 289 to 385 is -71 to +25 degrees around 360. In Unity, positive pitch tilts
        // down, so the view can look up 71 degrees and down 25.
        Control_Player.VectorPlayer.x = Mathf.Clamp(Control_Player.VectorPlayer.x, 289, 385);
  

        // The map arrow takes only yaw, so it stays flat. RotateSllowHead then follows Head by
        // lerping 3.7 times frame time, and this lagging transform is the one that aims the shot
        // ray and takes the recoil.
        Control_Player.ThisArrawMapPlayer.eulerAngles = new Vector3(0, Control_Player.VectorPlayer.y, 0);

        //#######  To Slloap Head
        Control_Player.RotateSllowHead.rotation = Quaternion.Lerp(Control_Player.RotateSllowHead.rotation, Control_Player.Head.rotation, 3.7f * Time.deltaTime);


        // Keeps armor from staying negative after ThisHealthPlayer takes a hit larger than what is
        // left; for example, 10 minus 15 becomes 0 on the next frame.
        if (HealthPlayer.PresintArmor <= 0)
        {
            HealthPlayer.PresintArmor = 0;
        }
    }

    //#######  To Player Sdant Up Or Sit
    public void SdantUpOrSit(bool Boolean_sdantOrSit)
    {
        // True sits and false stands; Update applies the height and swaps the two posture objects.
        Control_Player.SitOrSdantUp = Boolean_sdantOrSit;
    }

    //#######  To Taking Ammo And Geranad
    public void ButtonTaking()
    {

        // The sound plays on every call, even when nothing changes. Each stock is topped up to 4
        // only if it is 3 or less.
        WP.AudioGived.Play();
        if (WP.AllAmmo <= 3)
        {

            Debug.Log("Taking");
            WP.AllAmmo = 4;

            //#######  To Active All Amo

            for (int i = 0; i <= WP.AllAmmo - 1; i++)
            {
                WP.All_UI_AllAmmo[i].SetActive(true);
            }
        }
        // The count becomes 4, but every UIGranada icon is switched on, however many the array
        // holds. ShootGranada hides the icon at the new count after each throw.
        if(WP.IntgerGranada <= 3)
        {
            WP.IntgerGranada = 4;

            //#######  To Active Granada Hand
            for (int ixUI = 0; ixUI <= WP.UIGranada.Length - 1; ixUI++)
            {
                WP.UIGranada[ixUI].SetActive(true);
            }
        }
        if (WP.IntgerGranadaGass <= 3)
        {
            WP.IntgerGranadaGass = 4;

            //#######  To Active Granada Gass
            for (int ixUI = 0; ixUI <= WP.UIGranadaGass.Length - 1; ixUI++)
            {
                WP.UIGranadaGass[ixUI].SetActive(true);
            }
        }
    }

    //#######  To click Fire The Gun
    public void FireGun()
    {
        // Nothing happens during a reload. Each call adds one frame's time to UsingTimeShoot and
        // fires once it reaches TimeShoot; for example, the AK-47 at 0.12 s and 60 fps fires on
        // about every eighth call.
        if (WP.BoolanReload == false)
        {
         

                if (WP.Ammo >= 1)
                {
                    //#######  Canto To click Wpean
                    DataThisWapean.UsingTimeShoot += Time.deltaTime * 1;

                    //#######  To Gun
                    if(DataThisWapean.UsingTimeShoot >= DataThisWapean.TimeShoot)
                    {
                        // The count drops first, so the icon hidden later is All_UI_Bullet at the
                        // new count: 30 becomes 29 and icon 29 goes dark.
                        WP.Ammo-- ;

                        //#######  To Hot Gun
                        if (WP.PerisentForBarHot <= 100)
                        {
                            // Heat is added only while it is at most 100, so it can end above 100
                            // by up to one shot's worth; after that, each further shot hides the
                            // fire button.
                            WP.PerisentForBarHot += DataThisWapean.HotThisWeapon;
                            WP.ImageBarHot.fillAmount = WP.PerisentForBarHot / 100;
                        }
                        else
                        {
                            WP.ButtonFireGun.gameObject.SetActive(false);
                        }

                        //#######  To Create Gun When Shoot
                        Instantiate(WP.EffetFireGun, WP.POSFireGun.position, WP.POSFireGun.rotation);

                        //#######  To Tadaer Gun
                        Instantiate(WP.AudioFireGun, WP.POSFireGun.position, Quaternion.identity);

                        //#######  To Create Rosasa 
                        Rigidbody ObjNullRosasa = Instantiate(WP.ObjNullRosasa, WP.PosNullRosasa.position, WP.PosNullRosasa.rotation);
                        // The casing gets speed 1 and the bullet prefab speed 30, each along its
                        // spawn point's forward direction; damage comes only from the raycast
                        // below.
                        ObjNullRosasa.velocity = WP.PosNullRosasa.TransformDirection(Vector3.forward * 1);

                        //#######  To Create Bullet
                        Rigidbody ObjBullet = Instantiate(WP.ObjTillRosasa, WP.POSTillBullet.position, Quaternion.identity);
                        ObjBullet.velocity = WP.POSTillBullet.TransformDirection(Vector3.forward * 30);

                        //#######  To Shoot With ENe,y
                        if (Physics.Raycast(WP.POSFireGun.position, Control_Player.RotateSllowHead.forward, out Hit))
                        {
                            //#######  To Shoot In Terrain
                            if (Hit.transform.gameObject.tag == "Terrain")
                            {
                                // The ray starts at the muzzle but follows RotateSllowHead's
                                // forward direction. Tags are tested one after another, so the
                                // effects depend only on the hit object's tag.
                                Instantiate(WP.EffectsEndGun[0], Hit.point, Quaternion.LookRotation(Hit.normal));
                            }

                            //#######  Ty Shoot In WAll Door
                            if (Hit.transform.gameObject.tag == "Block1")
                            {
                                Instantiate(WP.EffectsEndGun[0], Hit.point, Quaternion.LookRotation(Hit.normal));
                                // EffectsEndGun index 2 is spawned for walls, iron, ammo boxes,
                                // scenery and cars, and is removed after 5 s.
                                GameObject NullOfGun = Instantiate(WP.EffectsEndGun[(2)], Hit.point, Quaternion.LookRotation(Hit.normal));
                                Destroy(NullOfGun, 5);
                            }

                            //#######  To Paint In The Miror
                            if (Hit.transform.gameObject.layer == 12 && Script_FerindsPlayer != null)
                            {
                                Debug.Log("ﻦﻴﻓ ﺏﺮﻀﺘﺑ ﺖﻧﺍ ﺢﻤﻟﺍ ... ﺔﺨﺳﻮﻟﺍ ﺓﺮﻤﻟﺍ ﻦﺑﺍ ﺎﻳ");
                                Script_FerindsPlayer.namberSpeaks = 3;
                                Script_FerindsPlayer.TimeToSpeakNow = 0.5f;
                                Script_FerindsPlayer.TalkNow = true;
                            }

                            //#######  Ty Shoot In Enemy
                            if (Hit.transform.gameObject.tag == "Enemy_City")
                            {
                                // The enemy hit effect is turned to face the lagging head and
                                // removed after 2 s.
                                GameObject EnemyOfGun = Instantiate(WP.EffectsEndGun[(3)], Hit.point, Quaternion.identity);
                                EnemyOfGun.transform.LookAt(Control_Player.RotateSllowHead);
                                Destroy(EnemyOfGun, 2);

                                // Any object tagged Enemy_City needs an Enemy_City component here.
                                Enemy_City_Script = Hit.transform.gameObject.GetComponent<Enemy_City>();

                                // Damage is the current weapon's DamgeHealthEnemy; for example, an
                                // M4A1 at 35 takes 100 health to -5 in three hits, and the kill
                                // branch runs on the third.
                                Enemy_City_Script.ThisIsVhealthEnemy.Health -= DataThisWapean.DamgeHealthEnemy;
                                if (Enemy_City_Script.ThisIsVhealthEnemy.Health <= 0)
                                {
                                // Kill ENemy !

                                GoodOPlayer = Random.Range(0,6);
                                if (Script_FerindsPlayer != null && GoodOPlayer >= 0 && GoodOPlayer <= 3)
                                {
                                    Script_FerindsPlayer.namberSpeaks = 0;
                                    Script_FerindsPlayer.TimeToSpeakNow = 1;
                                    Script_FerindsPlayer.TimeToHideStringWoord = 8;
                                    Script_FerindsPlayer.TalkNow = true;
                                }
                                          

                                    // IKilledEnemy is set on every hit that leaves the enemy at 0
                                    // or below.
                                    ScriptMianStop.IKilledEnemy = true;
                                    Enemy_City_Script = null;
                                }


                            }
                            //#######  To Shoot In Iron
                            if (Hit.transform.gameObject.tag == "Iroan")
                            {

                                // Iron and car hits add effect index 1 next to index 2; only index
                                // 2 is given a timed Destroy.
                                GameObject NullOfGun = Instantiate(WP.EffectsEndGun[(2)], Hit.point, Quaternion.LookRotation(Hit.normal));
                                GameObject EnemyOfGun = Instantiate(WP.EffectsEndGun[(1)], Hit.point, Quaternion.LookRotation(Hit.normal));
                                Destroy(NullOfGun, 5);

                            }

                            //#######  To Shoot In Saage
                            if (Hit.transform.gameObject.tag == "Saage" || Hit.transform.gameObject.tag == "BoxAmmo")
                            {

                                GameObject NullOfGun = Instantiate(WP.EffectsEndGun[(2)], Hit.point, Quaternion.LookRotation(Hit.normal));
                                Destroy(NullOfGun, 5);

                            }

                            //#######  To Shoot In car
                            if (Hit.transform.gameObject.tag == "Car" || Hit.transform.gameObject.tag == "Un_Car")
                            {

                                GameObject NullOfGun = Instantiate(WP.EffectsEndGun[(2)], Hit.point, Quaternion.LookRotation(Hit.normal));
                                GameObject EnemyOfGun = Instantiate(WP.EffectsEndGun[(1)], Hit.point, Quaternion.LookRotation(Hit.normal));
                                Destroy(NullOfGun, 5);

                                // Cars take the same damage as enemies, and the speech is queued
                                // on every hit that finds HealthCar at 0 or below.
                                Car CarScript = Hit.transform.gameObject.GetComponent<Car>();

                                if (CarScript != null)
                                {
                                    CarScript.HealthCar -= DataThisWapean.DamgeHealthEnemy;
                                }

                                if(CarScript != null && CarScript.HealthCar <= 0 && Script_FerindsPlayer != null)
                                {
                                    Script_FerindsPlayer.namberSpeaks = 0;
                                    Script_FerindsPlayer.TimeToSpeakNow = 1;
                                    Script_FerindsPlayer.TimeToHideStringWoord = 8;
                                    Script_FerindsPlayer.TalkNow = true;
                                }

                            }

                        }

                        //#######  To Shake Gun
                        DataThisWapean.ShakePosition = Random.insideUnitCircle * DataThisWapean.ShakeAmuend;
                        // Recoil adds a random offset, inside a circle of radius ShakeAmuend
                        // degrees, to the lagging head's pitch and yaw, and the lerp in RotateHead
                        // then pulls it back toward Head. For example, the M4A1 at 1 moves at most
                        // 1 degree per shot.
                        Control_Player.RotateSllowHead.eulerAngles = new Vector3
                            (Control_Player.RotateSllowHead.eulerAngles.x + DataThisWapean.ShakePosition.x,
                            Control_Player.RotateSllowHead.eulerAngles.y + DataThisWapean.ShakePosition.y, Control_Player.RotateSllowHead.eulerAngles.z);
                        DataThisWapean.ShakeTimer -= Time.deltaTime * 0.5f;
                        //#######  To Controll UI Cantlick
                        WP.All_UI_Bullet[WP.Ammo].SetActive(false);


                        //#######  To Stop Wepon And UsingTimeShoot
                        DataThisWapean.UsingTimeShoot = 0;
                    }
             
                }

            // These checks run on every call made outside a reload, even when no shot fired.
            if(WP.Ammo == 0)
            {
                // zero ammo
                WP.ButtonReload.interactable = true;
            }
            // With both the magazine and the spares empty, code 2 stays set, because Update forces
            // 1 only while a spare remains.
            if (WP.Ammo == 0 && WP.AllAmmo == 0)
            {
                VirabileAllMassenger.AllMassinge = 2;
            }

               
            
        }

    }

    //#######  To Effect Weapon For Geld End or Wall What Player Shoot
    void EffectPintWearpon()
    {
        // Polls from the lagging head every 0.15 s and writes the same Hit field that FireGun
        // uses.
        if (Physics.Raycast(Control_Player.RotateSllowHead.position, Control_Player.RotateSllowHead.forward, out Hit))
        {

            if (Hit.transform.gameObject.tag == "Enemy_City")
            {
                Enemy_City_Script = Hit.transform.gameObject.GetComponent<Enemy_City>();

                //#######  To Create Ui

                HealthPlayer.AllowShoowBooldEnemy = true;
                WP.PointWeapon.color = WP.TowColorRedOrWhite[1];
                WP.PresentHealthEnemy.color = WP.TowColorRedOrWhite[1];
                // Shows the raw health with a percent sign and fills the enemy bar with health
                // over 100, so 100 health is a full bar.
                WP.PresentHealthEnemy.text = Enemy_City_Script.ThisIsVhealthEnemy.Health + " %";
                //#######  To Blood Player Enem
                HealthPlayer.FillBooldEnemy.fillAmount = Enemy_City_Script.ThisIsVhealthEnemy.Health / 100;
            }
            else if(Hit.transform.gameObject.tag == "Car" || Hit.transform.gameObject.tag == "Un_Car")
            {
                // Cars only recolour the crosshair; the text and take button keep whatever the
                // previous poll left.
                WP.PointWeapon.color = WP.TowColorRedOrWhite[1];
            }
            else if(Hit.transform.gameObject.tag == "Ferind_Player")
            {
                WP.PointWeapon.color = WP.TowColorRedOrWhite[2];
                WP.PresentHealthEnemy.color = WP.TowColorRedOrWhite[2];
                WP.PresentHealthEnemy.text = "Baiyommy";
            }
            else if(Hit.transform.gameObject.tag == "BoxAmmo")
            {
                Debug.Log("This Is Box Ammo");
                // The take button appears if any of the three stocks is 3 or less, which matches
                // the top-up rule in ButtonTaking. Only FalseBooldEnemy hides it again, and that
                // runs for unmatched tags or when nothing is hit.
                if(WP.AllAmmo <= 3 || WP.IntgerGranada <= 3 || WP.IntgerGranadaGass <= 3 )
                {
                    WP.PresentHealthEnemy.text = "Ammo And Hand grenade";
                    WP.ObjButton_taking.SetActive(true);
                    WP.PointWeapon.color = WP.TowColorRedOrWhite[2];
                    WP.PresentHealthEnemy.color = WP.TowColorRedOrWhite[2];
                }
                else
                {
                    WP.PresentHealthEnemy.text = " You Don't Need it Right Now";
                    WP.PresentHealthEnemy.color = WP.TowColorRedOrWhite[2];
                }
            }

            else
            {
                FalseBooldEnemy();
                if (EnemyScript != null)
                {
                    EnemyScript = null;
                }
            }
            if (Hit.transform.gameObject.tag == null)
            {
                FalseBooldEnemy();
                if (EnemyScript != null)
                {
                    EnemyScript = null;
                }
            }
        }
        else
        {
            // Hitting nothing at all also clears the feedback.
            FalseBooldEnemy();
        }
    }

    //#######  To Click Reload The Gun
    public void ReloadGun()
    {
        // Reload works only with an empty magazine and at least one spare. It blocks firing and
        // the M4A1 launcher through BoolanReload until AnimationReload runs 3 s later.
        if(WP.AllAmmo >= 1 && WP.Ammo <= 0)
        {
       Instantiate(WP.AudioReload, WP.POSFireGun.position, Quaternion.identity);

            //#######  To Animation Player Reload Wepon
            AnimPlayer.SetTrigger("Reload");
            WP.BoolanReload = true;

            WP.ButtonReload.interactable = false;
            Invoke("AnimationReload", 3);
        }

        //#######  To Speake Ferinds To Say You Don't Hav Ammos
        if (WP.AllAmmo == 3 && Script_FerindsPlayer != null && SayYouDontHaveAmmos == 0)
        {
            // This check is separate from the reload itself and happens at most once for the
            // component's life, since the counter is only ever raised. The line plays 5 s after
            // the first press made with exactly 3 spares.
            SayYouDontHaveAmmos++;
            Invoke("SpeakeYouDontHaveAmmos", 5);
        }
    }

    //#######  Speake Ferinds To Say You Don't Hav Ammos
    void SpeakeYouDontHaveAmmos()
    {
        // Scheduled only after ReloadGun has checked Script_FerindsPlayer against null.
        Script_FerindsPlayer.TimeToSpeakNow = 2;
        Script_FerindsPlayer.namberSpeaks = 8;
        Script_FerindsPlayer.TimeToHideStringWoord = 15;
        Script_FerindsPlayer.TalkNow = true;
    }

        //#######  To Reloade The Gun
        void AnimationReload()
        {
        // Spends one spare and hides its icon at the new count: 4 spares become 3 and icon 3 goes
        // dark. The message code returns to 0.
        WP.AllAmmo--;
        WP.All_UI_AllAmmo[WP.AllAmmo].SetActive(false);

        VirabileAllMassenger.AllMassinge = 0;
        // Fills the magazine to exactly 30 and lights icons 0 to 29 on the way, whatever the
        // magazine held before.
        while (WP.Ammo <= 29)
        {
            WP.Ammo++;
            WP.All_UI_Bullet[WP.Ammo - 1].SetActive(true);
        }
        WP.BoolanReload = false;
    }

    //#######  To Shoot Granada M4 A1
    public void ShootGranadaM4A1(float PowerShooting)
    {
        // NamberShoot starts at 6. Each launch lowers it first and then blanks ImagesGranada at
        // the new value, so the first shot empties image 5 and the sixth empties image 0.
        if (WP.NamberShoot >= 1 && WP.BoolanReload == false)
        {
            WP.NamberShoot--;

            WP.ImagesGranada[WP.NamberShoot].sprite = WP.SpriteGranadaNull;

            Rigidbody ObjForShootGranada = Instantiate(WP.ObjForShootGranada, WP.PosShootGranada.position, WP.PosShootGranada.rotation);
            // Launch speed is PowerShooting along the launch point's forward direction.
            ObjForShootGranada.velocity = WP.PosShootGranada.TransformDirection(Vector3.forward * PowerShooting);
        }
    }

    //#######  To Throw Granada Hand Or Gass
    public void ShootGranada(float PowerGranada)
    {
        //#######  To Shoot Granada Hand
        if (WP.AllowHandGeranada == true && WP.IntgerGranada >= 1)
        {
   
            // Both kinds are thrown if both Allow flags are true; each branch of SwitchGranade
            // leaves exactly one of them true.
            Rigidbody ObjGranada = Instantiate(WP.Granada, WP.Pos_Granada.position, WP.Pos_Granada.rotation);
            ObjGranada.velocity = WP.Pos_Granada.TransformDirection(Vector3.forward * PowerGranada);
            WP.IntgerGranada--;

            // The icon index is the count after the throw, so 4 grenades become 3 and icon 3 is
            // hidden.
            WP.UIGranada[WP.IntgerGranada].SetActive(false);
        }

        //#######  To Shoot Granada Gass
        if (WP.AllowGeranadaGass == true && WP.IntgerGranadaGass >= 1)
        {

            // Gas grenades also start at Pos_Granada and fly at the power divided by 1.3; for
            // example, 13 gives 10.
            Rigidbody ObjGranada = Instantiate(WP.Rid_GranadaGass, WP.Pos_Granada.position, WP.Pos_Granada.rotation);
            ObjGranada.velocity = WP.Pos_Granada.TransformDirection(Vector3.forward * (PowerGranada / 1.3f));
            WP.IntgerGranadaGass--;

            WP.UIGranadaGass[WP.IntgerGranadaGass].SetActive(false);
        }
    }

        //#######  To Chanege UI Granade
        public void SwitchGranade()
        {
            // Each call flips between hand mode (setting NamberTheSwitch to 1) and gas mode
            // (setting it to 0), showing the matching icons and button and hiding the other
            // kind's.
            if (WP.NamberTheSwitch == 0)
            {
                WP.UI_ImagesHandGranada.SetActive(true);
                WP.UI_ImagesHandGranada.SetActive(true);
                WP.ButtonHandGranada.SetActive(true);
                WP.AllowHandGeranada = true;

                WP.AllowGeranadaGass = false;
                WP.UI_ImagesGassGranada.SetActive(false);
                WP.ButtonGassGranada.SetActive(false);


                WP.NamberTheSwitch = 1;
            }
            else if (WP.NamberTheSwitch == 1)
            {
                WP.UI_ImagesHandGranada.SetActive(false);
                WP.UI_ImagesHandGranada.SetActive(false);
                WP.ButtonHandGranada.SetActive(false);
                WP.AllowHandGeranada = false;


                WP.AllowGeranadaGass = true;
                WP.ButtonGassGranada.SetActive(true);
                WP.UI_ImagesGassGranada.SetActive(true);
                WP.NamberTheSwitch = 0;
            }
        }


    //#######  To Helth Player
    void ThisHealthPlayer()
    {
        // Regeneration runs only at 99 or below: every 0.4 s of gathered frame time adds one
        // point, and reaching exactly 99 jumps to 100. So 98 becomes 99 and then 100 in a single
        // call, while a value like 98.5 rises to 99.5 and then stops, because the guard needs 99
        // or less.
        if (HealthPlayer.PresintHealth <= 99)
        {
            // At 60 fps, each 0.15 s call adds about 0.0167, so one point takes about 24 calls,
            // roughly 3.6 s.
            HealthPlayer.TimeForPlusHealth += Time.deltaTime * 1 ;
            if(HealthPlayer.TimeForPlusHealth >= 0.4f)
            {
                HealthPlayer.PresintHealth++;
                HealthPlayer.TimeForPlusHealth = 0;
            }
            if(HealthPlayer.PresintHealth == 99)
            {
                HealthPlayer.PresintHealth = 100;
            }
        }

        // Each bar fills to its value over 100, and each label shows the raw value with a percent
        // sign.
        HealthPlayer.fillAmountArmor.fillAmount = HealthPlayer.PresintArmor / 100;
        HealthPlayer.UIPArmor.text = HealthPlayer.PresintArmor + "%";
        HealthPlayer.fillAmountHealth.fillAmount = HealthPlayer.PresintHealth / 100;
        HealthPlayer.UIPHealth.text = HealthPlayer.PresintHealth + "%";


        //#######  To Controll Armor


        if (HealthPlayer.AllowDamgeArmor)
        {
            // Durability values other than 0, 1 or 2 take no armor, but the method still saves and
            // clears the flag.
            if (HealthPlayer.NamberDurability == 0)
            {
                HealthPlayer.PresintArmor -= 15;
            }
            else if (HealthPlayer.NamberDurability == 1)
            {
                HealthPlayer.PresintArmor -= 7.5f;
            }
            else if (HealthPlayer.NamberDurability == 2)
            {
                HealthPlayer.PresintArmor -= 3.75f;
            }
            // Saving here keeps the armor lost in each hit across sessions.
            SaveDataThisScripts();
            HealthPlayer.AllowDamgeArmor = false;
        }
        //#######  To Destroy Player
        if (HealthPlayer.PresintHealth <= 0)
        {
            //#######  Disbel False All Objects
            ScriptMianStop.DataVictoryOrGameOver.MainUIChar.SetActive(false);
            // On death, hides the gameplay UI held by ScriptMianStop (AllObj_SellectPlayer needs
            // at least 12 entries), resets its message count and schedules the game-over call 3 s
            // later.
            ScriptMianStop.DataVictoryOrGameOver.SdantUp.SetActive(false);
           ScriptMianStop.AllObj_SellectPlayer[10].SetActive(false);
            ScriptMianStop.AllObj_SellectPlayer[11].SetActive(false);
            ScriptMianStop.DataVictoryOrGameOver.SitDown.SetActive(false);

            //#######  To Reset Number Of Massenger
            ScriptMianStop.NamberOfMessage = 0;

            Invoke("ShowMainGamOver", 3);
            // AllowDitPlayer limits the PlayerDit body to one spawn, which is pushed backward at
            // speed 1 relative to the player.
            if (AllowDitPlayer == true)
            {

            Rigidbody DitPlayer = Instantiate(HealthPlayer.PlayerDit, transform.position, transform.rotation);
            DitPlayer.velocity = this.transform.TransformDirection(Vector3.back * (1));
            AllowDitPlayer = false;
            }

            // Health is set to 0 after the object is deactivated, so later reads see 0 rather than
            // a negative value.
            this.gameObject.SetActive(false);
            HealthPlayer.PresintHealth = 0;
        }

        //#######  To Show Bar Blood Enemy
        HealthPlayer.ObjHealthBarEnemy.SetActive(HealthPlayer.AllowShoowBooldEnemy);

        //#######  To CoolOr Blood In Screen
        HealthPlayer.HealthInScreen.color = new Color(255, 255, 255, HealthPlayer.FHealthInScreen);
        // The colour is set from the alpha before this block updates it, so a new hit shows on the
        // next call. The hit flash also applies the same recoil as a shot.
        if (HealthPlayer.AllowPerintInScreen)
        {
            HealthPlayer.FHealthInScreen = 0.5f;
            //#######  To Shake Gun
            DataThisWapean.ShakePosition = Random.insideUnitCircle * DataThisWapean.ShakeAmuend;
            Control_Player.RotateSllowHead.eulerAngles = new Vector3
                (Control_Player.RotateSllowHead.eulerAngles.x + DataThisWapean.ShakePosition.x,
                Control_Player.RotateSllowHead.eulerAngles.y + DataThisWapean.ShakePosition.y, Control_Player.RotateSllowHead.eulerAngles.z);
            DataThisWapean.ShakeTimer -= Time.deltaTime * 0.5f;

            HealthPlayer.AllowPerintInScreen = false;
        }
        else if (HealthPlayer.FHealthInScreen >= 0)
        {
            // Fades only while alpha is 0 or more, so it can end slightly below 0.
            HealthPlayer.FHealthInScreen -= Time.deltaTime * 0.4f;
        }
       
    }

    void ShowMainGamOver()
    {
        // Runs 3 s after death and sets both the calculate flag and result code 0 on
        // ScriptMianStop.
        ScriptMianStop.CalculateGameOverOrVictory = true;
        //#######  Game Over
        ScriptMianStop.DataVictoryOrGameOver.NamberYourVictoryOrGameOver = 0;
    }
}
