/*
 * Exercises the main menu scene. Each test opens it through Menu with an optional saved-game
 * callback, then clicks, slides or changes reachability, and reads the show and prefs dumps and
 * fields by path. Money, armour, weapon ownership, level and graphics choice are kept in
 * PlayerPrefs, so both the screen and the saved keys are checked. Several tests reload scene 0
 * with Engine.LoadScene to see what a fresh opening reads back.
 */
using UnityEngine;
using Xunit;

// The main menu, build index 0.
public class MenuTests
{
    /// <summary>
    /// Starts build index 0 with the optional setup, then runs one second so the menu's start-up is
    /// done before any click.
    /// </summary>
    static void Menu(System.Action savedGame = null)
    {
        Play.Start(0, 1, savedGame);
        Play.Do("run 1");
    }

    [Fact]
    public void Opening()
    {
        Menu(() =>
        {
            PlayerPrefs.SetInt("YouLevelNow", 3);
            PlayerPrefs.SetFloat("SaveMyMoany", 200);
            PlayerPrefs.SetFloat("ThisYouReward", 70);
            PlayerPrefs.SetFloat("PrisentArmor", 50);
            PlayerPrefs.SetInt("NamberDurability", 1);
            PlayerPrefs.SetFloat("PrsintFillBar", 0.5f);
        });
        // 200 saved money plus the 70 reward shows as 270.
        Assert.Contains("UI_My_Have_Moeny: 270 . EGP", Play.Do("show"));
        Assert.Equal("50", Play.Get("HomeMainMenu.PrisentArmor"));
        Assert.Equal("1", Play.Get("HomeMainMenu.NamberDurability"));
        // Level 3 takes map layout 2, and of the layouts' extras only its own.
        Assert.Equal("True", Play.Get("HomeMainMenu.AllOBJLevels[4].activeSelf"));
        // Of extras 8 to 11, only index 10 is on.
        Assert.Equal("False False True False", Play.Get("HomeMainMenu.AllOBJLevels[8].activeSelf") + " " + Play.Get("HomeMainMenu.AllOBJLevels[9].activeSelf")
            + " " + Play.Get("HomeMainMenu.AllOBJLevels[10].activeSelf") + " " + Play.Get("HomeMainMenu.AllOBJLevels[11].activeSelf"));
        Assert.Contains("AllTextLevel[0]: LeveL : 3", Play.Do("show"));
        // The ad button follows this machine's network.
        Assert.Equal(System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable().ToString(), Play.Get("HomeMainMenu.ButtonGetMoreMoany[3].interactable"));

        Play.Do("click HomeMainMenu.MainStart true", "run 3");
        // After the start panel has been open three seconds, the level fill shows the saved 0.5
        // and the level line reads 3.
        Assert.Equal(0.5f, Play.Number("HomeMainMenu.ClassLevelAmount.FillLevelAmount.fillAmount"), 3);
        Assert.Contains("UI_YouLevelNow: LeveL . 3 :", Play.Do("show"));

        // The reward is paid once: the next opening finds the money already saved.
        Assert.DoesNotContain("ThisYouReward", Play.Do("prefs"));
        // A fresh opening must still show 270. Seeing 340 would mean the reward was added twice.
        Engine.LoadScene(0);
        Play.Do("run 1");
        Assert.Contains("UI_My_Have_Moeny: 270 . EGP", Play.Do("show"));
    }

    [Fact]
    public void WifiIconBlinksWhileOffline()
    {
        Menu();
        Application.internetReachability = NetworkReachability.NotReachable;
        bool shown = false, hidden = false;
        // Twenty samples 0.1 s apart must catch the wifi icon both on and off, while the ad button
        // at index 3 is disabled.
        for (int i = 0; i < 20; i++)
        {
            Play.Do("run 0.1");
            if (Play.Get("HomeMainMenu.ObjWiFi.activeSelf") == "True") shown = true; else hidden = true;
        }
        Assert.True(shown && hidden);
        Assert.Equal("False", Play.Get("HomeMainMenu.ButtonGetMoreMoany[3].interactable"));
        // Back online, after half a second the icon stays off and the button works again.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Play.Do("run 0.5");
        Assert.Equal("False", Play.Get("HomeMainMenu.ObjWiFi.activeSelf"));
        Assert.Equal("True", Play.Get("HomeMainMenu.ButtonGetMoreMoany[3].interactable"));
    }

