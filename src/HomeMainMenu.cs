/*
 * Runs the main menu scene: the home, map, credits, store and earn-money panels, switched by
 * toggling objects in the Mains and MainGetMoreMoany arrays. Start loads saved progress and money
 * from PlayerPrefs and applies the saved graphics level. It picks the map group from the player
 * level, then schedules the connectivity check every 0.3 s and SaveData every 0.6 s. Update
 * redraws the store, level bar, ad countdown and message box each frame and writes the balance
 * every frame. The public handlers only change shared flags and indices (SellectWeapon,
 * SellectArmor, Namber_WeaponStore, NamberCanvas, TypeWatchAD), which those per-frame methods then
 * read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class HomeMainMenu : MonoBehaviour {
	/// <summary>
	/// Player level read from PlayerPrefs. It chooses the map group, the messages shown at levels 2
	/// and 3, and the AK heat value in the store.
	/// </summary>
	public int YouLevelNow;
	public AudioSource SoundGame;
	public Animator AnimCanvas;
	[Header("Store Weapons")]
	public bool SellectWeapon;
	/// <summary>
	/// Static, so it keeps its value across scene loads in the same run; when true at Start, the
	/// menu opens straight on the map and start panels.
	/// </summary>
	public static bool BolleanMainMenu;
	public GameObject MainSellectWeapon;
	public Button ButtonSellectWapon;
	/// <summary>
	/// Indexed by Namber_WeaponStore in both stores (0–4 for weapons, 0–2 for armor); the selected
	/// entry is rotated and followed by the camera.
	/// </summary>
	public GameObject[] AllWeapon;
	public float SpeedRotate;
	/// <summary>
	/// One index shared by the weapon and armor stores; it selects the stats, prices and displayed
	/// model.
	/// </summary>
	public int Namber_WeaponStore;
	public Transform CameraPosition;
	/// <summary>
	/// Subtracted from the selected weapon's position to get the point the camera moves toward.
	/// </summary>
	public Vector3 PosLerpWeapon;
	public AudioSource AudioGetItWeapon;
	[System.Serializable]
	public class DataThisWapean {
		[Header("Weapon")]
		public Button ButtonSell;
		public Text NameWeapon;
		public Text WeaponNumber;
		public Text Vibration;
		public Text TimeShoot;
		public Text LevelOfHeatness;
		public Text PowerShooting;
		public Text Price;
		public string StringNameWeapon;
		/// <summary>
		/// Slots 1–6 hold the displayed number, vibration, shoot time, heat, power and rent price;
		/// slot 0 is not read here.
		/// </summary>
		public float[] AllText;
		[Header("Armor")]
		public Button ButtonSellArmor;
		public Text Durability;
		public Text UI_PriceArmor;
		public float PriceArmor;
		public float V_Durability;
	}
	public DataThisWapean DataThisTheWapean;
	/// <summary>
	/// Entries 0–3 are stat fill bars, 4–5 are switched per weapon and 6–7 per armor.
	/// </summary>
	public Image[] AllImageAmount_WeaponFeatures;
	public Button ButtonBut;
	[Header("Store Armor")]
	public bool SellectArmor;
	public Button ButtonSellectArmor;
	public GameObject MainSellectArmor;
	/// <summary>
	/// Armor percentage: clamped to at least 0 on load, and set to 100 by any armor purchase.
	/// </summary>
	public float PrisentArmor;
	/// <summary>
	/// Index into AllColroArmor, set to 0, 1 or 2 by the armor that was bought.
	/// </summary>
	public int NamberDurability;
	public Image ImageArmor;
	public Sprite[] ThisIsAllSpriteArmor;
	public Button ButtonBuyArmor;
	public Text UI_ButtonBuyArmor;
	public Image ArmorAmount;
	public Text TextArmor;
	public Color[] AllColroArmor;
	public AudioSource AudioGetItArmor;
	[Header("Get More Moany Using AD")]
	public bool SellectBeadAid;
	public Text WatchAdFillScreen;
	public Button[] ButtonGetMoreMoany;
	public GameObject[] MainGetMoreMoany;
	/// <summary>
	/// Slot 1 means the ad countdown is running, slot 2 is a one-frame reset request, and slot 0 is
	/// cleared when the earn-money panel closes.
	/// </summary>
	public bool[] TypeWatchAD;
	public Text UI_Money_collected;
	/// <summary>
	/// Ad rewards collect here, 70 per closed ad, and reach MyHaveMoeny only when
	/// OpenMainGetMoreMoney(false) runs.
	/// </summary>
	public int ManyMoneyCollected;
	public float UseTimeWatch;
	/// <summary>
	/// Written by both the ad countdown (the shown seconds) and the wifi blink timer, so each can
	/// move the other's value.
	/// </summary>
	public float TimeM;
	public bool ApplayShowOrHideWifi;
	public GameObject ObjWiFi;
	[Header("Home")]
	public GameObject[] Mains;
	public Button[] BuutonInAllMain;
	[System.Serializable]
	public class InClassLevel {
		public bool CalculateDataLevel;
		public Text UI_YouLevelNow;
		public int NextLevelNow;
		public Text UI_NextLevelNow;
		/// <summary>
		/// Saved level progress, 0 to 1; TimeDeltaTimeFillAmound animates up to it.
		/// </summary>
		public float PrisentFillLevelAmound;
		public float TimeDeltaTimeFillAmound;
		public Image FillLevelAmount;
		public AudioSource LoopScore;
	}
	public InClassLevel ClassLevelAmount;
	[Header("Moeny")]
	public Text UI_My_Have_Moeny;
	public float MyHaveMoeny;
	public float GiveYouReward;
	public ParticleSystem EffectMoeny;
	public AudioSource SoundByed;
	/// <summary>
	/// One-hot record of the rented weapon, with slots 1–4 for weapons 1–4, saved as ThisAllBuy1 to
	/// ThisAllBuy5.
	/// </summary>
	public int[] AllBuy;
	public Text Text_youRente;
	/// <summary>
	/// Pool of map groups drawn from at level 9 and above; drawn entries are removed from the list.
	/// </summary>
	public List < int > Rand;
	[Header("Maps Levels")]
	public bool AllowSellectLevelMap = true;
	public int namberSellectLevel;
	public GameObject[] AllOBJLevels;
	public Text[] AllTextLevel;
	public Image ImageLoading;
	public Sprite[] AllImageLoading;
	public Image[] LodingCompileteLevel;
	public AudioSource[] MusicMainMenu;
	public int namberNusic;
	/// <summary>
	/// Scene build index loaded by StartPlay.
	/// </summary>
	int LevelToPlay;
	[Header("Sellect Giraphic")]
	public int NamberGiraphic;
	/// <summary>
	/// One object per graphics level 0–2; exactly one is active after VoidThisGiraphic handles a
	/// valid level.
	/// </summary>
	public GameObject[] AllTigger;
	[Header("Message Canvas")]
	public bool AllowStartMassage;
	public GameObject ObjMessageCanvas;
	public Text TextMassage;
	/// <summary>
	/// Message code read by Fun_MessageCanvas; 3 has no case and leaves the previous text.
	/// </summary>
	public int NamberCanvas;
	public float SppedLerp = 2.2f;
	void Start() {
		// Preloads an interstitial so that MainMyAd has one ready to show.
		AdmobAd.Instance().LoadInterstitialAd(true);
		// No store is selected yet unless SellectWeapon was preset; if it was, this steps the
		// index down by one (not below 0) and loads that weapon's stats, otherwise it does
		// nothing.
		SelectLeftOrRight(false);
		// Loads before ButtonNamberGiraphic, whose SaveData would otherwise write the unloaded
		// armour and durability over the saved ones; the menu then opens on the saved graphics.
		GetDataThisScriptSaved();
		// A negative saved armor value would draw a negative bar, so it is clamped to 0.
		if (PrisentArmor <= 0) {
			PrisentArmor = 0;
		}
		// Reapplies the saved graphics level; when the key is absent it defaults to 1.
		ButtonNamberGiraphic(NamberGiraphic);
		DistributionOfStages();
		// -1 equals SleepTimeout.NeverSleep, which keeps the screen on while the menu is open.
		Screen.sleepTimeout = - 1;
		// The integer Range excludes its maximum, so this gives 0–4 as an index into
		// MusicMainMenu, which therefore needs at least five sources.
		namberNusic = Random.Range(0, 5);
		if (BolleanMainMenu) {
			BuutonInAllMain[0].interactable = false;
			BuutonInAllMain[1].interactable = true;
			ViewMap(true);
			MainStart(true);
		} else {
			BuutonInAllMain[0].interactable = true;
			BuutonInAllMain[1].interactable = false;
		}
		// A missing saved level reads as 0. DistributionOfStages has already run by now, but it
		// maps 0 and 1 to the same group.
		if (YouLevelNow == 0) {
			YouLevelNow = 1;
		}
		// The level 2 and 3 messages appear only when the scene opens with the map flag set.
		if (YouLevelNow == 2) {
			if (BolleanMainMenu) {
				AllowStartMassage = true;
				NamberCanvas = 6;
			}
		} else if (YouLevelNow == 3) {
			if (BolleanMainMenu) {
				AllowStartMassage = true;
				NamberCanvas = 7;
			}
		}
		// Values strictly between 99.9 and 100 match neither branch and leave the button as it
		// was.
		if (PrisentArmor >= 100) {
			ButtonBuyArmor.interactable = false;
			UI_ButtonBuyArmor.text = ".Full Armor.";
		} else if (PrisentArmor <= 99.9f) {
			ButtonBuyArmor.interactable = true;
		}
		// Both calls start immediately and repeat for the life of this component.
		InvokeRepeating("OpenInternetWifi", 0, 0.3f);
		InvokeRepeating("SaveData", 0, 0.6f);
	}
	/// <summary>
	/// Missing keys read as 0, except the graphics level, which defaults to 1.
	/// </summary>
	void GetDataThisScriptSaved() {
		YouLevelNow = PlayerPrefs.GetInt("YouLevelNow");
		ClassLevelAmount.PrisentFillLevelAmound = PlayerPrefs.GetFloat("PrsintFillBar");
		GiveYouReward = PlayerPrefs.GetFloat("ThisYouReward");
		PrisentArmor = PlayerPrefs.GetFloat("PrisentArmor");
		NamberDurability = PlayerPrefs.GetInt("NamberDurability");
		NamberGiraphic = PlayerPrefs.GetInt("GiraphicThisGame", 1);
		MyHaveMoeny = PlayerPrefs.GetFloat("SaveMyMoany");
		// A stored ThisYouReward marks a pending reward. The balance becomes SaveMyMoany +
		// Save_MyHaveMoeny + ThisYouReward, so 100, 50 and 30 give 180, and deleting the key stops
		// it being added again.
		if (PlayerPrefs.HasKey("ThisYouReward")) {
			MyHaveMoeny += PlayerPrefs.GetFloat("Save_MyHaveMoeny") + PlayerPrefs.GetFloat("ThisYouReward");
			PlayerPrefs.DeleteKey("ThisYouReward");
		}
		// Writes the loaded armor, rentals and graphics level straight back.
		SaveData();
	}
	/// <summary>
	/// Money and level are not written here; Update writes the balance every frame. AllBuy needs at
	/// least five entries.
	/// </summary>
	void SaveData() {
		PlayerPrefs.SetFloat("PrisentArmor", PrisentArmor);
		PlayerPrefs.SetInt("NamberDurability", NamberDurability);
		PlayerPrefs.SetInt("ThisAllBuy1", AllBuy[0]);
		PlayerPrefs.SetInt("ThisAllBuy2", AllBuy[1]);
		PlayerPrefs.SetInt("ThisAllBuy3", AllBuy[2]);
		PlayerPrefs.SetInt("ThisAllBuy4", AllBuy[3]);
		PlayerPrefs.SetInt("ThisAllBuy5", AllBuy[4]);
		PlayerPrefs.SetInt("GiraphicThisGame", NamberGiraphic);
	}
	/// <summary>
	/// Maps the level to map group 0–3, which RandomSelectLeveL shows on the first frame. Levels
	/// 0–8 are fixed, so level 5 gives 0 and level 6 gives 2.
	/// </summary>
	void DistributionOfStages() {
		if (YouLevelNow >= 0 && YouLevelNow <= 1) {
			namberSellectLevel = 3;
		}
		if (YouLevelNow == 2) {
			namberSellectLevel = 0;
		}
		if (YouLevelNow == 3) {
			namberSellectLevel = 2;
		}
		if (YouLevelNow == 4) {
			namberSellectLevel = 3;
		}
		if (YouLevelNow == 5) {
			namberSellectLevel = 0;
		}
		if (YouLevelNow == 6) {
			namberSellectLevel = 2;
		}
		if (YouLevelNow == 7) {
			namberSellectLevel = 0;
		}
		if (YouLevelNow == 8) {
			namberSellectLevel = 3;
		}
		// At level 9 and above, four draws each remove the drawn value from Rand and the last draw
		// wins. Rand needs at least four entries; with {0,1,2,3}, all four are used and the list
		// ends empty.
		if (YouLevelNow >= 9) {
			namberSellectLevel = Random.Range(0, 3);
			for (int i = 0; i < 4; i++) {
				namberSellectLevel = Rand[Random.Range(0, Rand.Count)];
				Rand.Remove(namberSellectLevel);
			}
		}
	}
	void Update() {
		RotateWaapon();
		LerpPOSCamera();
		LevelAmount();
		SellectedTypeSore();
		WatchAd();
		Fun_MessageCanvas();
		// Persists the balance every frame, so every spend or reward is saved without a SaveData
		// call.
		PlayerPrefs.SetFloat("SaveMyMoany", MyHaveMoeny);
		// Runs once, on the first frame, after Start has set namberSellectLevel.
		if (AllowSellectLevelMap) {
			RandomSelectLeveL();
			AllowSellectLevelMap = false;
		}
	}
	/// <summary>
	/// Called every 0.3 s. Online, it enables ad button 3 and hides the icon. Offline, it blinks
	/// the icon, disables that button and closes panel 0.
	/// </summary>
	void OpenInternetWifi() {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			ButtonGetMoreMoany[3].interactable = true;
			ObjWiFi.SetActive(false);
			ApplayShowOrHideWifi = false;
		} else {
			HideIconWifi();
			ApplayShowOrHideWifi = true;
			ButtonGetMoreMoany[3].interactable = false;
			MainGetMoreMoany[0].SetActive(false);
			StopCoroutine("OpenInternetWifi");
		}
	}
	/// <summary>
	/// Runs once per 0.3 s call, not per frame, adding the frame's deltaTime times 25. At 60 fps
	/// that is about 0.42 per step. The icon shows for 0–4 and hides for 5–10; values between those
	/// ranges leave it as it was, and the timer wraps at 11.
	/// </summary>
	void HideIconWifi() {
		if (ApplayShowOrHideWifi) {
			TimeM += Time.deltaTime * 25;
			if (TimeM >= 0 && TimeM <= 4) {
				ObjWiFi.SetActive(true);
			}
			if (TimeM >= 5 && TimeM <= 10) {
				ObjWiFi.SetActive(false);
			}
			if (TimeM >= 11) {
				TimeM = 0;
			}
		}
	}
	/// <summary>
	/// Turns the model SpeedRotate degrees about local z each frame, so the speed depends on frame
	/// rate.
	/// </summary>
	void RotateWaapon() {
		AllWeapon[Namber_WeaponStore].transform.Rotate(0, 0, SpeedRotate);
	}
	/// <summary>
	/// Covers SppedLerp * deltaTime of the remaining distance each frame; with 2.2 at 60 fps that
	/// is about 3.7%, an eased approach.
	/// </summary>
	void LerpPOSCamera() {
		CameraPosition.position = Vector3.Lerp(CameraPosition.position, AllWeapon[Namber_WeaponStore].transform.position - PosLerpWeapon, SppedLerp * Time.deltaTime);
	}
	/// <summary>
	/// The weapon and armor panels follow their flags every frame, so setting a flag is enough to
	/// switch stores.
	/// </summary>
	void SellectedTypeSore() {
		MainSellectWeapon.SetActive(SellectWeapon);
		MainSellectArmor.SetActive(SellectArmor);
		if (SellectWeapon == true) {
			ButtonSellectWapon.interactable = false;
			ButtonSellectArmor.interactable = true;
			DataThisTheWapean.NameWeapon.text = DataThisTheWapean.StringNameWeapon;
			DataThisTheWapean.WeaponNumber.text = "Weapon number : " + DataThisTheWapean.AllText[1];
			DataThisTheWapean.Vibration.text = "Vibration : " + DataThisTheWapean.AllText[2] + ".m";
			DataThisTheWapean.TimeShoot.text = "TimeShoot : " + DataThisTheWapean.AllText[3] + ".s";
			DataThisTheWapean.LevelOfHeatness.text = "LeveL Of Heatness : " + DataThisTheWapean.AllText[4] + ".%";
			DataThisTheWapean.PowerShooting.text = "PowerShooting : " + DataThisTheWapean.AllText[5] + " %";
			// The rent price shows only while the rent button is interactable; at weapon 0 the
			// button is off and the "Buying succeeded." text stays.
			if (DataThisTheWapean.ButtonSell.interactable == true) {
				DataThisTheWapean.Price.text = "Rent :" + DataThisTheWapean.AllText[6] + ".EGP";
			}
		}
		// The armor texts are drawn before this frame's price and durability are set below, so a
		// change of index shows one frame later.
		if (SellectArmor == true) {
			ButtonSellectWapon.interactable = true;
			ButtonSellectArmor.interactable = false;
			DataThisTheWapean.UI_PriceArmor.text = "Price : " + DataThisTheWapean.PriceArmor + " .EGP";
			DataThisTheWapean.Durability.text = "Durability : " + DataThisTheWapean.V_Durability + " %";
			TextArmor.text = PrisentArmor + "%";
			// A 0–100 percentage becomes a 0–1 fill: 50 gives 0.5.
			ArmorAmount.fillAmount = PrisentArmor / 100;
			ArmorAmount.color = AllColroArmor[NamberDurability];
			// Index 0 leaves feature image 7 as it was.
			if (Namber_WeaponStore == 0) {
				ImageArmor.sprite = ThisIsAllSpriteArmor[0];
				AllImageAmount_WeaponFeatures[6].enabled = false;
				DataThisTheWapean.PriceArmor = 290;
				DataThisTheWapean.V_Durability = 25;
			}
			if (Namber_WeaponStore == 1) {
				ImageArmor.sprite = ThisIsAllSpriteArmor[1];
				AllImageAmount_WeaponFeatures[6].enabled = true;
				AllImageAmount_WeaponFeatures[7].enabled = true;
				DataThisTheWapean.PriceArmor = 580;
				DataThisTheWapean.V_Durability = 50;
			}
			if (Namber_WeaponStore == 2) {
				ImageArmor.sprite = ThisIsAllSpriteArmor[2];
				AllImageAmount_WeaponFeatures[6].enabled = true;
				AllImageAmount_WeaponFeatures[7].enabled = false;
				DataThisTheWapean.PriceArmor = 870;
				DataThisTheWapean.V_Durability = 100;
			}
		}
	}
	/// <summary>
	/// While CalculateDataLevel is set, the counter grows 0.25 per second and stops at the saved
	/// progress. A target of 0.6 is reached in about 2.4 s, and the loop sound starts within the
	/// first 0.08 (0.32 s).
	/// </summary>
	void LevelAmount() {
		if (ClassLevelAmount.CalculateDataLevel == true) {
			ClassLevelAmount.NextLevelNow = YouLevelNow + 1;
			ClassLevelAmount.TimeDeltaTimeFillAmound += Time.deltaTime * 0.25f;
			if (ClassLevelAmount.TimeDeltaTimeFillAmound >= 0 && ClassLevelAmount.TimeDeltaTimeFillAmound <= 0.08f && !ClassLevelAmount.LoopScore.isPlaying) {
				ClassLevelAmount.LoopScore.Play();
			}
			// The upper bound, target + 5, is far above any value reached, so this acts as
			// "reached the target".
			if (ClassLevelAmount.TimeDeltaTimeFillAmound >= ClassLevelAmount.PrisentFillLevelAmound && ClassLevelAmount.TimeDeltaTimeFillAmound <= ClassLevelAmount.PrisentFillLevelAmound + 5) {
				ClassLevelAmount.TimeDeltaTimeFillAmound = ClassLevelAmount.PrisentFillLevelAmound;
				ClassLevelAmount.LoopScore.Stop();
				ClassLevelAmount.CalculateDataLevel = false;
			}
			ClassLevelAmount.UI_YouLevelNow.text = "LeveL . " + YouLevelNow + " :";
			ClassLevelAmount.UI_NextLevelNow.text = "LeveL . " + ClassLevelAmount.NextLevelNow;
			ClassLevelAmount.FillLevelAmount.fillAmount = ClassLevelAmount.TimeDeltaTimeFillAmound / 1;
			// Both values are kept below 1; a stored target of exactly 1 becomes 0 here.
			ClassLevelAmount.TimeDeltaTimeFillAmound %= 1;
			ClassLevelAmount.PrisentFillLevelAmound %= 1;
			// Saves every frame while the bar animates.
			SaveData();
		}
		UI_My_Have_Moeny.text = MyHaveMoeny + " . EGP";
	}
	/// <summary>
	/// UseTimeWatch grows 15 per second and rolls over at 15, so TimeM rises about once a second.
	/// At 11 the countdown ends after roughly 11 s and requests the reset below in the same frame.
	/// </summary>
	void WatchAd() {
		// The watch button stays disabled while the countdown runs.
		ButtonGetMoreMoany[2].interactable = !TypeWatchAD[1];
		if (TypeWatchAD[1] == true) {
			WatchAdFillScreen.text = string.Empty;
			UseTimeWatch += Time.deltaTime * 15;
			// Shows TimeM in two digits: "0 : 07", "0 : 10".
			WatchAdFillScreen.text = "0 : " + TimeM.ToString("00");
			if (UseTimeWatch >= 15) {
				TimeM++;
				UseTimeWatch = 0;
			}
			if (TimeM >= 11) {
				TimeM = 0;
				UseTimeWatch = 0;
				TypeWatchAD[2] = true;
				TypeWatchAD[1] = false;
			}
		}
		// A one-shot reset: it clears both timers, shows the ready text and lowers its own flag.
		if (TypeWatchAD[2] == true) {
			TimeM = 0;
			UseTimeWatch = 0;
			WatchAdFillScreen.text = ". Watch Now .";
			TypeWatchAD[2] = false;
		}
	}
	/// <summary>
	/// The box is shown whenever AllowStartMassage is set. Code 0 clears and hides it; the other
	/// codes keep it up until HideTheMessageCanvas runs.
	/// </summary>
	void Fun_MessageCanvas() {
		ObjMessageCanvas.SetActive(AllowStartMassage);
		if (AllowStartMassage == true) {
			switch (NamberCanvas) {
				case 0:TextMassage.text = string.Empty;
				AllowStartMassage = false;
				break;
				case 1:TextMassage.text = "you don't have money";
				AllowStartMassage = true;
				break;
				case 2:TextMassage.text = "1 million purchased successfully";
				AllowStartMassage = true;
				break;
				case 4:TextMassage.text = "The operation succeeded";
				AllowStartMassage = true;
				break;
				case 5:TextMassage.text = "Sorry, Your purchase failed";
				AllowStartMassage = true;
				break;
				case 6:TextMassage.text = "You Now In LeveL Namber " + YouLevelNow + string.Empty;
				AllowStartMassage = true;
				break;
				case 7:TextMassage.text = "Now .. You Can Rent Any Weapon .. Go To Store Then Select The Weapon you Want";
				AllowStartMassage = true;
				break;
			}
		}
	}
	/// <summary>
	/// Activates exactly one of the three objects; any other value leaves all three unchanged.
	/// </summary>
	void VoidThisGiraphic() {
		switch (NamberGiraphic) {
			case 0:AllTigger[0].SetActive(true);
			AllTigger[1].SetActive(false);
			AllTigger[2].SetActive(false);
			break;
			case 1:AllTigger[0].SetActive(false);
			AllTigger[1].SetActive(true);
			AllTigger[2].SetActive(false);
			break;
			case 2:AllTigger[0].SetActive(false);
			AllTigger[1].SetActive(false);
			AllTigger[2].SetActive(true);
			break;
		}
	}
	/// <summary>
	/// Each group activates two of objects 0–7 and one of objects 8–11, so AllOBJLevels needs
	/// twelve entries. Objects 8–11 are never switched off here. Group 0, for example, shows 0, 1
	/// and 8.
	/// </summary>
	void RandomSelectLeveL() {
		if (namberSellectLevel == 0) {
			AllOBJLevels[0].SetActive(true);
			AllOBJLevels[1].SetActive(true);
			AllOBJLevels[2].SetActive(false);
			AllOBJLevels[3].SetActive(false);
			AllOBJLevels[4].SetActive(false);
			AllOBJLevels[5].SetActive(false);
			AllOBJLevels[6].SetActive(false);
			AllOBJLevels[7].SetActive(false);
			AllOBJLevels[8].SetActive(true);
		}
		if (namberSellectLevel == 1) {
			AllOBJLevels[0].SetActive(false);
			AllOBJLevels[1].SetActive(false);
			AllOBJLevels[2].SetActive(true);
			AllOBJLevels[3].SetActive(true);
			AllOBJLevels[4].SetActive(false);
			AllOBJLevels[5].SetActive(false);
			AllOBJLevels[6].SetActive(false);
			AllOBJLevels[7].SetActive(false);
			AllOBJLevels[9].SetActive(true);
		}
		if (namberSellectLevel == 2) {
			AllOBJLevels[0].SetActive(false);
			AllOBJLevels[1].SetActive(false);
			AllOBJLevels[2].SetActive(false);
			AllOBJLevels[3].SetActive(false);
			AllOBJLevels[4].SetActive(true);
			AllOBJLevels[5].SetActive(true);
			AllOBJLevels[6].SetActive(false);
			AllOBJLevels[7].SetActive(false);
			AllOBJLevels[10].SetActive(true);
		}
		if (namberSellectLevel == 3) {
			AllOBJLevels[0].SetActive(false);
			AllOBJLevels[1].SetActive(false);
			AllOBJLevels[2].SetActive(false);
			AllOBJLevels[3].SetActive(false);
			AllOBJLevels[4].SetActive(false);
			AllOBJLevels[5].SetActive(false);
			AllOBJLevels[6].SetActive(true);
			AllOBJLevels[7].SetActive(true);
			AllOBJLevels[11].SetActive(true);
		}
		for (int i = 0; i <= AllTextLevel.Length - 1; i++) {
			AllTextLevel[i].text = "LeveL : " + YouLevelNow;
		}
		// Every progress image shows the saved progress, for example 0.6.
		for (int i = 0; i < LodingCompileteLevel.Length; i++) {
			LodingCompileteLevel[i].fillAmount = ClassLevelAmount.PrisentFillLevelAmound;
		}
	}
	public void MainStart(bool OpeanMainStart) {
		SoundGame.Play();
		// Restarts the level bar animation from where its counter last stopped.
		ClassLevelAmount.CalculateDataLevel = true;
		Mains[0].SetActive(OpeanMainStart);
		Mains[1].SetActive(!OpeanMainStart);
	}
	public void MainCredits(bool OpeanCredits) {
		SoundGame.Play();
		Mains[1].SetActive(!OpeanCredits);
		Mains[2].SetActive(OpeanCredits);
	}
	public void OpenMainGetMoreMoney(bool OMGMM) {
		SoundGame.Play();
		MainGetMoreMoany[0].SetActive(OMGMM);
		// Closing the panel moves pending ad money into the balance; two closed ads add 140.
		if (OMGMM == false) {
			TypeWatchAD[0] = false;
			MyHaveMoeny += ManyMoneyCollected;
			ManyMoneyCollected = 0;
		}
		SaveData();
	}
	/// <summary>
	/// namberLevel is both the loading sprite index and the scene build index, so the two arrays
	/// must line up.
	/// </summary>
	public void PlayLevel(int namberLevel) {
		SoundGame.Play();
		ImageLoading.gameObject.SetActive(true);
		ImageLoading.sprite = AllImageLoading[namberLevel];
		MusicMainMenu[namberNusic].Play();
		AnimCanvas.SetTrigger("Loading");
		// The scene loads 28 seconds later, while the loading animation and music play; LevelToPlay
		// must be set before that delay ends, and it is set right after this call.
		Invoke("StartPlay", 28f);
		LevelToPlay = namberLevel;
	}
	void StartPlay() {
		// Saves armor, rentals and graphics before the scene is replaced.
		SaveData();
		SceneManager.LoadScene(LevelToPlay);
	}
	public void OpeanURLMyGame(string OpeanURL) {
		SoundGame.Play();
		Application.OpenURL(OpeanURL);
	}
	/// <summary>
	/// Maps 0, 1 and 2 to the Fastest, Simple and Beautiful quality levels. Other values are stored
	/// but change neither the quality nor the objects.
	/// </summary>
	public void ButtonNamberGiraphic(int ThisVoidNamberGiraphic) {
		SoundGame.Play();
		NamberGiraphic = ThisVoidNamberGiraphic;
		if (ThisVoidNamberGiraphic == 0) {
			QualitySettings.currentLevel = QualityLevel.Fastest;
		}
		if (ThisVoidNamberGiraphic == 1) {
			QualitySettings.currentLevel = QualityLevel.Simple;
		}
		if (ThisVoidNamberGiraphic == 2) {
			QualitySettings.currentLevel = QualityLevel.Beautiful;
		}
		VoidThisGiraphic();
		SaveData();
	}
	/// <summary>
	/// Code 0 also makes Fun_MessageCanvas clear the text if the box is raised again without a new
	/// code.
	/// </summary>
	public void HideTheMessageCanvas() {
		NamberCanvas = 0;
		AllowStartMassage = false;
	}
	/// <summary>
	/// Three tabs: each button disables itself and shows its own panel (1, 2 or 5), and re-enables
	/// the other two.
	/// </summary>
	public void ButtonInMainGetMoreMoney(int NamberButton) {
		SoundGame.Play();
		if (NamberButton == 0) {
			ButtonGetMoreMoany[0].interactable = false;
			ButtonGetMoreMoany[1].interactable = true;
			ButtonGetMoreMoany[4].interactable = true;
			MainGetMoreMoany[1].SetActive(true);
			MainGetMoreMoany[2].SetActive(false);
			MainGetMoreMoany[5].SetActive(false);
		}
		if (NamberButton == 1) {
			ButtonGetMoreMoany[0].interactable = true;
			ButtonGetMoreMoany[1].interactable = false;
			ButtonGetMoreMoany[4].interactable = true;
			MainGetMoreMoany[1].SetActive(false);
			MainGetMoreMoany[2].SetActive(true);
			MainGetMoreMoany[5].SetActive(false);
		}
		if (NamberButton == 2) {
			ButtonGetMoreMoany[0].interactable = true;
			ButtonGetMoreMoany[1].interactable = true;
			ButtonGetMoreMoany[4].interactable = false;
			MainGetMoreMoany[1].SetActive(false);
			MainGetMoreMoany[2].SetActive(false);
			MainGetMoreMoany[5].SetActive(true);
		}
	}
	/// <summary>
	/// Opening shows the interstitial, preloads the next one, swaps panel 4 for panel 3, brings
	/// panel 4 back after 2 s and starts the countdown. Closing credits 70 to the pending total,
	/// not the balance.
	/// </summary>
	public void MainMyAd(bool OpeanOrClose) {
		SoundGame.Play();
		if (OpeanOrClose == true) {
			AdmobAd.Instance().ShowInterstitialAd();
			AdmobAd.Instance().LoadInterstitialAd(true);
			MainGetMoreMoany[4].SetActive(false);
			MainGetMoreMoany[3].SetActive(true);
			Invoke("TureTheButton", 2f);
			TypeWatchAD[1] = true;
		} else {
			MainGetMoreMoany[3].SetActive(false);
			ManyMoneyCollected += 70;
			UI_Money_collected.text = ManyMoneyCollected + ".EGP";
			SoundByed.Play();
			NamberCanvas = 4;
			AllowStartMassage = true;
		}
		SaveData();
	}
	void TureTheButton() {
		MainGetMoreMoany[4].SetActive(true);
	}
	/// <summary>
	/// Stores the choice in the static flag, so the next Start of this scene reopens the map.
	/// </summary>
	public void ViewMap(bool ViewThisMap) {
		SoundGame.Play();
		BolleanMainMenu = ViewThisMap;
		Mains[3].SetActive(ViewThisMap);
		Mains[4].SetActive(!ViewThisMap);
		if (ViewThisMap == true) {
			BuutonInAllMain[0].interactable = false;
			BuutonInAllMain[1].interactable = true;
		} else {
			BuutonInAllMain[0].interactable = true;
			BuutonInAllMain[1].interactable = false;
		}
	}
	/// <summary>
	/// The weapon branch resets the index to 0 and loads the AK stats, since stepping left from 0
	/// does nothing. Any value other than 0 or 1 changes nothing.
	/// </summary>
	public void SellectTyapStore(int NamberSellect) {
		SoundGame.Play();
		if (NamberSellect == 0) {
			SellectWeapon = true;
			SellectArmor = false;
			SellectBeadAid = false;
			Namber_WeaponStore = 0;
			SelectLeftOrRight(false);
		} else if (NamberSellect == 1) {
			SellectWeapon = false;
			SellectArmor = true;
			// Weapon and armor share Namber_WeaponStore, so entering the armor store resets it to
			// 0; going back resets it too and shows the weapon at 0, the one BuydThis then sells.
			Namber_WeaponStore = 0;
			SellectBeadAid = false;
		}
	}
	/// <summary>
	/// Right moves while the index is at most 3 and left while it is at least 1, so the index stays
	/// within 0–4.
	/// </summary>
	public void SelectLeftOrRight(bool LorR) {
		if (SellectWeapon == true) {
			if (LorR == true && Namber_WeaponStore <= 3) {
				Namber_WeaponStore++;
			}
			if (LorR == false && Namber_WeaponStore >= 1) {
				Namber_WeaponStore--;
			}
			if (Namber_WeaponStore == 0) {
				DataThisTheWapean.StringNameWeapon = "AK";
				DataThisTheWapean.AllText[1] = 1;
				DataThisTheWapean.AllText[2] = 0.3f;
				DataThisTheWapean.AllText[3] = 0.12f;
				// AK heat is 7.5 for levels 0–2 and 15 from level 3; negative levels set neither.
				if (YouLevelNow >= 0 && YouLevelNow <= 2) {
					DataThisTheWapean.AllText[4] = 7.5f;
				} else if (YouLevelNow >= 3) {
					DataThisTheWapean.AllText[4] = 15f;
				}
				DataThisTheWapean.AllText[5] = 20f;
				DataThisTheWapean.AllText[6] = 8000;
				DataThisTheWapean.Price.text = "Buying succeeded.";
				DataThisTheWapean.ButtonSell.interactable = false;
				AllImageAmount_WeaponFeatures[0].fillAmount = 0.3f;
				AllImageAmount_WeaponFeatures[1].fillAmount = 0.2f;
				AllImageAmount_WeaponFeatures[2].fillAmount = 0.2f;
				AllImageAmount_WeaponFeatures[3].fillAmount = 0.1f;
				AllImageAmount_WeaponFeatures[4].enabled = false;
				AllImageAmount_WeaponFeatures[5].enabled = true;
			}
			if (Namber_WeaponStore == 1) {
				DataThisTheWapean.StringNameWeapon = "MP5K";
				DataThisTheWapean.AllText[1] = 2f;
				DataThisTheWapean.AllText[2] = 0.2f;
				DataThisTheWapean.AllText[3] = 0.15f;
				DataThisTheWapean.AllText[4] = 13f;
				DataThisTheWapean.AllText[5] = 15;
				DataThisTheWapean.AllText[6] = 140f;
				DataThisTheWapean.ButtonSell.interactable = true;
				AllImageAmount_WeaponFeatures[0].fillAmount = 0.2f;
				AllImageAmount_WeaponFeatures[1].fillAmount = 0.15f;
				AllImageAmount_WeaponFeatures[2].fillAmount = 0.15f;
				AllImageAmount_WeaponFeatures[3].fillAmount = 0.15f;
				AllImageAmount_WeaponFeatures[4].enabled = true;
				AllImageAmount_WeaponFeatures[5].enabled = true;
			}
			if (Namber_WeaponStore == 2) {
				DataThisTheWapean.StringNameWeapon = "L85A2";
				DataThisTheWapean.AllText[1] = 3;
				DataThisTheWapean.AllText[2] = 0.3f;
				DataThisTheWapean.AllText[3] = 0.2f;
				DataThisTheWapean.AllText[4] = 12f;
				DataThisTheWapean.AllText[5] = 20;
				DataThisTheWapean.AllText[6] = 224f;
				DataThisTheWapean.ButtonSell.interactable = true;
				AllImageAmount_WeaponFeatures[0].fillAmount = 0.3f;
				AllImageAmount_WeaponFeatures[1].fillAmount = 0.2f;
				AllImageAmount_WeaponFeatures[2].fillAmount = 0.12f;
				AllImageAmount_WeaponFeatures[3].fillAmount = 0.2f;
				AllImageAmount_WeaponFeatures[4].enabled = true;
				AllImageAmount_WeaponFeatures[5].enabled = true;
			}
			if (Namber_WeaponStore == 3) {
				DataThisTheWapean.StringNameWeapon = "CZ805";
				DataThisTheWapean.AllText[1] = 4;
				DataThisTheWapean.AllText[2] = 0.13f;
				DataThisTheWapean.AllText[3] = 0.15f;
				DataThisTheWapean.AllText[4] = 10;
				DataThisTheWapean.AllText[5] = 28f;
				DataThisTheWapean.AllText[6] = 840;
				DataThisTheWapean.ButtonSell.interactable = true;
				AllImageAmount_WeaponFeatures[0].fillAmount = 0.13f;
				AllImageAmount_WeaponFeatures[1].fillAmount = 0.15f;
				AllImageAmount_WeaponFeatures[2].fillAmount = 0.1f;
				AllImageAmount_WeaponFeatures[3].fillAmount = 0.28f;
				AllImageAmount_WeaponFeatures[4].enabled = true;
				AllImageAmount_WeaponFeatures[5].enabled = true;
			}
			if (Namber_WeaponStore == 4) {
				DataThisTheWapean.StringNameWeapon = "M4";
				DataThisTheWapean.AllText[1] = 5;
				DataThisTheWapean.AllText[2] = 0.1f;
				DataThisTheWapean.AllText[3] = 0.1f;
				DataThisTheWapean.AllText[4] = 7f;
				DataThisTheWapean.AllText[5] = 35;
				DataThisTheWapean.AllText[6] = 1280f;
				DataThisTheWapean.ButtonSell.interactable = true;
				AllImageAmount_WeaponFeatures[0].fillAmount = 0.1f;
				AllImageAmount_WeaponFeatures[1].fillAmount = 0.1f;
				AllImageAmount_WeaponFeatures[2].fillAmount = 0.07f;
				AllImageAmount_WeaponFeatures[3].fillAmount = 0.35f;
				AllImageAmount_WeaponFeatures[4].enabled = true;
				AllImageAmount_WeaponFeatures[5].enabled = false;
			}
		}
	}
	/// <summary>
	/// Keeps the index within 0–2 for the three armors; the price, sprite and durability follow
	/// next frame in SellectedTypeSore.
	/// </summary>
	public void SelectLeftOrRightArmor(bool LorR) {
		if (SellectArmor == true) {
			if (LorR == true && Namber_WeaponStore <= 1) {
				Namber_WeaponStore++;
			}
			if (LorR == false && Namber_WeaponStore >= 1) {
				Namber_WeaponStore--;
			}
		}
	}
	void PlayAudioGetItWeaon() {
		AudioGetItWeapon.Play();
	}
	/// <summary>
	/// For weapons 1–4, the price is AllText[6]. With 500 money and weapon 2 at 224, the balance
	/// drops to 276 and AllBuy becomes {0,0,1,0,0}. Weapon 0 has no branch here.
	/// </summary>
	public void BuydThis() {
		if (SellectWeapon == true) {
			if (Namber_WeaponStore == 1) {
				if (MyHaveMoeny >= DataThisTheWapean.AllText[6]) {
					Debug.Log(DataThisTheWapean.AllText[6]);
					MyHaveMoeny -= DataThisTheWapean.AllText[6];
					AllBuy[0] = 0;
					AllBuy[1] = 1;
					AllBuy[2] = 0;
					AllBuy[3] = 0;
					AllBuy[4] = 0;
					SoundByed.Play();
					Invoke("PlayAudioGetItWeaon", 0.3f);
					EffectMoeny.Play();
					DataThisTheWapean.ButtonSell.gameObject.SetActive(false);
					Text_youRente.gameObject.SetActive(true);
				} else if (MyHaveMoeny <= DataThisTheWapean.AllText[6]) {
					NamberCanvas = 1;
					AllowStartMassage = true;
				}
			}
			if (Namber_WeaponStore == 2) {
				if (MyHaveMoeny >= DataThisTheWapean.AllText[6]) {
					Debug.Log(DataThisTheWapean.AllText[6]);
					MyHaveMoeny -= DataThisTheWapean.AllText[6];
					AllBuy[0] = 0;
					AllBuy[1] = 0;
					AllBuy[2] = 1;
					AllBuy[3] = 0;
					AllBuy[4] = 0;
					Invoke("PlayAudioGetItWeaon", 0.3f);
					SoundByed.Play();
					EffectMoeny.Play();
					DataThisTheWapean.ButtonSell.gameObject.SetActive(false);
					Text_youRente.gameObject.SetActive(true);
				} else if (MyHaveMoeny <= DataThisTheWapean.AllText[6]) {
					NamberCanvas = 1;
					AllowStartMassage = true;
				}
			}
			if (Namber_WeaponStore == 3) {
				if (MyHaveMoeny >= DataThisTheWapean.AllText[6]) {
					Debug.Log(DataThisTheWapean.AllText[6]);
					MyHaveMoeny -= DataThisTheWapean.AllText[6];
					AllBuy[0] = 0;
					AllBuy[1] = 0;
					AllBuy[2] = 0;
					AllBuy[3] = 1;
					AllBuy[4] = 0;
					Invoke("PlayAudioGetItWeaon", 0.3f);
					SoundByed.Play();
					EffectMoeny.Play();
					DataThisTheWapean.ButtonSell.gameObject.SetActive(false);
					Text_youRente.gameObject.SetActive(true);
				} else if (MyHaveMoeny <= DataThisTheWapean.AllText[6]) {
					NamberCanvas = 1;
					AllowStartMassage = true;
				}
			}
			if (Namber_WeaponStore == 4) {
				if (MyHaveMoeny >= DataThisTheWapean.AllText[6]) {
					Debug.Log(DataThisTheWapean.AllText[6]);
					MyHaveMoeny -= DataThisTheWapean.AllText[6];
					AllBuy[0] = 0;
					AllBuy[1] = 0;
					AllBuy[2] = 0;
					AllBuy[3] = 0;
					AllBuy[4] = 1;
					Invoke("PlayAudioGetItWeaon", 0.3f);
					SoundByed.Play();
					EffectMoeny.Play();
					DataThisTheWapean.ButtonSell.gameObject.SetActive(false);
					Text_youRente.gameObject.SetActive(true);
				} else if (MyHaveMoeny <= DataThisTheWapean.AllText[6]) {
					NamberCanvas = 1;
					AllowStartMassage = true;
				}
			}
			SaveData();
		}
		if (SellectArmor == true) {
			// At exactly the price, this raises the "no money" message, then the purchase below
			// clears it: 290 money buys armor 0 at 290, leaving 0 money and 100 armor.
			if (MyHaveMoeny <= DataThisTheWapean.PriceArmor) {
				NamberCanvas = 1;
				AllowStartMassage = true;
			}
			if (Namber_WeaponStore == 0) {
				if (MyHaveMoeny >= DataThisTheWapean.PriceArmor) {
					Debug.Log(DataThisTheWapean.PriceArmor);
					NamberCanvas = 0;
					AllowStartMassage = false;
					MyHaveMoeny -= DataThisTheWapean.PriceArmor;
					// The durability index also sets the bar color through AllColroArmor.
					NamberDurability = 0;
					PrisentArmor = 100;
					AudioGetItArmor.Play();
					EffectMoeny.Play();
				}
			}
			if (Namber_WeaponStore == 1) {
				if (MyHaveMoeny >= DataThisTheWapean.PriceArmor) {
					Debug.Log(DataThisTheWapean.PriceArmor);
					NamberCanvas = 0;
					AllowStartMassage = false;
					MyHaveMoeny -= DataThisTheWapean.PriceArmor;
					NamberDurability = 1;
					PrisentArmor = 100;
					AudioGetItArmor.Play();
					EffectMoeny.Play();
				}
			}
			if (Namber_WeaponStore == 2) {
				if (MyHaveMoeny >= DataThisTheWapean.PriceArmor) {
					Debug.Log(DataThisTheWapean.PriceArmor);
					NamberCanvas = 0;
					AllowStartMassage = false;
					MyHaveMoeny -= DataThisTheWapean.PriceArmor;
					NamberDurability = 2;
					PrisentArmor = 100;
					AudioGetItArmor.Play();
					EffectMoeny.Play();
				}
			}
			SaveData();
		}
	}
}
