/*
 * Drives the on-foot levels through the Play helper. Each test starts a scene with a prepared
 * saved game and feeds commands such as presses, clicks, mouse axes and timed runs. It then reads
 * fields by dotted path, or scans the text returned by the show and prefs commands. FireFor and
 * EmptyMagazine build firing on Play.Do so that each burst ends with the fire button released.
 * Values come back as strings: booleans read "True" or "False", and Play.Number turns numeric
 * fields into floats for range checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The levels on foot: level 1 of the saved game plays on foot in build index 1.
public class FootTests
{
    /// <summary>
    /// Holds fire for the given game time and lets go.
    /// </summary>
    static void FireFor(float seconds)
    {
        // The seconds are formatted with the invariant culture so that a comma-decimal locale
        // cannot turn 0.5 into "0,5" inside the run command.
        Play.Do("press FireButton", "run " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture), "release FireButton");
    }

    // Fires, letting the gun cool whenever it overheats, until the magazine is empty.
    static void EmptyMagazine()
    {
        // Loops on the live ammo count, not a fixed number of bursts, because overheating
        // interrupts firing.
        while (Play.Number("Player.WP.Ammo") > 0)
        {
            FireFor(1);
            // A hidden fire button marks an overheated gun, so six seconds are run to let it cool.
            // Without this, bursts would fall on a button whose IsPressed stays false while the
            // object is inactive.
            if (Play.Get("Player.WP.ButtonFireGun.gameObject.activeSelf") == "False") Play.Do("run 6");
        }
    }

    /// <summary>
    /// Level 1 saved and build index 1 loaded.
    /// </summary>
    [Fact]
    public void LevelStartPausesOnTheBriefingThenTheGeneralSpeaks()
    {
        Play.Start(1, 1, () => PlayerPrefs.SetInt("YouLevelNow", 1));
        Play.Do("run 2");
        string briefing = Play.Do("show");
        // After two seconds the briefing holds time at timeScale 0 and shows the kill target and
        // the price per kill.
        Assert.Contains("timeScale 0", briefing);
        Assert.Contains("ManyKill: • Kill <color=red> 4 </color> Terrorist .", briefing);
        Assert.Contains("50.EGP </color> For Each Terrorist You kill .", briefing);
        // The mode-1 player object is slot 1 of AllObj_SellectPlayer, and slots 0 and 12 stay off.
        Assert.Equal("True", Play.Get("MainStop.AllObj_SellectPlayer[1].activeSelf"));
        Assert.Equal("False", Play.Get("MainStop.AllObj_SellectPlayer[0].activeSelf"));
        Assert.Equal("False", Play.Get("MainStop.AllObj_SellectPlayer[12].activeSelf"));

        // Hiding the briefing restarts time, removes the target text and shows the general's first
        // message.
        Play.Do("click MainStop.HideMassageTarget", "run 1");
        string shown = Play.Do("show");
        Assert.Contains("timeScale 1", shown);
        Assert.DoesNotContain("ManyKill:", shown);
        Assert.Contains("AllTextMessageOfTheGeneral[1]: we got some information since few 3 vehicles", shown);
    }

    /// <summary>
    /// The build index, not the saved level, picks the mode in NamberSellectPlayer: index 1 gives
    /// mode 1, index 2 gives mode 4, and indexes 3 and 4 give mode 7. For example, index 2 with
    /// level 6 still gives 4. Each mode lights its own slot (mode 1 → slot 1, mode 4 → slot 0, mode
    /// 7 → slot 12). Exactly one object tagged Player and one tagged HeadPlayer must exist.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 1)]
    [InlineData(1, 4, 1)]
    [InlineData(2, 2, 4)]
    [InlineData(2, 6, 4)]
    [InlineData(3, 3, 7)]
    [InlineData(4, 8, 7)]
    public void ModeFollowsTheSavedLevel(int buildIndex, int level, int mode)
    {
        Play.Start(buildIndex, 1, () => PlayerPrefs.SetInt("YouLevelNow", level));
        Play.Do("run 0.1");
        Assert.Equal(mode.ToString(), Play.Get("MainStop.NamberSellectPlayer"));
        Assert.Equal(mode == 1 ? "True" : "False", Play.Get("MainStop.AllObj_SellectPlayer[1].activeSelf"));
        Assert.Equal(mode == 4 ? "True" : "False", Play.Get("MainStop.AllObj_SellectPlayer[0].activeSelf"));
        Assert.Equal(mode == 7 ? "True" : "False", Play.Get("MainStop.AllObj_SellectPlayer[12].activeSelf"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
        Assert.Single(GameObject.FindGameObjectsWithTag("HeadPlayer"));
    }

    /// <summary>
    /// Each map has its own briefing target and kill price. Map 3 asks for cars, and its price text
    /// has a leading space and a space before the dot, so it is matched exactly as written.
    /// </summary>
    [Theory]
    [InlineData(1, 1, "Kill <color=red> 4 </color> Terrorist", "50.EGP")]
    [InlineData(2, 2, "Kill <color=red> 8 </color> Terrorist", "80.EGP")]
    [InlineData(3, 3, "Destroy <color=red> 3 </color> Terrorist Cars", " 50 .EGP")]
    [InlineData(4, 4, "Kill <color=red> 12 </color> Terrorist", "200.EGP")]
    public void BriefingTargetAndKillPriceFollowTheMap(int buildIndex, int level, string target, string price)
    {
        Play.Start(buildIndex, 1, () => PlayerPrefs.SetInt("YouLevelNow", level));
        Play.Do("run 2");
        string briefing = Play.Do("show");
        Assert.Contains(target, briefing);
        Assert.Contains(price, briefing);
    }

    [Fact]
    public void FootSoldierLooksSitsFiresAndReloads()
    {
        Play.Level(1, 1);
        // Mouse X right then left for a second each, then Mouse Y down for a second. Equal with
        // precision 0 compares the VectorPlayer components rounded to whole numbers.
        Play.Do("axis Mouse X 1", "run 1", "axis Mouse X -1", "run 1", "axis Mouse X 0", "axis Mouse Y -1", "run 1", "axis Mouse Y 0");
        Assert.Equal(0, Look.Vec("Player.Control_Player.VectorPlayer").y, 0);
        Assert.Equal(382, Look.Vec("Player.Control_Player.VectorPlayer").x, 0);
        // Sitting lowers the head pivot to 0.8 and standing raises it back to 1.2. Both are
        // checked to two decimals after half a second, so each move must finish within that time.
        Play.Do("click Player.SdantUpOrSit true", "run 0.5");
        Assert.Equal(0.8f, Look.Vec("Player.Control_Player.RotateSllowHead.position").y, 2);
        Play.Do("click Player.SdantUpOrSit false", "axis Mouse Y 1", "run 1", "axis Mouse Y 0", "run 0.5");
        Assert.Equal(1.2f, Look.Vec("Player.Control_Player.RotateSllowHead.position").y, 2);
        Assert.Contains("NameWeapon: AK-47", Play.Do("show"));

        // Soldiers stand at the pin straight ahead.
        Assert.True(Play.Until(Play.SoldierAtThePin));
        // Two seconds of fire must leave between 10 and 20 rounds in the magazine and give at
        // least one kill and one score point.
        FireFor(2);
        Assert.InRange(Play.Number("Player.WP.Ammo"), 10, 20);
        Assert.True(Play.Number("MainStop.DataVictoryOrGameOver.ManyKill") >= 1);
        Assert.True(Play.Number("MainStop.TheScore") >= 1);

        EmptyMagazine();
        // An empty magazine puts "No Ammo..!" on the message line.
        Assert.Contains("TextMassinger: No Ammo..!", Play.Do("show"));
        // A reload takes about three seconds. After 3.1 s the magazine holds 30 and the spares
        // drop from 4 to 3.
        Play.Do("click Player.ReloadGun", "run 3.1");
        Assert.Equal("30", Play.Get("Player.WP.Ammo"));
        Assert.Equal("3", Play.Get("Player.WP.AllAmmo"));
    }

    [Fact]
    public void RentedWeaponSetsTheStats()
    {
        // Ownership is saved with ThisAllBuy1 cleared and ThisAllBuy5 set, so the level starts
        // with the M4A1: damage 35 and the grenade-launcher button shown.
        Play.Level(1, 1, 1, () => { PlayerPrefs.SetInt("ThisAllBuy1", 0); PlayerPrefs.SetInt("ThisAllBuy5", 1); });
        Assert.Contains("NameWeapon: M4A1", Play.Do("show"));
        Assert.Equal("35", Play.Get("Player.DataThisWapean.DamgeHealthEnemy"));
        Assert.Equal("True", Play.Get("Player.WP.ButtonShootGranada.activeSelf"));
        // The rental lasts one level: the AK is saved back as the weapon owned.
        Assert.Contains("ThisAllBuy1 = 1", Play.Do("prefs"));
        Assert.Contains("ThisAllBuy5 = 0", Play.Do("prefs"));
    }

    [Fact]
    public void OverheatHidesTheFireButtonUntilTheGunCools()
    {
        Play.Level(1, 1);
        // Four seconds of held fire overheat the gun and hide its button.
        Play.Do("press FireButton", "run 4");
        Assert.Equal("False", Play.Get("Player.WP.ButtonFireGun.gameObject.activeSelf"));
        // Two more seconds with the button still held must not spend a round, because the hidden
        // button no longer counts as pressed.
        float ammo = Play.Number("Player.WP.Ammo");
        Play.Do("run 2");
        Assert.Equal(ammo, Play.Number("Player.WP.Ammo"));
        // After release and six seconds, the button is back and the heat percent has dropped to 0.
        Play.Do("release FireButton", "run 6");
        Assert.Equal("True", Play.Get("Player.WP.ButtonFireGun.gameObject.activeSelf"));
        Assert.Equal(0, Play.Number("Player.WP.PerisentForBarHot"));
    }

    [Fact]
    public void ReloadNeedsAnEmptyMagazineAndASpare()
    {
        Play.Level(1, 1);
        // Reloading with rounds still in the magazine changes nothing: the spares stay at 4 and
        // the magazine stays below 30.
        FireFor(1);
        Play.Do("click Player.ReloadGun", "run 3.1");
        Assert.Equal("4", Play.Get("Player.WP.AllAmmo"));
        Assert.NotEqual("30", Play.Get("Player.WP.Ammo"));
        // Each empty-and-reload pass takes one spare: 4 → 3 → 2 → 1 → 0 over the four passes.
        for (int spare = 3; spare >= 0; spare--)
        {
            EmptyMagazine();
            Play.Do("click Player.ReloadGun", "run 3.1");
            Assert.Equal(spare.ToString(), Play.Get("Player.WP.AllAmmo"));
        }
        // A fifth reload with no spares leaves both the magazine and the spare count at 0.
        EmptyMagazine();
        Play.Do("click Player.ReloadGun", "run 3.1");
        Assert.Equal("0", Play.Get("Player.WP.Ammo"));
        Assert.Equal("0", Play.Get("Player.WP.AllAmmo"));
    }

    [Fact]
    public void AmmoBoxRefillsOnlyWhatIsAtThreeOrLess()
    {
        Play.Level(1, 1);
        // Emptying and reloading takes spares from 4 to 3, and one hand grenade thrown takes
        // grenades from 4 to 3 and hides the fourth grenade icon.
        EmptyMagazine();
        Play.Do("click Player.ReloadGun", "run 3.1", "click Player.SwitchGranade", "click Player.ShootGranada 5");
        Assert.Equal("3", Play.Get("Player.WP.AllAmmo"));
        Assert.Equal("3", Play.Get("Player.WP.IntgerGranada"));
        Assert.Equal("False", Play.Get("Player.WP.UIGranada[3].activeSelf"));
        // The ammo box brings spares and hand grenades back to 4 and relights both fourth icons.
        // The gas-grenade count also reads 4 afterwards.
        Play.Do("click Player.ButtonTaking");
        Assert.Equal("4", Play.Get("Player.WP.AllAmmo"));
        Assert.Equal("True", Play.Get("Player.WP.All_UI_AllAmmo[3].activeSelf"));
        Assert.Equal("4", Play.Get("Player.WP.IntgerGranada"));
        Assert.Equal("True", Play.Get("Player.WP.UIGranada[3].activeSelf"));
        Assert.Equal("4", Play.Get("Player.WP.IntgerGranadaGass"));
    }

    [Fact]
    public void Grenades()
    {
        Play.Level(1, 1);
        // Waits for soldiers to stand at the pin, then half a second more, before any throw.
        Assert.True(Play.Until(Play.SoldierAtThePin));
        Play.Do("run 0.5");
        // Gas first: the soldiers at the pin are stunned, their recovery scheduled once, not each frame.
        string log = Play.Do("click Player.SwitchGranade", "click Player.SwitchGranade", "click Player.ShootGranada 39", "run 3");
        // Counts output lines that are exactly "GetTheTarget". A call on every frame for three
        // seconds would far exceed the bound of four.
        Assert.InRange(log.Split('\n').Count(line => line == "GetTheTarget"), 1, 4);
        // One gas grenade is spent. The soldier read by path cannot see the player and shows its
        // cough effect, and no kill is counted yet.
        Assert.Equal("3", Play.Get("Player.WP.IntgerGranadaGass"));
        Assert.Equal("True", Play.Get("Enemy_City.ThisIsVhealthEnemy.iCantSeeYou"));
        Assert.Equal("True", Play.Get("Enemy_City.ThisIsVhealthEnemy.Cough.activeSelf"));
        Assert.Equal("0", Play.Get("MainStop.DataVictoryOrGameOver.ManyKill"));

        // Then the hand grenade's blast kills them, each blast kill counted as the player's.
        Play.Do("click Player.SwitchGranade", "click Player.ShootGranada 30", "run 2.4");
        // The soldiers still standing are counted 2.4 s after the throw. The last 0.6 s must clear
        // them all and add exactly that many kills to the player.
        int soldiers = Look.Count("Soldier(Clone)");
        Play.Do("run 0.6");
        Assert.Equal("3", Play.Get("Player.WP.IntgerGranada"));
        Assert.Equal(0, Look.Count("Soldier(Clone)"));
        Assert.Equal(soldiers, Play.Number("MainStop.DataVictoryOrGameOver.ManyKill"));
    }

    [Fact]
    public void M4A1GrenadeBurstsOnImpact()
    {
        Play.Level(1, 1, 1, () => { PlayerPrefs.SetInt("ThisAllBuy1", 0); PlayerPrefs.SetInt("ThisAllBuy5", 1); });
        Assert.True(Play.Until(Play.SoldierAtThePin));
        // One launcher shot sets NamberShoot to 5 and blanks grenade image 5.
        Play.Do("run 0.5", "click Player.ShootGranadaM4A1 30", "run 1");
        Assert.Equal("5", Play.Get("Player.WP.NamberShoot"));
        Assert.Equal("SpriteGranadaNull", Play.Get("Player.WP.ImagesGranada[5].sprite"));
        // Within one second no launcher grenade is left and at least one soldier has died.
        Assert.Equal(0, Look.Count("M4A1Grenade(Clone)"));
        Assert.True(Play.Number("MainStop.DataVictoryOrGameOver.ManyKill") >= 1);
    }

    [Theory]
    [InlineData(0, 85)]
    [InlineData(1, 92.5)]
    [InlineData(2, 96.25)]
    public void ArmourTakesTheFirstHitOnFoot(int durability, float armour)
    {
        // Armour is saved full, and Until waits for the first hit on it.
        Play.Level(1, 1, 1, () => { PlayerPrefs.SetFloat("PrisentArmor", 100); PlayerPrefs.SetInt("NamberDurability", durability); });
        Assert.True(Play.Until(() => Play.Number("Player.HealthPlayer.PresintArmor") < 100));
        // Health stays at 100, so armour takes the whole hit. The rows show the loss halving with
        // each durability step: 15, 7.5, 3.75, giving 100 − 15 = 85, 92.5 and 96.25.
        Assert.Equal(armour, Play.Number("Player.HealthPlayer.PresintArmor"));
        Assert.Equal("100", Play.Get("Player.HealthPlayer.PresintHealth"));
        // The new armour is written back to PrisentArmor. The expected value uses the invariant
        // culture so that 92.5 matches the prefs text.
        Assert.Contains("PrisentArmor = " + armour.ToString(System.Globalization.CultureInfo.InvariantCulture), Play.Do("prefs"));
    }

    [Fact]
    public void LifetimesOfBulletsAndEffects()
    {
        Play.Level(1, 1);
        // Half a second of fire leaves both bullets and effects in the scene.
        FireFor(0.5f);
        Assert.True(Look.Count("Bullet(Clone)") > 0);
        Assert.True(Look.Count("Effect(Clone)") > 0);
        // 2.1 s later the effects are gone but bullets remain, and four more seconds clear the
        // bullets. Effects therefore vanish within about two seconds of firing, and bullets
        // outlive them.
        Play.Do("run 2.1");
        Assert.Equal(0, Look.Count("Effect(Clone)"));
        Assert.True(Look.Count("Bullet(Clone)") > 0);
        Play.Do("run 4");
        Assert.Equal(0, Look.Count("Bullet(Clone)"));

        // Looking down, the bullets strike the ground and go at once.
        Play.Do("axis Mouse Y -1", "run 2", "axis Mouse Y 0", "run 1");
        FireFor(0.3f);
        // 0.3 s after a downward burst no bullet is left, far under the lifetime seen above.
        Play.Do("run 0.3");
        Assert.Equal(0, Look.Count("Bullet(Clone)"));
    }
}