    [Fact]
    public void WeaponStore()
    {
        Menu(() => PlayerPrefs.SetFloat("SaveMyMoany", 150));
        // One step right from the AK shows the MP5K at 140 rent.
        Play.Do("click HomeMainMenu.SellectTyapStore 0", "click HomeMainMenu.SelectLeftOrRight true", "run 0.1");
        string shown = Play.Do("show");
        Assert.Contains("NameWeapon: MP5K", shown);
        Assert.Contains("PowerShooting: PowerShooting : 15 %", shown);
        Assert.Contains("Price: Rent :140.EGP", shown);

        // Renting leaves 150 − 140 = 10. It saves ThisAllBuy2 as owned, clears ThisAllBuy1, and
        // hides the sell button.
        Play.Do("click HomeMainMenu.BuydThis", "run 0.1");
        Assert.Contains("UI_My_Have_Moeny: 10 . EGP", Play.Do("show"));
        Assert.Contains("ThisAllBuy2 = 1", Play.Do("prefs"));
        Assert.Contains("ThisAllBuy1 = 0", Play.Do("prefs"));
        Assert.Equal("False", Play.Get("HomeMainMenu.DataThisTheWapean.ButtonSell.gameObject.activeSelf"));
    }

    [Fact]
    public void BackFromTheArmourStoreTheWeaponShownIsTheOneSold()
    {
        Menu(() => PlayerPrefs.SetFloat("SaveMyMoany", 9000));
        // Two armour steps are made before switching back to the weapon tab.
        Play.Do("click HomeMainMenu.SellectTyapStore 1", "click HomeMainMenu.SelectLeftOrRightArmor true", "click HomeMainMenu.SelectLeftOrRightArmor true");
        Play.Do("click HomeMainMenu.SellectTyapStore 0", "run 0.1");
        Assert.Contains("NameWeapon: AK", Play.Do("show"));
        // The AK shown is owned: buying takes nothing.
        Play.Do("click HomeMainMenu.BuydThis", "run 0.1");
        Assert.Contains("UI_My_Have_Moeny: 9000 . EGP", Play.Do("show"));
        Assert.Contains("ThisAllBuy1 = 1", Play.Do("prefs"));
    }

    [Fact]
    public void RentingWithTooLittleMoneyOrTheOwnedAkBuysNothing()
    {
        // 139 is one short of the MP5K's 140 rent.
        Menu(() => PlayerPrefs.SetFloat("SaveMyMoany", 139));
        // The store opens on the AK, which is owned.
        Play.Do("click HomeMainMenu.SellectTyapStore 0", "click HomeMainMenu.BuydThis", "run 0.1");
        Assert.Contains("NameWeapon: AK", Play.Do("show"));
        // Buying the owned AK reports success without the warning message.
        Assert.Contains("Price: Buying succeeded.", Play.Do("show"));
        Assert.DoesNotContain("TextMassage", Play.Do("show"));

        // One step right, then buying with 139 against 140: the warning shows, the money is
        // unchanged, and the AK stays owned.
        Play.Do("click HomeMainMenu.SelectLeftOrRight true", "click HomeMainMenu.BuydThis", "run 0.1");
        string shown = Play.Do("show");
        Assert.Contains("TextMassage: you don't have money", shown);
        Assert.Contains("UI_My_Have_Moeny: 139 . EGP", shown);
        Assert.Contains("ThisAllBuy1 = 1", Play.Do("prefs"));

        // Browsing stops at the M4, the fifth weapon.
        for (int i = 0; i < 6; i++) Play.Do("click HomeMainMenu.SelectLeftOrRight true");
        Play.Do("run 0.1");
        Assert.Contains("NameWeapon: M4", Play.Do("show"));
    }

    [Fact]
    public void ArmourStore()
    {
        Menu(() => PlayerPrefs.SetFloat("SaveMyMoany", 600));
        // With 600, the first armour step shows tier price 580.
        Play.Do("click HomeMainMenu.SellectTyapStore 1", "click HomeMainMenu.SelectLeftOrRightArmor true", "run 0.1");
        Assert.Contains("UI_PriceArmor: Price : 580 .EGP", Play.Do("show"));
        // Buying leaves 20, fills armour to 100% and saves durability 1.
        Play.Do("click HomeMainMenu.BuydThis", "run 0.1");
        string shown = Play.Do("show");
        Assert.Contains("TextArmor: 100%", shown);
        Assert.Contains("UI_My_Have_Moeny: 20 . EGP", shown);
        string prefs = Play.Do("prefs");
        Assert.Contains("NamberDurability = 1", prefs);
        Assert.Contains("PrisentArmor = 100", prefs);

        // Full armour: the next opening disables buying.
        Engine.LoadScene(0);
        Play.Do("run 0.1");
        // The buy button is disabled and its text reads ".Full Armor.".
        Assert.Equal("False", Play.Get("HomeMainMenu.ButtonBuyArmor.interactable"));
        Assert.Equal(".Full Armor.", Play.Get("HomeMainMenu.UI_ButtonBuyArmor.text"));

        // Armour used up in a level below 0 opens the menu at 0.
        Menu(() => PlayerPrefs.SetFloat("PrisentArmor", -5));
        Play.Do("click HomeMainMenu.SellectTyapStore 1", "run 0.1");
        // The menu shows 0 for the saved -5, both in its field and in the armour text.
        Assert.Equal("0", Play.Get("HomeMainMenu.PrisentArmor"));
        Assert.Contains("TextArmor: 0%", Play.Do("show"));
    }

