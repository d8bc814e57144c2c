/*
 * Runs one combat level as a Unity component. On start it restores saved progress, picks which
 * vehicle the player controls for this level, and pauses on a target briefing. Once the briefing
 * is dismissed, it queues a spoken order from the general. Each frame, Update draws the score HUD,
 * checks for victory or loss, drives the general's message panel, spawns enemy cars or enemy pairs
 * on timers, and keeps the chosen sky applied. Static flags and counts, set from outside this
 * class, are folded into TheScore and the kill tally held in DataVictoryOrGameOver. A win runs a
 * staged tally chained through Invoke, with OrderOrder flags marking the active stage and guarding
 * one-shot sounds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Arrays read through fixed indices must be long enough: AllObj_SellectPlayer up to index 14,
/// SpeaksGeneral up to 4, SpeaksGeneralSource up to 1, PosTheSun and AllSkysThisScene up to 3,
/// Mains up to 1, and DataVictoryOrGameOver.OrderOrder up to 5.
/// </summary>
public class MainStop : MonoBehaviour
{
    public Player ScriptPlayer;
    public Ferinds_Player Script_FerindsPlayer;
    [Header("Main StopGame")]
    public int NamberLevel;
    /// <summary>
    /// Index 0 is the pause panel and index 1 the settings panel.
    /// </summary>
    public GameObject[] Mains;
    public AudioSource SoundButtonSource;
    /// <summary>
    /// Scene index loaded by ButtonNextLevel when it is passed false.
    /// </summary>
    public int YouNamberLevel;
    public int YesAdOrNoAd;
    [Header("Amination")]
    public Animator Anim;
    [Header("Setting Virabile")]
    public GameObject[] BoolsGerphic;
    public Slider ScrollSound;
    public Slider ScrollHeadRotate;
    public AudioListener TheAudioListenerPlayer;
    public AudioListener TheAudioListenerM113;
    public AudioListener TheAudioListenerTank;

    [Header("Score")]
    public Text UIScore;
    /// <summary>
    /// Kills counted toward the target. Victory compares it with AllScore each frame.
    /// </summary>
    public int TheScore;
    /// <summary>
    /// Kill target for this level, set by ShowMassageTarget. It is also the divisor when the level
    /// progress wraps.
    /// </summary>
    public int AllScore;
    /// <summary>
    /// Target value for the progress count in the victory tally: the stored progress plus this
    /// level's kills, reduced modulo AllScore.
    /// </summary>
    public float CalcAllScore;
    /// <summary>
    /// Extra kills from one grenade. IFeelThatScore adds them on top of the single kill and then
    /// resets this to zero.
    /// </summary>
    public static int GetScoreFromGeranada;
    public static bool AllowFellScore;
    public static bool ScorePassengers;

    [Header("GameOver Or Winner")]
    public bool IKilledEnemy;
    /// <summary>
    /// Set once a win or loss is decided. From then on, Victory's result branches run every frame.
    /// </summary>
    public bool CalculateGameOverOrVictory;
    public GameObject MainGameOverOrVictory;
    public int YouLevelNow;
    public int NextLevel;
    public DataGorV DataVictoryOrGameOver;
    public static bool TerroristsGotOutOfTheCar;
    /// <summary>
    /// One icon per kill in the victory tally, so it needs at least as many entries as
    /// DataVictoryOrGameOver.ManyKill.
    /// </summary>
    public GameObject[] AllImageKilledEnemy;

    [Header("Instantiate the Enemy")]
    public bool Car_Instantiate;
    /// <summary>
    /// Only index 0 is used. It carries a pending car spawn from the timer check to the spawn code
    /// within the same call.
    /// </summary>
    public bool[] Tyep_Instantiate;
    public Vector3 VectorInstantiateCar;
    public GameObject ObjCar;
    public GameObject[] OBJEnemy;
    public Transform[] POSShowCar;
    /// <summary>
    /// Seconds between spawns. The first car waits 20 seconds, or 5 at level 9 and above once the
    /// briefing closes. Later cars wait 35 seconds, and city enemies wait 25 or 18 seconds on scene
    /// variants 1 and 2.
    /// </summary>
    public float NowInstantiate = 20;
    public bool EnemyCity_Instantiate;
    public GameObject TheEnemy;
    public int NamberEnemy;
    public float TimeInstantiate;
    public int SellectTheTotalNamber;
    /// <summary>
    /// Pool of kill totals. Indices 0 to 2 serve fixed level bands, and indices 3 and up are drawn
    /// at random for level 9 and above.
    /// </summary>
    public List<int> TheTotalNumber;
    /// <summary>
    /// Cars still to spawn. It starts at a quarter of the drawn total and counts down once per car.
    /// </summary>
    public int ManyCar;
    public int AllScoreCar;
    public int ScoreCar;
    /// <summary>
    /// Enemies spawned so far in city mode. It grows by two per wave and stops the waves once it
    /// passes AllScore.
    /// </summary>
    public int ManyEnemy;

    [Header("Message of the General")]
    public bool BooleanShowMessage;
    /// <summary>
    /// Which general message to show. 0 hides the panel, and 1 to 5 each pick a speaker object, a
    /// text and a display time.
    /// </summary>
    public int NamberOfMessage;
    public string[] TheMessageOfGeneral;
    public GameObject ObjMessageMeneral;
    public Text[] AllTextMessageOfTheGeneral;
    public GameObject[] SpeaksGeneral;
    public AudioSource[] SpeaksGeneralSource;

    [Header("Message Target")]
    public GameObject ObjMessageTarget;
    public bool ShowMassage;
    /// <summary>
    /// Reward per kill for this level. The win reward is this value times the kill tally.
    /// </summary>
    public int PriceKill;
    public Text ManyKill, PriceKillEnemy;
    [Header("The Difference Of Night And Day")]
    public bool AllowDifferenceOfNightAndDay;
    public Vector3[] PosTheSun;
    public int NamberTypeSky;
    public Material[] AllSkysThisScene;
    public Light TheSun;
    /// <summary>
    /// Skybox rotation speed. The skybox rotation property is set to elapsed time times this value.
    /// </summary>
    public float rot ;

    [Header("Sellect Type Player")]
    public bool AllowSellect;
    /// <summary>
    /// Vehicle group: 0 to 2 is the on-foot Player setup, 3 to 5 the M113 setup, and 6 to 8 the
    /// tank setup. Each comparison in the class tests one of these three groups.
    /// </summary>
    public int NamberSellectPlayer;
    public static bool Player, Player_M113, Player_Tank;
    public GameObject[] AllObj_SellectPlayer;
    public Text TextManyCarForTank;
    public Text TextManyCarForTank2;
    public TankScript ThisTankScript;
    public Modaraha_Player M113_Player;

    void Start()
    {
        // Loads an interstitial ad early so ButtonNextLevel can show it when leaving the scene.
        AdmobAd.Instance().LoadInterstitialAd(true);
     
        // Reapplies the saved graphics choice. A missing key reads as 0, which selects the fastest
        // quality level.
        SelectGerphic(PlayerPrefs.GetInt("GiraphicThisGame"));
        // Reads the saved level. PlayerPrefs.GetInt returns 0 when the key is missing, which is
        // why the next check promotes level 0 to 1.
        GetingSaveThisData();
        if (YouLevelNow == 0)
        {
            YouLevelNow = 1;
            NextLevel = YouLevelNow + 1;
        }
        // The vehicle must be chosen before the briefing, because ShowMassageTarget reads
        // NamberSellectPlayer to choose the target and reward.
        SellectPlayer();
        // Delayed so the scene starts running before ShowMassageTarget sets timeScale to 0.
        Invoke("ShowMassageTarget", 1.3f);
    }
    void SaveThisData()
    {
        // Writes the progress that GetingSaveThisData reads back on the next load: the level, the
        // progress value and the bar fill.
        Debug.Log("Save");
        PlayerPrefs.SetInt("YouLevelNow", YouLevelNow);
        // The progress value is saved before ComputationalStepsNamber_Zero wraps it modulo
        // AllScore.
        PlayerPrefs.SetFloat("prsintLeveLEnd", DataVictoryOrGameOver.prsintLeveLEnd);
        PlayerPrefs.SetFloat("ThisYouReward", DataVictoryOrGameOver.TakeYouReward);
        PlayerPrefs.SetFloat("PrsintLeveLBar", DataVictoryOrGameOver.PrsintLevel);
        PlayerPrefs.SetFloat("PrsintFillBar", DataVictoryOrGameOver.LevelBar.fillAmount);
    }
    void GetingSaveThisData()
    {
        YouLevelNow = PlayerPrefs.GetInt("YouLevelNow");
        YesAdOrNoAd = PlayerPrefs.GetInt("YesAdOrNoAd");
        // Restores the progress count and bar fill so the victory tally continues from where the
        // last level left them.
        DataVictoryOrGameOver.PrsintLevel = PlayerPrefs.GetFloat("PrsintLeveLBar");
        DataVictoryOrGameOver.LevelBar.fillAmount = PlayerPrefs.GetFloat("PrsintFillBar");
        NextLevel = YouLevelNow + 1;
        DataVictoryOrGameOver.UI_yourLevelNow.text = "LeveL . " + YouLevelNow;
        DataVictoryOrGameOver.UINextLevel.text = "LeveL . " + NextLevel;
    }
    void SellectTheDeathTollRequired()
    {

        // Chooses the general's opening message from the level band and the vehicle group.
        // Combinations with no branch leave BooleanShowMessage unset, so no message appears. For
        // example, level 2 in the tank group shows message 5, while level 2 in the M113 group
        // shows none.
        if (YouLevelNow >= 0 && YouLevelNow <= 1)
        {
            if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
            {
                BooleanShowMessage = true;
                NamberOfMessage = 1;
            }
            if (NamberSellectPlayer == 3 || NamberSellectPlayer == 4 || NamberSellectPlayer == 5)
            {
                BooleanShowMessage = true;
                NamberOfMessage = 4;
            }
        }
        else if (YouLevelNow >= 2 && YouLevelNow <= 3)
        {
            if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
            {
                BooleanShowMessage = true;
                NamberOfMessage = 3;
            }
            if (NamberSellectPlayer == 6 || NamberSellectPlayer == 7 || NamberSellectPlayer == 8)
            {
                BooleanShowMessage = true;
                NamberOfMessage = 5;
            }
        }
        else if (YouLevelNow >= 4 && YouLevelNow <= 5)
        {
            if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
            {
                BooleanShowMessage = true;
                NamberOfMessage = 3;
            }
            if (NamberSellectPlayer == 3 || NamberSellectPlayer == 4 || NamberSellectPlayer == 5)
            {
                BooleanShowMessage = true;
                NamberOfMessage = 3;
            }
            if (NamberSellectPlayer == 6 || NamberSellectPlayer == 7 || NamberSellectPlayer == 8)
            {
                BooleanShowMessage = true;
                NamberOfMessage = 5;
            }
        }
        else if (YouLevelNow >= 6 && YouLevelNow <= 8)
        {
            if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
            {
                if (NamberLevel == 1)
                {
                    BooleanShowMessage = true;
                    NamberOfMessage = 3;
                }
                else if (NamberLevel == 2)
                {
                    BooleanShowMessage = true;
                    NamberOfMessage = 3;
                }
                else if (NamberLevel == 3)
                {
                    BooleanShowMessage = true;
                    NamberOfMessage = 3;
                }
            }
            if (NamberSellectPlayer == 3 || NamberSellectPlayer == 4 || NamberSellectPlayer == 5)
            {
                // Scene variant 1 sets nothing here, variant 2 gives message 3, and any other
                // variant gives message 4.
                if (NamberLevel != 1 && NamberLevel != 2)
                {
                    BooleanShowMessage = true;
                    NamberOfMessage = 4;
                }
                else if (NamberLevel == 2)
                {
                    BooleanShowMessage = true;
                    NamberOfMessage = 3;
                }
            }
            if (NamberSellectPlayer == 6 || NamberSellectPlayer == 7 || NamberSellectPlayer == 8)
            {
                BooleanShowMessage = true;
                NamberOfMessage = 5;
            }
        }
        else if (YouLevelNow >= 9)
        {
            // From level 9 on, no message is set. Instead, the first spawn comes after 5 seconds
            // rather than 20.
            NowInstantiate = 5;
        }
        // StopCoroutine is called with this method's own name. The method is started through
        // Invoke from HideMassageTarget.
        StopCoroutine("SellectTheDeathTollRequired");
    }
    void ShowMassageTarget()
    {
        ShowMassage = true;
        if (ShowMassage)
        {
            // Freezes the game while the target panel is up. HideMassageTarget restores timeScale
            // to 1.
            Time.timeScale = 0;
            ObjMessageTarget.SetActive(true);
            if (NamberLevel == 1)
            {
                // Scene variant 1 sets the target to the first total minus 6. For example, a total
                // of 18 gives AllScore 12, and since cars are counted from the full total, 18 / 4
                // = 4 cars.
                SellectTheTotalNamber = TheTotalNumber[0];
                AllScore = SellectTheTotalNamber - 6;
            }
            else if (NamberLevel == 2)
            {
                // Scene variant 2 depends on the vehicle group. The on-foot group uses total 1
                // minus 2, and the M113 group uses total 2 unchanged. The tank group sets neither
                // field here.
                if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
                {
                    SellectTheTotalNamber = TheTotalNumber[1];
                    AllScore = SellectTheTotalNamber - 2;
                }
                if (NamberSellectPlayer == 3 || NamberSellectPlayer == 4 || NamberSellectPlayer == 5)
                {
                    SellectTheTotalNamber = TheTotalNumber[2];
                    AllScore = SellectTheTotalNamber;
                }

            }
            else
            {
                // Other scene variants pick a fixed total by level band: levels 0–2, 3–5 and 6–8
                // use indices 0, 1 and 2.
                if (YouLevelNow >= 0 && YouLevelNow <= 2)
                {
                    SellectTheTotalNamber = TheTotalNumber[0];
                }
                else if (YouLevelNow >= 3 && YouLevelNow <= 5)
                {
                    SellectTheTotalNamber = TheTotalNumber[1];
                }
                else if (YouLevelNow >= 6 && YouLevelNow <= 8)
                {
                    SellectTheTotalNamber = TheTotalNumber[2];
                }
                else if (YouLevelNow >= 9)
                {
                    // Level 9 and above makes five random draws from index 3 up to the end of the
                    // list and removes each drawn value, so the last draw is the one that stays.
                    // Random.Range excludes its upper bound, so the list needs at least eight
                    // entries for every draw to land at index 3 or above.
                    for (int i = 0; i <= 4; i++)
                    {
                        SellectTheTotalNamber = TheTotalNumber[Random.Range(3, TheTotalNumber.Count)];
                        TheTotalNumber.Remove(SellectTheTotalNamber);
                    }
                }
                AllScore = SellectTheTotalNamber;
            }


            // Levels 1 and 2 have a fixed price. Levels 3 and 4 price by vehicle group. Every
            // other level, including 0, draws a random price; Random.Range with integers excludes
            // the maximum, so the on-foot range is 90 to 219.
            switch (YouLevelNow)
            {
                case 1:
                    PriceKill = 50;
                    break;
                case 2:
                    PriceKill = 80;
                    break;
                case 3:
                    if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
                    {
                        PriceKill = 150;
                    }
                    if (NamberSellectPlayer == 3 || NamberSellectPlayer == 4 || NamberSellectPlayer == 5)
                    {
                        PriceKill = 75;
                    }
                    if (NamberSellectPlayer == 6 || NamberSellectPlayer == 7 || NamberSellectPlayer == 8)
                    {
                        PriceKill = 50;
                    }
                    break;
                case 4:
                    if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
                    {
                        PriceKill = 200;
                    }
                    if (NamberSellectPlayer == 3 || NamberSellectPlayer == 4 || NamberSellectPlayer == 5)
                    {
                        PriceKill = 120;
                    }
                    if (NamberSellectPlayer == 6 || NamberSellectPlayer == 7 || NamberSellectPlayer == 8)
                    {
                        PriceKill = 85;
                    }
                    break;
                default:
                    if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
                    {
                        PriceKill = Random.Range(90, 220);
                    }
                    if (NamberSellectPlayer == 3 || NamberSellectPlayer == 4 || NamberSellectPlayer == 5)
                    {
                        PriceKill = Random.Range(50, 120);
                    }
                    if (NamberSellectPlayer == 6 || NamberSellectPlayer == 7 || NamberSellectPlayer == 8)
                    {
                        PriceKill = Random.Range(50, 140);
                    }
                    Mathf.Round(PriceKill);
                    break;
            }
            // Integer division: a total of 22 gives 5 cars, and the remainder is dropped.
            ManyCar = (SellectTheTotalNamber / 4);
            AllScoreCar = ManyCar;
            DataVictoryOrGameOver.UILevelNamber.text = "• LeveL : " + YouLevelNow;
            if (NamberSellectPlayer >= 0 && NamberSellectPlayer <= 2)
            {
                ManyKill.text = "• Kill <color=red> " + AllScore + " </color> Terrorist .";
                PriceKillEnemy.text = "• <color=#FFCE65FF>" + PriceKill + ".EGP </color> For Each Terrorist You kill .";
            }
            // On scene variant 2 this overwrites the texts with the kill-count wording for every
            // vehicle group. Elsewhere, the M113 and tank groups get the destroy-cars wording.
            if (NamberLevel == 2)
            {
                ManyKill.text = "• Kill <color=red> " + AllScore + " </color> Terrorist .";
                PriceKillEnemy.text = "• <color=#FFCE65FF>" + PriceKill + ".EGP </color> For Each Terrorist You kill .";
            }

            else if (NamberLevel != 2 && NamberSellectPlayer >= 3 && NamberSellectPlayer <= 8)
            {
                ManyKill.text = "• Destroy <color=red> " + ManyCar + " </color> Terrorist Cars .";
                PriceKillEnemy.text = "• The Total Terrorist Number <color=#F90000FF>" + AllScore + " </color> . \n• <color=#FFCE65FF> " + PriceKill + " .EGP </color> For Each Terrorist You Kill ."; ;
            }
        }
    }
    void FunSetting()
    {
        Debug.Log("FunSetting");
        // Copies both sliders into the game. The volume slider is divided by 100, so a value of 75
        // sets AudioListener.volume to 0.75.
        ScriptPlayer.Control_Player.SppedRotate = ScrollHeadRotate.value;
        AudioListener.volume = ScrollSound.value / 100;
    }
    void Update()
    {
        UIScore.text = "" + TheScore + " / <color=#FF0000FF> " + AllScore + " </color>";
        // The car counter is shown only for the M113 and tank groups, which are the groups that
        // fight cars.
        if (NamberSellectPlayer >= 3 && NamberSellectPlayer <= 8)
        {
            TextManyCarForTank.text = "Terrorist Cars :  " + ScoreCar + " / <color=#FF0000FF> " + AllScoreCar + "</color>";
            TextManyCarForTank2.text = "Terrorist Cars :  " + ScoreCar + " / <color=#FF0000FF> " + AllScoreCar + "</color>";
        }
        // Victory runs before spawning in each frame, so a win or loss decided this frame stops
        // spawning before InstantiateEnemy checks its flags.
        Victory();
        MessageOfTheGeneral();
        InstantiateEnemy();
        TheDifferenceOfNightAndDay();
        // AllowFellScore is only cleared in this class. Each time it is raised from outside, one
        // call to IFeelThatScore counts one kill plus any grenade bonus.
        if (AllowFellScore)
        {
            IFeelThatScore();
        }
        else { }
        // A destroyed passenger vehicle counts as four kills, both for the score and for the
        // reward tally. Clearing the flag makes each raise count once.
        if (ScorePassengers)
        {
            TheScore += 4;
            DataVictoryOrGameOver.ManyKill += 4;
            Anim.SetTrigger("KillEnemy");
            ScorePassengers = false;
        }
        // Adds to the reward tally only, not to TheScore.
        if (IKilledEnemy)
        {
            DataVictoryOrGameOver.ManyKill += 1;
            IKilledEnemy = false;
        }
    }
    /// <summary>
    /// Adds the single kill plus the grenade bonus minus one. For example, a bonus of 3 raises
    /// TheScore by 3 in total, and the reward tally by 3 as well. With no bonus, only TheScore
    /// grows.
    /// </summary>
    void IFeelThatScore()
    {
        TheScore++;
        if (GetScoreFromGeranada >= 1)
        {
            TheScore += GetScoreFromGeranada - 1;
            DataVictoryOrGameOver.ManyKill += GetScoreFromGeranada;
        }
        GetScoreFromGeranada = 0;
        AllowFellScore = false;
    }
    void Victory() {
        if (TheScore >= AllScore)
        {
            // A loss recorded before the target is reached stands (0 is also the value before any
            // result); a victory whose reward is taken (OrderOrder[3] cleared) holds.
            if (!CalculateGameOverOrVictory || !DataVictoryOrGameOver.OrderOrder[3])
            {
                EnemyCity_Instantiate = false;
                Car_Instantiate = false;
                DataVictoryOrGameOver.NamberYourVictoryOrGameOver = 1;
                CalculateGameOverOrVictory = true;
            }
        }
        //terrorists got out of the car
        if (TerroristsGotOutOfTheCar)
        {
            if (DataVictoryOrGameOver.OrderOrder[5])
            {
                EnemyCity_Instantiate = false;
                Car_Instantiate = false;
                DataVictoryOrGameOver.NamberYourVictoryOrGameOver = 2;
                CalculateGameOverOrVictory = true;
            }
            TerroristsGotOutOfTheCar =false;
        }
        if (CalculateGameOverOrVictory)
        {
            // Result 0 is a loss by enemy fire. 2 means terrorists left their vehicle, and 3 means
            // a shot at a forbidden area. Each of these branches shows the loss panel, plays the
            // loss sound once through OrderOrder[4], and schedules the pause.
            if (DataVictoryOrGameOver.NamberYourVictoryOrGameOver == 0)
            {
               EnemyCity_Instantiate = false;
                Car_Instantiate = false;
                MainGameOverOrVictory.SetActive(true);
                DataVictoryOrGameOver.Main_GameOver.SetActive(true);
                DataVictoryOrGameOver.CauseOfLoss.text = "You Was Killed By Terrorists Bullets";
                Anim.SetBool("GameOver", true);
                DataVictoryOrGameOver.Main_Victory.SetActive(false);
                if (DataVictoryOrGameOver.OrderOrder[4])
                {
                    DataVictoryOrGameOver.SoundGameOver.Play();
                    DataVictoryOrGameOver.OrderOrder[4] = false;
                }
                // This branch runs on every frame while the result stands, so the pause is
                // scheduled repeatedly. The first one fires after 3 seconds.
                Invoke("ForStopTime", 3f);
            }
            if (DataVictoryOrGameOver.NamberYourVictoryOrGameOver == 2)
            {
                MainGameOverOrVictory.SetActive(true);
                DataVictoryOrGameOver.Main_GameOver.SetActive(true);
                DataVictoryOrGameOver.CauseOfLoss.text = "Terrorists got off the car ..";
                Anim.SetBool("GameOver", true);
                DataVictoryOrGameOver.Main_Victory.SetActive(false);
                if (DataVictoryOrGameOver.OrderOrder[4])
                {
                    DataVictoryOrGameOver.SoundGameOver.Play();
                    DataVictoryOrGameOver.OrderOrder[4] = false;
                }
                Invoke("ForStopTime", 3f);
            }
            if (DataVictoryOrGameOver.NamberYourVictoryOrGameOver == 3)
            {
                MainGameOverOrVictory.SetActive(true);
                DataVictoryOrGameOver.Main_GameOver.SetActive(true);
                DataVictoryOrGameOver.CauseOfLoss.text = "You Shot On A Forbidden Area ..";
                Anim.SetBool("GameOver", true);
                DataVictoryOrGameOver.Main_Victory.SetActive(false);
                if (DataVictoryOrGameOver.OrderOrder[4])
                {
                    DataVictoryOrGameOver.SoundGameOver.Play();
                    DataVictoryOrGameOver.OrderOrder[4] = false;
                }
                Invoke("ForStopTime", 3f);
            }
            // The victory and no-kill checks below need the player's health to be at least 2.
            if (ScriptPlayer.HealthPlayer.PresintHealth >= 2)
                {
                    if (DataVictoryOrGameOver.ManyKill >= 1)
                    {
                        // The reward is fixed once, guarded by OrderOrder[3]. For example, a price
                        // of 80 with 12 kills gives 960.
                        if (DataVictoryOrGameOver.NamberYourVictoryOrGameOver == 1 && TheScore >= AllScore)
                        {
                            if (DataVictoryOrGameOver.OrderOrder[3])
                            {                    
                           DataVictoryOrGameOver.BesmmAllah.Play();
                           Anim.SetTrigger("YesVectory");
                           DataVictoryOrGameOver.TakeYouReward = PriceKill * DataVictoryOrGameOver.ManyKill;
                           DataVictoryOrGameOver.OrderOrder[3] = false;
                            }
                            // Scheduled on every frame while the win holds. That is what makes
                            // ComputationalStepsNamber_Zero, and through it
                            // ComputationalStepsNamber_One, run repeatedly and advance the tally
                            // frame by frame.
                            Invoke("ComputationalStepsNamber_Zero", 3.2f);
                        }
                    }
                    else if (DataVictoryOrGameOver.ManyKill <= 0)
                    {
                
                        // Reaching the target with no own kills turns the result into a loss. This
                        // block runs after the result-0 branch above, so its cause text overwrites
                        // the enemy-fire text on each frame.
                        DataVictoryOrGameOver.NamberYourVictoryOrGameOver = 0;
                        DataVictoryOrGameOver.CauseOfLoss.text = "You Lose Because You didn't Kill Any Terrorist Yourself , Even Once!";
                        if (DataVictoryOrGameOver.NamberYourVictoryOrGameOver == 0)
                        {
                            MainGameOverOrVictory.SetActive(true);
                            DataVictoryOrGameOver.Main_GameOver.SetActive(true);
                            Anim.SetBool("GameOver", true);
                            DataVictoryOrGameOver.Main_Victory.SetActive(false);
                            Invoke("ForStopTime", 2f);
                        }

                        if (DataVictoryOrGameOver.OrderOrder[4])
                        {                      
                            DataVictoryOrGameOver.SoundGameOver.Play();
                            DataVictoryOrGameOver.OrderOrder[4] = false;
                        }
                    }
                }
        }
     
    }
    /// <summary>
    /// Draws the victory panel from the current tally values. Because Victory keeps scheduling it,
    /// the kill text, reward text and bar fill follow the counters as ComputationalStepsNamber_One
    /// raises them.
    /// </summary>
    void ComputationalStepsNamber_Zero()
    {
        MainGameOverOrVictory.SetActive(true);
        Car_Instantiate = false;
        DataVictoryOrGameOver.UI_Sabject.text = "Victory";
        DataVictoryOrGameOver.Main_Victory.SetActive(true);
        DataVictoryOrGameOver.Main_GameOver.SetActive(false);
        // Pins the score at the target so the HUD and the Victory check stay consistent after a
        // win.
        TheScore = AllScore;
        DataVictoryOrGameOver.UI_Kill.text = "Numbers Of Enemies You Killed : " + DataVictoryOrGameOver.ForCil_Kill + " / " + AllScore;
        DataVictoryOrGameOver.UI_Reward.text = "Your Reward : " + DataVictoryOrGameOver.YouRewardNow + " .EGP";
        DataVictoryOrGameOver.UI_yourLevelNow.text = "LeveL . " + YouLevelNow;
        DataVictoryOrGameOver.UINextLevel.text = "LeveL . " + NextLevel;
        // The bar shows the progress as a fraction of the target. For example, a progress of 5
        // with AllScore 20 gives 0.25.
        DataVictoryOrGameOver.LevelBar.fillAmount = DataVictoryOrGameOver.PrsintLevel / AllScore;
        // Saving happens before the wrap below, so the stored progress can be at or above
        // AllScore.
        SaveThisData();
        Invoke("ComputationalStepsNamber_One", 1.2f);
        // Wrapping keeps the progress and the count target below AllScore. For example, a target
        // of 27 with AllScore 20 becomes 7.
        DataVictoryOrGameOver.PrsintLevel %= AllScore;
        CalcAllScore %= AllScore;
    }
    /// <summary>
    /// Each call moves the tally forward by the current frame's time. Stage 0 reveals kill icons,
    /// stage 1 counts up the reward, and stage 2 counts up level progress. OrderOrder[0..2] marks
    /// the active stage, and usingTimeKill is the shared step timer that each stage resets.
    /// </summary>
    void ComputationalStepsNamber_One()
    {
        if (DataVictoryOrGameOver.OrderOrder[0])
        {
            if (YouLevelNow == 0)
            {
                YouLevelNow = 1;
                NextLevel = YouLevelNow + 1;
            }
            // Reveals the icon at the current count before advancing, so icons 0 up to ManyKill
            // minus 1 are shown.
            AllImageKilledEnemy[DataVictoryOrGameOver.ForCil_Kill].SetActive(true);
            DataVictoryOrGameOver.usingTimeKill += Time.deltaTime * 1;
            if (DataVictoryOrGameOver.usingTimeKill >= 0.02f)
            {
                DataVictoryOrGameOver.ForCil_Kill += 1;
                DataVictoryOrGameOver.usingTimeKill = 0;
                DataVictoryOrGameOver.AudioToCliEnemy.Play();
            }
            // Once every kill icon is shown, the count is clamped and the progress target is set
            // to the old progress plus this level's kills. For example, 15 plus 12 gives 27.
            if (DataVictoryOrGameOver.ForCil_Kill >= DataVictoryOrGameOver.ManyKill)
            {
                DataVictoryOrGameOver.ForCil_Kill = DataVictoryOrGameOver.ManyKill;
                CalcAllScore = DataVictoryOrGameOver.PrsintLevel + DataVictoryOrGameOver.ManyKill;
                DataVictoryOrGameOver.OrderOrder[0] = false;
                DataVictoryOrGameOver.OrderOrder[1] = true;
            }
        }
        if (DataVictoryOrGameOver.OrderOrder[1])
        {
            DataVictoryOrGameOver.AudioLoopScore.Play();
            DataVictoryOrGameOver.AudioLoopScore.loop = true;
            DataVictoryOrGameOver.UI_Reward.gameObject.SetActive(true);
            // Adds 2 every 0.01 seconds while the reward shown is not above the reward earned. For
            // example, with a reward of 960 it reaches 962, and the else branch then sets it back
            // to 960 and hands over to stage 2 after 0.6 seconds.
            if (DataVictoryOrGameOver.YouRewardNow <= DataVictoryOrGameOver.TakeYouReward)
            {
                DataVictoryOrGameOver.usingTimeKill += Time.deltaTime * 1;
                if (DataVictoryOrGameOver.usingTimeKill >= 0.01f)
                {
                    DataVictoryOrGameOver.YouRewardNow += 2;
                    DataVictoryOrGameOver.usingTimeKill = 0;
                }
            }
            else
            {
                DataVictoryOrGameOver.YouRewardNow = DataVictoryOrGameOver.TakeYouReward;
                DataVictoryOrGameOver.AudioLoopScore.Stop();
                DataVictoryOrGameOver.AudioLoopScore.loop = false;
                Invoke("ComputationalStepsNamber_Tow", 0.6f);
                DataVictoryOrGameOver.OrderOrder[1] = false;
            }
        }
        if (DataVictoryOrGameOver.OrderOrder[2])
        {
            DataVictoryOrGameOver.ButtonSkip.SetActive(false);
            DataVictoryOrGameOver.AudioLoopScore.Play();
            DataVictoryOrGameOver.AudioLoopScore.loop = true;
            DataVictoryOrGameOver.usingTimeKill += Time.deltaTime * 1;
            // Raises the progress by one every 0.05 seconds until it equals the target. Both are
            // whole-number floats, so the equality check matches exactly. The next-level button
            // then appears after 1 second.
            if (DataVictoryOrGameOver.usingTimeKill >= 0.05f)
            {
                DataVictoryOrGameOver.PrsintLevel += 1;

                DataVictoryOrGameOver.usingTimeKill = 0;
                if (DataVictoryOrGameOver.PrsintLevel == CalcAllScore)
                {
                    DataVictoryOrGameOver.PrsintLevel = CalcAllScore;
                    DataVictoryOrGameOver.AudioToCliEnemy.Play();
                    DataVictoryOrGameOver.AudioToCliEnemy.Play();
                    DataVictoryOrGameOver.AudioLoopScore.Stop();
                    DataVictoryOrGameOver.AudioLoopScore.loop = false;
                    DataVictoryOrGameOver.OrderOrder[2] = false;
                    Invoke("ShowButton", 1f);
                }
            }
        }
        // Reaching the target raises the level by one and wraps the progress, so a later step
        // cannot raise it again before ComputationalStepsNamber_Zero wraps it.
        if (DataVictoryOrGameOver.PrsintLevel >= AllScore)
        {
            DataVictoryOrGameOver.AudioToCliEnemy.Play();
            YouLevelNow += 1;
            DataVictoryOrGameOver.PrsintLevel %= AllScore;
            NextLevel = YouLevelNow + 1;
            DataVictoryOrGameOver.AudioToCliEnemy.Play();
            DataVictoryOrGameOver.AudioLoopScore.Stop();
            DataVictoryOrGameOver.AudioLoopScore.loop = false;
            // A target that wrapped to exactly 0 would never be matched by the equality check
            // above, so stage 2 ends here instead.
            if (CalcAllScore == 0)
            {
                DataVictoryOrGameOver.PrsintLevel = CalcAllScore;
                DataVictoryOrGameOver.AudioToCliEnemy.Play();
                DataVictoryOrGameOver.AudioToCliEnemy.Play();
                DataVictoryOrGameOver.AudioLoopScore.Stop();
                DataVictoryOrGameOver.AudioLoopScore.loop = false;
                DataVictoryOrGameOver.OrderOrder[2] = false;
                Invoke("ShowButton", 1f);
            }
        }
    }
    /// <summary>
    /// Starts stage 2: shows the level-progress panel and lets ComputationalStepsNamber_One count
    /// progress.
    /// </summary>
    void ComputationalStepsNamber_Tow()
    {
        DataVictoryOrGameOver.MainLevelAmount.SetActive(true);
        DataVictoryOrGameOver.AudioToCliEnemy.Play();
        DataVictoryOrGameOver.OrderOrder[2] = true;
    }
    void ShowButton()
    {
        DataVictoryOrGameOver.AudioToCliEnemy.Play();
        DataVictoryOrGameOver.buttonNextLevel.SetActive(true);
    }
    /// <summary>
    /// Runs after a loss. It lowers the volume and freezes the game; only the buttons that restore
    /// timeScale resume it.
    /// </summary>
    void ForStopTime()
    {
        AudioListener.volume = 0.1f;
        Time.timeScale = 0;
    }
    /// <summary>
    /// The UI texts are copied before the switch assigns the strings, so a newly chosen message
    /// appears on the next frame. Each case schedules HideMassage on every frame while the message
    /// shows, and the first one to fire hides it.
    /// </summary>
    void MessageOfTheGeneral()
    {
        if (BooleanShowMessage)
        {
            ObjMessageMeneral.SetActive(true);
            AllTextMessageOfTheGeneral[0].text = TheMessageOfGeneral[0];
            AllTextMessageOfTheGeneral[1].text = TheMessageOfGeneral[1];
            switch (NamberOfMessage)
            {
                case 0:
                    BooleanShowMessage = false;
                    break;
                case 1:
                    SpeaksGeneral[0].SetActive(true);
                    BooleanShowMessage = true;
                    TheMessageOfGeneral[0] = "Major General ...";
                    TheMessageOfGeneral[1] = "we got some information since few 3 vehicles loaded with terrorists coming from the road be careful";
                    Invoke("HideMassage", 15);
                    break;
                case 2:
                    BooleanShowMessage = true;
                    SpeaksGeneral[3].SetActive(true);
                    TheMessageOfGeneral[0] = "Major General ...";
                    TheMessageOfGeneral[1] = "I Don't Know How To Say That .But Be Ready , You And Baiyommy .. Because You Will Get A Great Reward";
                    Invoke("HideMassage", 15);
                    break;
                case 3:
                    BooleanShowMessage = true;
                    SpeaksGeneral[1].SetActive(true);
                    TheMessageOfGeneral[0] = "Major General ...";
                    TheMessageOfGeneral[1] = "Be Aware , They Can Attack You In a Sudden";
                    Invoke("HideMassage", 8);
                    break;
                case 4:
                    BooleanShowMessage = true;
                    SpeaksGeneral[2].SetActive(true);
                    TheMessageOfGeneral[0] = "Major General ...";
                    TheMessageOfGeneral[1] = "As you controlling the weapon of the battleship , a lot of cars loaded with terrorists will come to you , shoot them until They explodes , never let them get off the car , so you won't lose";
                    Invoke("HideMassage", 20);
                    break;
                case 5:
                    BooleanShowMessage = true;
                    SpeaksGeneral[4].SetActive(true);
                    TheMessageOfGeneral[0] = "Major General ...";
                    TheMessageOfGeneral[1] = "As You Controlling The Tank Right Now .... vehicles Loaded With Terrorists Are Coming ....Shoot And Never Let Them Get Off The Vehicles...And Focus While You Are Shooting";
                    Invoke("HideMassage", 20);
                    break;
            }
        }
        else
        {
            ObjMessageMeneral.SetActive(false);
        }
    }
    /// <summary>
    /// Clearing NamberOfMessage to 0 as well makes any later frame that still has the flag set take
    /// case 0 and hide the panel.
    /// </summary>
    void HideMassage()
    {
        NamberOfMessage = 0;
        BooleanShowMessage = false;
    }
    void SellectPlayer()
    {

        if (AllowSellect)
        {
            // Levels 0 to 8 map to fixed vehicles and clear AllowSellect, so setup runs in the
            // else branch below. Level 9 and above picks at random and leaves AllowSellect set, so
            // the first setup block runs. Both blocks apply the same layout.
            if (YouLevelNow >= 0 && YouLevelNow <= 1)
            {
                AllowSellect = false;
                NamberSellectPlayer = 1;
            }
            else if (YouLevelNow == 2)
            {
                AllowSellect = false;
                NamberSellectPlayer = 4;
            }
            else if (YouLevelNow == 3)
            {
                AllowSellect = false;
                NamberSellectPlayer = 7;
            }
            else if (YouLevelNow == 4)
            {
                AllowSellect = false;
                NamberSellectPlayer = 1;
            }
            else if (YouLevelNow == 5)
            {
                AllowSellect = false;
                NamberSellectPlayer = 1;
            }
            else if (YouLevelNow == 6)
            {
               AllowSellect = false;
                NamberSellectPlayer = 4;
            }
            else if (YouLevelNow == 7)
            {
                AllowSellect = false;
                NamberSellectPlayer = 1;
            }
            else if (YouLevelNow == 8)
            {
                AllowSellect = false;
                NamberSellectPlayer = 7;
            }
            else if (YouLevelNow >= 9)
            {
                if (NamberLevel == 1)
                {
                    NamberSellectPlayer = 1;
                }
                else if (NamberLevel == 2)
                {
                    // Random.Range with integers excludes the maximum, so this yields 0 to 4,
                    // covering the on-foot group and part of the M113 group.
                    NamberSellectPlayer = Random.Range(0, 5);
                }
                else if (NamberLevel == 3 || NamberLevel == 4)
                {
                    // Yields 0 to 7, which can land in any of the three groups.
                    NamberSellectPlayer = Random.Range(0, 8);
                }
            }
        }
        if (AllowSellect)
        {
            if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
            {
                Player = true;
                AllObj_SellectPlayer[1].SetActive(Player);
                AllObj_SellectPlayer[2].SetActive(Player);
                AllObj_SellectPlayer[3].SetActive(Player);
                AllObj_SellectPlayer[4].SetActive(Player);
                AllObj_SellectPlayer[11].SetActive(Player);
                // The on-foot setup clears OrderOrder[5], so terrorists leaving a vehicle never
                // cause a loss in this mode.
                DataVictoryOrGameOver.OrderOrder[5] = false;
                ThisTankScript.enabled = false;
                Player_M113 = false;
                AllObj_SellectPlayer[0].SetActive(Player_M113);
                AllObj_SellectPlayer[5].SetActive(false);
                M113_Player.enabled = false;
                AllObj_SellectPlayer[6].SetActive(false);
                AllObj_SellectPlayer[7].SetActive(false);
                AllObj_SellectPlayer[8].SetActive(false);
                AllObj_SellectPlayer[12].SetActive(false);
                AllObj_SellectPlayer[13].SetActive(false);
                AllObj_SellectPlayer[14].SetActive(false);
                AllowSellect = false;
            } 
            if (NamberSellectPlayer == 3 || NamberSellectPlayer == 4 || NamberSellectPlayer == 5)
            {
                Player = false;
                AllObj_SellectPlayer[1].SetActive(Player);
                AllObj_SellectPlayer[3].SetActive(Player);
                AllObj_SellectPlayer[2].SetActive(Player);
                AllObj_SellectPlayer[4].SetActive(Player);
                AllObj_SellectPlayer[12].SetActive(false);
                AllObj_SellectPlayer[13].SetActive(false);
                AllObj_SellectPlayer[14].SetActive(false);
                M113_Player.enabled = true;
                ThisTankScript.enabled = false;
                Player_M113 = true;
                AllObj_SellectPlayer[0].SetActive(Player_M113);
                AllObj_SellectPlayer[5].SetActive(true);
                // Passing M113_Player uses Unity's object-to-bool conversion, which is true while
                // that component exists.
                AllObj_SellectPlayer[6].SetActive(M113_Player);
                AllObj_SellectPlayer[7].SetActive(M113_Player);
                AllObj_SellectPlayer[8].SetActive(M113_Player);
                AllObj_SellectPlayer[11].SetActive(M113_Player);
                DataVictoryOrGameOver.OrderOrder[5] = true;
                AllowSellect = false;
            }
            if (NamberSellectPlayer == 6 || NamberSellectPlayer == 7 || NamberSellectPlayer == 8)
            {
                M113_Player.enabled = false;
                AllObj_SellectPlayer[1].SetActive(false);
                AllObj_SellectPlayer[3].SetActive(false);
                AllObj_SellectPlayer[2].SetActive(false);
                AllObj_SellectPlayer[4].SetActive(false);
                AllObj_SellectPlayer[5].SetActive(false);
                AllObj_SellectPlayer[6].SetActive(false);
                AllObj_SellectPlayer[7].SetActive(false);
                AllObj_SellectPlayer[8].SetActive(false);
                AllObj_SellectPlayer[9].SetActive(false);
                DataVictoryOrGameOver.OrderOrder[5] = true;
                AllObj_SellectPlayer[11].SetActive(true);
                AllObj_SellectPlayer[12].SetActive(true);
                AllObj_SellectPlayer[13].SetActive(true);
                AllObj_SellectPlayer[14].SetActive(true);
                ThisTankScript.enabled = true;
                Player = false;
                Player_M113 = false;
                AllowSellect = false;
            }
        }
        else
        {
            if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
            {
                Player = true;
                AllObj_SellectPlayer[1].SetActive(Player);
                AllObj_SellectPlayer[2].SetActive(Player);
                AllObj_SellectPlayer[3].SetActive(Player);
                AllObj_SellectPlayer[4].SetActive(Player);
                AllObj_SellectPlayer[11].SetActive(Player);
                DataVictoryOrGameOver.OrderOrder[5] = false;
                ThisTankScript.enabled = false;
                Player_M113 = false;
                AllObj_SellectPlayer[0].SetActive(Player_M113);
                AllObj_SellectPlayer[5].SetActive(false);
                M113_Player.enabled = false;
                AllObj_SellectPlayer[6].SetActive(false);
                AllObj_SellectPlayer[7].SetActive(false);
                AllObj_SellectPlayer[8].SetActive(false);
                AllObj_SellectPlayer[12].SetActive(false);
                AllObj_SellectPlayer[13].SetActive(false);
                AllObj_SellectPlayer[14].SetActive(false);
                AllowSellect = false;
            }
            if (NamberSellectPlayer == 3 || NamberSellectPlayer == 4 || NamberSellectPlayer == 5)
            {
                Player = false;
                AllObj_SellectPlayer[1].SetActive(Player);
                AllObj_SellectPlayer[3].SetActive(Player);
                AllObj_SellectPlayer[2].SetActive(Player);
                AllObj_SellectPlayer[4].SetActive(Player);
                AllObj_SellectPlayer[12].SetActive(false);
                AllObj_SellectPlayer[13].SetActive(false);
                AllObj_SellectPlayer[14].SetActive(false);
                M113_Player.enabled = true;
                ThisTankScript.enabled = false;
                Player_M113 = true;
                AllObj_SellectPlayer[0].SetActive(Player_M113);
                AllObj_SellectPlayer[5].SetActive(true);
                AllObj_SellectPlayer[6].SetActive(M113_Player);
                AllObj_SellectPlayer[7].SetActive(M113_Player);
                AllObj_SellectPlayer[8].SetActive(M113_Player);
                AllObj_SellectPlayer[11].SetActive(M113_Player);
                DataVictoryOrGameOver.OrderOrder[5] = true;
                AllowSellect = false;
            }
            if (NamberSellectPlayer == 6 || NamberSellectPlayer == 7 || NamberSellectPlayer == 8)
            {
                M113_Player.enabled = false;
                AllObj_SellectPlayer[1].SetActive(false);
                AllObj_SellectPlayer[3].SetActive(false);
                AllObj_SellectPlayer[2].SetActive(false);
                AllObj_SellectPlayer[4].SetActive(false);
                AllObj_SellectPlayer[5].SetActive(false);
                AllObj_SellectPlayer[6].SetActive(false);
                AllObj_SellectPlayer[7].SetActive(false);
                AllObj_SellectPlayer[8].SetActive(false);
                AllObj_SellectPlayer[9].SetActive(false);
                DataVictoryOrGameOver.OrderOrder[5] = true;
                AllObj_SellectPlayer[11].SetActive(true);
                AllObj_SellectPlayer[12].SetActive(true);
                AllObj_SellectPlayer[13].SetActive(true);
                AllObj_SellectPlayer[14].SetActive(true);
                ThisTankScript.enabled = true;
                Player = false;
                Player_M113 = false;
                AllowSellect = false;
            }
        }
    }
    void TheDifferenceOfNightAndDay()
    {
        if (AllowDifferenceOfNightAndDay)
        {
            // Random.Range with integers gives 0 to 16, so the last band covers 13 to 16. The odds
            // are 4, 4, 5 and 4 out of 17.
            NamberTypeSky = Random.Range(0, 17);
            if (NamberTypeSky >= 0 && NamberTypeSky <= 3)
            {
                TheSun.intensity = 1.5f; 
                TheSun.transform.eulerAngles = (PosTheSun[0]);
                RenderSettings.skybox = (AllSkysThisScene[0]);
            }
            else if (NamberTypeSky >= 4 && NamberTypeSky <= 7)
            {
               TheSun.intensity =1;
               RenderSettings.skybox = (AllSkysThisScene[1]);
               TheSun.transform.eulerAngles = (PosTheSun[1]);

       // Skies 1 to 3 rotate by resetting the rotation property from elapsed time every frame. Sky
       // 0 does not rotate.
       RenderSettings.skybox.SetFloat("_Rotation", Time.time *rot);
            }
            else if (NamberTypeSky >= 8 && NamberTypeSky <= 12)
            {
              TheSun.intensity = 1;
            
          RenderSettings.skybox = (AllSkysThisScene[2]);
          TheSun.transform.eulerAngles = (PosTheSun[2]);
         RenderSettings.skybox.SetFloat("_Rotation", Time.time * rot);
            }
            else if (NamberTypeSky >= 13 && NamberTypeSky <= 17)
            {
              TheSun.intensity = 1.4f;
               RenderSettings.skybox = (AllSkysThisScene[3]);
               TheSun.transform.eulerAngles = (PosTheSun[3]);
              RenderSettings.skybox.SetFloat("_Rotation", Time.time * rot);
            }
            AllowDifferenceOfNightAndDay = false;
        }
        else
        {
            // Reapplies the chosen sky and sun every frame. If the random draw never ran,
            // NamberTypeSky keeps its starting value.
            if (NamberTypeSky >= 0 && NamberTypeSky <= 3)
            {
                TheSun.intensity = 1.5f;
                TheSun.transform.eulerAngles = (PosTheSun[0]);
                RenderSettings.skybox = (AllSkysThisScene[0]);
            }
            else if (NamberTypeSky >= 4 && NamberTypeSky <= 7)
            {
                TheSun.intensity = 1;
                RenderSettings.skybox = (AllSkysThisScene[1]);
                TheSun.transform.eulerAngles = (PosTheSun[1]);

                RenderSettings.skybox.SetFloat("_Rotation", Time.time * rot);
            }
            else if (NamberTypeSky >= 8 && NamberTypeSky <= 12)
            {
                TheSun.intensity = 1;
                RenderSettings.skybox = (AllSkysThisScene[2]);
                TheSun.transform.eulerAngles = (PosTheSun[2]);
                RenderSettings.skybox.SetFloat("_Rotation", Time.time * rot);
            }
            else if (NamberTypeSky >= 13 && NamberTypeSky <= 17)
            {
                TheSun.intensity = 1.4f;
                RenderSettings.skybox = (AllSkysThisScene[3]);
                TheSun.transform.eulerAngles = (PosTheSun[3]);
                RenderSettings.skybox.SetFloat("_Rotation", Time.time * rot);
            }
            else
            {
            }
        }
    }
    void InstantiateEnemy()
    {
        // Car mode spawns one car per interval while cars remain and the target is not exceeded.
        // For example, ManyCar 4 gives the first car after 20 seconds and the next three 35
        // seconds apart.
        if (Car_Instantiate && TheScore <= AllScore && ManyCar >= 1)
        {
            TimeInstantiate += 1 * Time.deltaTime;
            if (TimeInstantiate >= NowInstantiate)
            {
                if (TheScore <= AllScore)
                {
                    ManyCar--;
                    NowInstantiate = 35;
                    Tyep_Instantiate[0] = true;
                }
                TimeInstantiate = 0;           
            }
         if (Tyep_Instantiate[0])
            {
                // The random offset is flattened to the ground plane, so cars appear within 5
                // units horizontally of spawn point 0.
                VectorInstantiateCar = Random.insideUnitSphere * 5;
                VectorInstantiateCar.y = 0;
                Instantiate(ObjCar, POSShowCar[0].position + VectorInstantiateCar, POSShowCar[0].rotation);
                if (Script_FerindsPlayer != null)
                {
                    if (Script_FerindsPlayer.ThereIsAnotherCar)
                    {
                        Script_FerindsPlayer.namberSpeaks = 2;
                        Script_FerindsPlayer.TimeToSpeakNow = 0.3f;
                        Script_FerindsPlayer.TalkNow = true;
                        Script_FerindsPlayer.ThereIsAnotherCar = false;
                    }
                    else
                    {
                        Script_FerindsPlayer.namberSpeaks = 5;
                        Script_FerindsPlayer.TimeToSpeakNow = 0.3f;
                        Script_FerindsPlayer.TalkNow = true;
                    }
                }
                VectorInstantiateCar = Vector3.zero;
                Tyep_Instantiate[0] = false;
            }
        }
            // City mode shares TimeInstantiate and NowInstantiate with car mode, so with both
            // modes on, the timer grows twice in a frame.
            if (EnemyCity_Instantiate && TheScore <= AllScore)
            {
                TimeInstantiate += 1 * Time.deltaTime;
                if (TimeInstantiate >= NowInstantiate)
                {
                    // Each wave spawns two enemies at the same point and adds 2 to ManyEnemy. The
                    // timer resets only inside this branch. For example, with AllScore 12, waves
                    // run at counts 0, 2 up to 12, which is 7 waves. The count then becomes 14 and
                    // spawning stops.
                    if (ManyEnemy <= AllScore)
                    {
                        VectorInstantiateCar = Random.insideUnitSphere * 8;
                        VectorInstantiateCar.y = 0;
                        GameObject TheNowEnemy = Instantiate(TheEnemy, POSShowCar[0].position + VectorInstantiateCar, POSShowCar[0].rotation);
                        GameObject TheNowEnemy1 = Instantiate(TheEnemy, POSShowCar[0].position + VectorInstantiateCar, POSShowCar[0].rotation);
                    if (NamberLevel == 2 || NamberLevel == 1)
                    {
                        TheNowEnemy1.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                        TheNowEnemy.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                        if (NamberSellectPlayer == 0 || NamberSellectPlayer == 1 || NamberSellectPlayer == 2)
                        {
                            NowInstantiate = 25;
                        }
                        if (NamberSellectPlayer == 3 || NamberSellectPlayer == 4 || NamberSellectPlayer == 5)
                        {
                            NowInstantiate = 18;
                        }}
                          Debug.Log(NowInstantiate);  
                            // The first wave plays voice clip 0, and every later wave plays clip
                            // 1.
                            if (ManyEnemy == 0)
                        {
                            SpeaksGeneralSource[0].Play();
                        }
                        else if (ManyEnemy >= 1)
                        {
                            SpeaksGeneralSource[1].Play();
                        }
                    if (ManyEnemy >= AllScore)
                    {
                        ManyEnemy = AllScore;
                    }
                    ManyEnemy += 2;
                    TimeInstantiate = 0;
                    }
                    }
               }
        
       
    }
    // this Function For : Stop Button The Game
    // this Function For : StopThisGame For Make Panel StopThisGame Show Up
    public void StopThisGame(bool BooleanThisGame)
    {
        SoundButtonSource.Play();       
        Anim.SetBool("MainMenu", BooleanThisGame);
        Mains[0].SetActive(BooleanThisGame);
        // Opening applies the sliders and then mutes, so the mute wins. Closing restores the
        // slider volume and unfreezes time; StopTimeGame does the freezing.
        if (BooleanThisGame)
        {
            FunSetting();
            AudioListener.volume = 0;

        }
        else
        {
            AudioListener.volume = ScrollSound.value / 100;
            Time.timeScale = 1;
        }
    }
    public void StopTimeGame()
    {
        Time.timeScale = 0;
    }
    public void OpeanSettings(bool BooleanOpeanSettings)
    {
        SoundButtonSource.Play();
        Mains[1].SetActive(BooleanOpeanSettings);
        // Settings take effect when the panel closes.
        if (!BooleanOpeanSettings)
        {
            FunSetting();
        }
    }
    public void HideMassageTarget()
    {
        Time.timeScale = 1;
        SoundButtonSource.Play();
        ShowMassage = false;
        ObjMessageTarget.SetActive(false);
        // Time is restored first, because Invoke delays run on scaled time and would not elapse
        // while timeScale is 0.
        Invoke("SellectTheDeathTollRequired", 0.3f);       
    }
    public void ButtonNextLevel(bool SellectThis)
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
        AudioListener.volume = ScrollSound.value / 100;
        // Saves before leaving the scene. LoadScene finishes on the next frame, so the following
        // timeScale reset still runs.
        SaveThisData();
        SoundButtonSource.Play();
        if (SellectThis == true)
        {
            SceneManager.LoadScene(0);
            Time.timeScale = 1;
        }
        else
        {
            SceneManager.LoadScene(YouNamberLevel);
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// Jumps stage 0 to its end state, then starts stage 1. The reward shown already equals the
    /// earned reward, so stage 1 adds 2 once, sets it back, and moves on to stage 2.
    /// </summary>
    public void SkipeMainVectory()
    {
        DataVictoryOrGameOver.ButtonSkip.SetActive(false);
        DataVictoryOrGameOver.AudioToCliEnemy.Play();
        DataVictoryOrGameOver.ForCil_Kill = DataVictoryOrGameOver.ManyKill;
        for (int i = 0; i <= DataVictoryOrGameOver.ManyKill - 1; i++)
        {
            AllImageKilledEnemy[i].SetActive(true);
        }
        DataVictoryOrGameOver.UI_Reward.gameObject.SetActive(true);
        DataVictoryOrGameOver.YouRewardNow = DataVictoryOrGameOver.TakeYouReward;
        CalcAllScore = DataVictoryOrGameOver.PrsintLevel + DataVictoryOrGameOver.ManyKill;
        DataVictoryOrGameOver.OrderOrder[0] = false;
        DataVictoryOrGameOver.OrderOrder[1] = false;
        DataVictoryOrGameOver.OrderOrder[1] = true;
    }
    public void SelectGerphic(int NamberGerphic)
    {
        PlayerPrefs.SetInt("GiraphicThisGame", NamberGerphic);
        // Shows only the chosen toggle graphic. NamberGerphic must be a valid index into
        // BoolsGerphic.
        for (int i = 0; i <= BoolsGerphic.Length - 1; i++)
        {
            BoolsGerphic[i].SetActive(false);
            BoolsGerphic[NamberGerphic].SetActive(true);
        }
        if (NamberGerphic == 0)
        {
            // Choice 0 maps to the fastest quality level, and choices 1 and 2 both map to simple.
            QualitySettings.currentLevel = QualityLevel.Fastest;
        }
        if (NamberGerphic == 1)
        {
            QualitySettings.currentLevel = QualityLevel.Simple;
        }
        if (NamberGerphic == 2)
        {
            QualitySettings.currentLevel = QualityLevel.Simple;
        }
    }
    /// <summary>
    /// Serialized tally state shared by the win and loss screens and the staged tally. Its starting
    /// values come from the serialized data.
    /// </summary>
    [System.Serializable]
    public class DataGorV
    {
        public int NamberYourVictoryOrGameOver;
        public GameObject Main_Victory, Main_GameOver, MainUIChar, SdantUp, SitDown, MainLevelAmount, buttonNextLevel,ButtonSkip;
        /// <summary>
        /// Index 0 to 2 mark the active tally stage, index 3 guards the one-time reward, index 4
        /// guards the one-time loss sound, and index 5 enables loss when terrorists leave a
        /// vehicle.
        /// </summary>
        public bool[] OrderOrder;
        public Text UI_Sabject, UI_Kill, UI_Reward, UI_yourLevelNow,UINextLevel,CauseOfLoss,UILevelNamber;
        public Image LevelBar;
        /// <summary>
        /// YouRewardNow is the reward shown while counting up to TakeYouReward. PrsintLevel is the
        /// running level progress, and usingTimeKill is the shared step timer.
        /// </summary>
        public float YouRewardNow, TakeYouReward, PrsintLevel, prsintLeveLEnd, usingTimeKill;
        /// <summary>
        /// ManyKill is the player's own kill tally, and ForCil_Kill is how many kill icons the
        /// tally has revealed so far.
        /// </summary>
        public int ManyKill, ForCil_Kill;
        public AudioSource AudioToCliEnemy, AudioLoopScore, BesmmAllah ,SoundGameOver;      
    }
}
