/*
 * Tracks the M113 player's health and armor, draws both bars and a fading hit overlay, and ends
 * the game on death. Start restores armor and durability from PlayerPrefs. Each frame
 * ThisVoidHealth regenerates health and consumes the one-shot flags AllowPerintInScreen and
 * AllowShake, clearing them after use. At zero health it hides the player UI and asks MainStop for
 * the end screen three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthPlayer_M133 : MonoBehaviour
{
    public MainStop ScriptMianStop;
    [Header("Ammo M113")]
    public Image FillAmoundArmor;
    public Text TextArmorM133;
    public float PrisentArmor;
    public int NamberDurability;
    public Color[] AllColorDurability;
    [Header("Health Player M113")]
    public float Health = 100f;
    public float UseForTime;
    public Image FillAmountHealth;
    public Text TextHealth;
    public float DamegeHealth;
    public GameObject DitPlayerInModarha;
    [Header("Preint Health In Screen")]
    public bool AllowPerintInScreen;
    public Camera HeadPlayerM113;
    public float FHealthInScreen;
    public Image HealthInScreen;
    [Header("Shake")]
    public bool AllowShake;
    public Vector3 ShakePosition;
    public float ShakeTimer;
    public float ShakeAmuend;
    void Start()
    {
        NamberDurability = PlayerPrefs.GetInt("NamberDurability");
        PrisentArmor = PlayerPrefs.GetFloat("PrisentArmor");
        // Durability indexes the colour array directly, so it must stay within AllColorDurability;
        // hits handle values 0 to 2.
        FillAmoundArmor.color = AllColorDurability[NamberDurability];
    }

    void Update()
    {
        ThisVoidHealth();
        FillAmountHealth.fillAmount = Health / 100;
        TextHealth.text = Health + "%";
        // Leftover armor of 1 or less counts as none, so the next hit goes to health.
        if (PrisentArmor <= 1) {
            PrisentArmor = 0;
        }
        

        

    }
    void ThisVoidHealth() {
        HealthInScreen.color = new Color(255, 255, 255, FHealthInScreen);

            if (Health <= 0)
            {
                Instantiate(DitPlayerInModarha, transform.position, transform.rotation);
            ScriptMianStop.DataVictoryOrGameOver.MainUIChar.SetActive(false);
            ScriptMianStop.DataVictoryOrGameOver.SdantUp.SetActive(false);
            ScriptMianStop.DataVictoryOrGameOver.SitDown.SetActive(false);
            ScriptMianStop.AllObj_SellectPlayer[10].SetActive(false);
            ScriptMianStop.AllObj_SellectPlayer[11].SetActive(false);

            ScriptMianStop.NamberOfMessage = 0;

            Invoke("ShowMainGamOver", 3);



            gameObject.SetActive(false);
            }
            // Health gains one point per 1.8 s of accumulated time, so from 90 it reaches 100 in
            // about 18 s.
            if (Health <= 99)
            {
                UseForTime += Time.deltaTime;
                if (UseForTime >= 1.8f)
                {
                    Health += 1;
                    UseForTime = 0;
                }
            }
            FillAmoundArmor.fillAmount = PrisentArmor / 100;
            TextArmorM133.text = PrisentArmor + "%";
        if (AllowShake)
        {
            ShakePosition = Random.insideUnitCircle * ShakeAmuend;
            // Adds a random offset of up to ShakeAmuend degrees to pitch and yaw, once for each
            // request.
            HeadPlayerM113.transform.eulerAngles = new Vector3(HeadPlayerM113.transform.eulerAngles.x + ShakePosition.x, HeadPlayerM113.transform.eulerAngles.y + ShakePosition.y, HeadPlayerM113.transform.eulerAngles.z);
            ShakeTimer -= Time.deltaTime * 0.5f;
            AllowShake = false;
        }
        if (AllowPerintInScreen)
        {
            FHealthInScreen = 0.5f;
            // Armor absorbs each hit first, losing 15, 7.5 or 3.75 for durability 0, 1 or 2. For
            // example, 30 armor lasts 2, 4 or 8 hits. Health loses DamegeHealth only once the
            // armor is empty.
            if (PrisentArmor <= 0)
            {
                PrisentArmor = 0;
             Health -= DamegeHealth ;
            }
            else if (NamberDurability == 0)
            {
                PrisentArmor -= 15;
            }
            else if (NamberDurability == 1)
            {
                PrisentArmor -= 7.5f;
            }
            else if (NamberDurability == 2)
            {
                PrisentArmor -= 3.75f;
            }

            ShakePosition = Random.insideUnitCircle * ShakeAmuend;

            AllowPerintInScreen = false;
            PlayerPrefs.SetFloat("PrisentArmor", PrisentArmor);
            PlayerPrefs.SetInt("NamberDurability", NamberDurability);

        }
        else if(FHealthInScreen >= 0)
        {
            FHealthInScreen -= Time.deltaTime * 0.4f;
        }
    }
    /// <summary>
    /// Hands MainStop the end-screen calculation with outcome index 0.
    /// </summary>
    void ShowMainGamOver()
    {
        ScriptMianStop.CalculateGameOverOrVictory = true;
        ScriptMianStop.DataVictoryOrGameOver.NamberYourVictoryOrGameOver = 0;

    }
}