    [Theory]
    [InlineData(0, 290, 25, 0)]
    [InlineData(2, 870, 100, 2)]
    public void ArmourTierSetsPriceDurabilityAndExactMoneyBuys(int tier, int price, int durability, int saved)
    {
        // Tier 0 costs 290 with 25 % durability and saves 0. Tier 2 costs 870 with 100 % and saves
        // 2. The saved money equals the price, so an exact amount must be enough and the balance
        // ends at 0.
        Menu(() => PlayerPrefs.SetFloat("SaveMyMoany", price));
        Play.Do("click HomeMainMenu.SellectTyapStore 1");
        for (int i = 0; i < tier; i++) Play.Do("click HomeMainMenu.SelectLeftOrRightArmor true");
        Play.Do("run 0.1");
        Assert.Contains("Durability: Durability : " + durability + " %", Play.Do("show"));
        Play.Do("click HomeMainMenu.BuydThis", "run 0.1");
        Assert.Contains("UI_My_Have_Moeny: 0 . EGP", Play.Do("show"));
        Assert.Contains("NamberDurability = " + saved, Play.Do("prefs"));
    }

    [Fact]
    public void MoneyFromAds()
    {
        // Ads are watched online.
        Menu(() => Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork);
        Play.Do("click HomeMainMenu.OpenMainGetMoreMoney true");
        // Opening the ad panel reports an interstitial ad in the click's output, and a second
        // later the watch button at index 2 is disabled.
        Assert.Contains("interstitial ad shown", Play.Do("click HomeMainMenu.MainMyAd true"));
        Play.Do("run 1");
        Assert.Equal("False", Play.Get("HomeMainMenu.ButtonGetMoreMoany[2].interactable"));
        // After two closing clicks, 140 shows as collected but the balance stays 0. Closing the
        // get-more-money panel adds it.
        Play.Do("click HomeMainMenu.MainMyAd false", "click HomeMainMenu.MainMyAd false", "run 0.1");
        Assert.Contains("UI_Money_collected: 140.EGP", Play.Do("show"));
        Assert.Contains("UI_My_Have_Moeny: 0 . EGP", Play.Do("show"));
        Play.Do("click HomeMainMenu.OpenMainGetMoreMoney false", "run 0.1");
        Assert.Contains("UI_My_Have_Moeny: 140 . EGP", Play.Do("show"));

        // The countdown after an ad: the watch button comes back 11 seconds later.
        Play.Do("run 11");
        Assert.Equal("True", Play.Get("HomeMainMenu.ButtonGetMoreMoany[2].interactable"));
        Assert.Equal(". Watch Now .", Play.Get("HomeMainMenu.WatchAdFillScreen.text"));
    }

    [Fact]
    public void GraphicsQuality()
    {
        Menu();
        // Button 0 sets quality Fastest, lights toggle 0 and saves 0.
        Play.Do("click HomeMainMenu.ButtonNamberGiraphic 0");
        Assert.StartsWith("scene 0 timeScale 1 quality Fastest", Play.Do("show"));
        Assert.Equal("True", Play.Get("HomeMainMenu.AllTigger[0].activeSelf"));
        Assert.Equal("False", Play.Get("HomeMainMenu.AllTigger[1].activeSelf"));
        Assert.Contains("GiraphicThisGame = 0", Play.Do("prefs"));

        // In level 1 (30 s of loading covered), choice 2 sets quality Simple, moves the lit toggle
        // from 0 to 2 and saves 2.
        Play.Do("click HomeMainMenu.PlayLevel 1", "run 30");
        Assert.Equal("True", Play.Get("MainStop.BoolsGerphic[0].activeSelf"));
        Play.Do("click MainStop.SelectGerphic 2");
        Assert.Contains("quality Simple", Play.Do("show"));
        Assert.Equal("False", Play.Get("MainStop.BoolsGerphic[0].activeSelf"));
        Assert.Equal("True", Play.Get("MainStop.BoolsGerphic[2].activeSelf"));
        Assert.Contains("GiraphicThisGame = 2", Play.Do("prefs"));

        // The menu opens on the choice saved.
        Play.Do("click MainStop.ButtonNextLevel true", "run 1");
        // The menu reopens at quality Beautiful with toggle 2 lit.
        Assert.StartsWith("scene 0 timeScale 1 quality Beautiful", Play.Do("show"));
        Assert.Equal("True", Play.Get("HomeMainMenu.AllTigger[2].activeSelf"));
        Assert.Contains("GiraphicThisGame = 2", Play.Do("prefs"));
    }

    [Fact]
    public void MenuPanels()
    {
        Menu();
        // Each panel button leaves its own panel in Mains active.
        Play.Do("click HomeMainMenu.MainStart true");
        Assert.Equal("True", Play.Get("HomeMainMenu.Mains[0].activeSelf"));
        Assert.Equal("False", Play.Get("HomeMainMenu.Mains[1].activeSelf"));
        Play.Do("click HomeMainMenu.MainCredits true");
        Assert.Equal("True", Play.Get("HomeMainMenu.Mains[2].activeSelf"));
        // Tab 2 of the get-money panel opens panel 5 and disables button 4.
        Play.Do("click HomeMainMenu.ButtonInMainGetMoreMoney 2");
        Assert.Equal("True", Play.Get("HomeMainMenu.MainGetMoreMoany[5].activeSelf"));
        Assert.Equal("False", Play.Get("HomeMainMenu.ButtonGetMoreMoany[4].interactable"));
        // Opening a link echoes the given address in the click's output.
        Assert.Contains("OpenURL: https://example.com/more", Play.Do("click HomeMainMenu.OpeanURLMyGame https://example.com/more"));
        // The map view opens panel 3 and disables the first main button.
        Play.Do("click HomeMainMenu.ViewMap true");
        Assert.Equal("True", Play.Get("HomeMainMenu.Mains[3].activeSelf"));
        Assert.Equal("False", Play.Get("HomeMainMenu.BuutonInAllMain[0].interactable"));
    }

    [Theory]
    [InlineData(2, "You Now In LeveL Namber 2")]
    [InlineData(3, "Now .. You Can Rent Any Weapon .. Go To Store Then Select The Weapon you Want")]
    public void LevelNoticeOnTheMap(int level, string notice)
    {
        // The notice for the saved level appears on a fresh opening after the map has been viewed.
        Menu(() => PlayerPrefs.SetInt("YouLevelNow", level));
        Play.Do("click HomeMainMenu.ViewMap true");
        Engine.LoadScene(0);
        Play.Do("run 0.1");
        Assert.Contains("TextMassage: " + notice, Play.Do("show"));
        // Hiding the notice removes its text and deactivates the message canvas.
        Play.Do("click HomeMainMenu.HideTheMessageCanvas", "run 0.1");
        Assert.DoesNotContain("TextMassage", Play.Do("show"));
        Assert.Equal("False", Play.Get("HomeMainMenu.ObjMessageCanvas.activeSelf"));
    }

    [Fact]
    public void PlayLoadsTheLevelAfterTheLoadingScreen()
    {
        Menu();
        Play.Do("click HomeMainMenu.PlayLevel 2");
        // Choosing level 2 shows loading image 2.
        Assert.Equal("True", Play.Get("HomeMainMenu.ImageLoading.gameObject.activeSelf"));
        Assert.Equal("AllImageLoading[2]", Play.Get("HomeMainMenu.ImageLoading.sprite"));
        // At 27.9 s the menu is still loaded. By 28.1 s scene 2 is, and MainStop reads level 2.
        Play.Do("run 27.9");
        Assert.StartsWith("scene 0", Play.Do("show"));
        Play.Do("run 0.2");
        Assert.StartsWith("scene 2", Play.Do("show"));
        Assert.Equal("2", Play.Get("MainStop.NamberLevel"));
    }

    [Fact]
    public void ShareHandsATextIntentToAChooser()
    {
        Menu();
        // The share click must start a chooser around a SEND intent of type text/plain. Its
        // subject equals the component's Subject field, and its text is the app's store page link.
        string output = Play.Do("click ShareAndRate.OnAndroidTextSharingClick", "run 0.1");
        Assert.Contains("startActivity: chooser \"Share in    \" action=android.intent.action.SEND type=text/plain", output);
        Assert.Contains("android.intent.extra.SUBJECT = " + Play.Get("ShareAndRate.Subject"), output);
        Assert.Contains("android.intent.extra.TEXT = https://play.google.com/store/apps/details?id=com.example.app", output);
    }
}
