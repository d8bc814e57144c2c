/*
 * Checks behaviour shared by all levels: spawning, enemy aim, cars and passengers, the ally, the
 * map arrow, winning and losing, pause, sky and car wheels. Scenes are driven through Play, and
 * live components are inspected through Scenes and Look. Local helpers read the level-over flag,
 * force one player kill with retries, and measure how far enemy muzzles stray from their aim. Some
 * tests follow a result back into the menu scene and compare what it reads from the saved values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// What every level does, whatever the player's mode.
public class LevelTests
{
    const string FootYaw = "Player.Control_Player.VectorPlayer";

    /// <summary>
    /// Reads MainStop's end-of-level flag. It serves as a predicate for Play.Until in both wins and
    /// losses.
    /// </summary>
    static bool Over() { return Play.Get("MainStop.CalculateGameOverOrVictory") == "True"; }

    /// <summary>
    /// Fires one-second bursts at the pin until the kill count rises, with at most ten tries. Each
    /// try waits for a soldier at the pin first, and runs six seconds of cooling when the fire
    /// button has been hidden. The final assertion fails if ten bursts brought no kill.
    /// </summary>
    static void KillASoldier()
    {
        float kills = Play.Number("MainStop.DataVictoryOrGameOver.ManyKill");
        for (int i = 0; i < 10 && Play.Number("MainStop.DataVictoryOrGameOver.ManyKill") == kills; i++)
        {
            Assert.True(Play.Until(Play.SoldierAtThePin));
            Play.Do("press FireButton", "run 1", "release FireButton");
            if (Play.Get("Player.WP.ButtonFireGun.gameObject.activeSelf") == "False") Play.Do("run 6");
        }
        Assert.True(Play.Number("MainStop.DataVictoryOrGameOver.ManyKill") > kills);
    }

    [Fact]
    public void SpawningSoldiersInPairsAndCarsOnTheSharedTimer()
    {
        Play.Level(1, 1);
        Assert.True(Play.Until(() => Look.Count("Soldier(Clone)") > 0));
        Assert.Equal(2, Look.Count("Soldier(Clone)"));
        Assert.Equal("2", Play.Get("MainStop.ManyEnemy"));
        Assert.Equal(0, Look.Count("Car(Clone)"));
        // Cars and soldiers share one timer, which both add to: the first car comes soon after.
        Assert.True(Play.Until(() => Look.Count("Car(Clone)") > 0, 15));
        Assert.Equal("1", Play.Get("MainStop.ManyCar"));
        Assert.True(Play.Until(() => Play.Get("MainStop.ManyEnemy") == "4"));
        // Level 1's second car comes before a third pair.
        Assert.True(Play.Until(() => Play.Get("MainStop.ManyCar") == "0", 30));
        Assert.Equal("4", Play.Get("MainStop.ManyEnemy"));
    }

    /// <summary>
    /// Keeps only the components of type T whose object is active in the hierarchy, so inactive
    /// enemies are not measured.
    /// </summary>
    static IEnumerable<T> Active<T>() where T : Component
    {
        return Scenes.All<T>().Where(c => c.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// Angle in degrees between two forward vectors. The dot product of unit vectors is the cosine,
    /// and it is clamped to [-1, 1] because rounding can push it just past 1, where Acos returns
    /// NaN. For example, forwards 90° apart give dot 0 and 90°.
    /// </summary>
    static float Degrees(Transform a, Transform b)
    {
        return Mathf.Rad2Deg * (float)Math.Acos(Mathf.Clamp(Vector3.Dot(a.forward, b.forward), -1, 1));
    }

    // The most the muzzles turn away from their aim while the soldiers and passengers fire.
    static float MuzzleOffAim(float seconds)
    {
        float most = 0;
        // Runs seconds × 30 steps of 0.034 s each, so 3 s gives 90 steps. After each step it keeps
        // the largest angle seen. It returns 0 if no enemy qualified.
        for (int frame = 0; frame < seconds * 30; frame++)
        {
            Play.Do("run 0.034");
            // Soldiers count once they have spent a round (BulletEnemy below 30), and passengers
            // count while AllowFireGun is set.
            foreach (Enemy_City e in Active<Enemy_City>().Where(e => e.DataFireGun.BulletEnemy < 30))
                most = Math.Max(most, Degrees(e.DataFireGun.PosFireGun, e.DataFireGun.PosForLoopFireGun));
            foreach (Enemy e in Active<Enemy>().Where(e => e.DataFireGun.AllowFireGun))
                most = Math.Max(most, Degrees(e.DataFireGun.PosFireGun, e.DataFireGun.PosForLoopFireGun));
        }
        return most;
    }

    [Fact]
    public void SoldiersWalkToThePinTakeTheirTargetsAndFireBursts()
    {
        // Waits until a soldier is at the pin and the soldier read by path stands within 1 unit of
        // its own pin position.
        Play.Level(4, 4);
        Assert.True(Play.Until(() => Play.SoldierAtThePin()
            && Vector3.Distance(Look.Vec("Enemy_City.transform.position"), Look.Vec("Enemy_City.ClassTarget.PosThisPin")) <= 1));
        Play.Do("run 0.1");
        // Choices 0 to 2 take the player, 3 and 4 the ally; this pair holds one of each.
        var pair = Active<Enemy_City>().Where(e => e.EnemyMovement.TargetSoliderEgypt != null).ToList();
        // Mapping each of the pair to "targets the ally" and counting distinct values gives 2 only
        // when one picked the ally and the other the player.
        Assert.Equal(2, pair.Select(e => e.EnemyMovement.TypeTarget >= 3).Distinct().Count());
        foreach (Enemy_City e in pair)
        {
            // An ally target means Baiyommy and his head. A player target means the FootRig and
            // HeadPlayer.
            bool ally = e.EnemyMovement.TypeTarget >= 3;
            Assert.Equal(ally ? "Baiyommy" : "FootRig", e.EnemyMovement.TargetSoliderEgypt.name);
            Assert.Equal(ally ? "Head_Ferind" : "HeadPlayer", e.DataFireGun.HeadPlayer.name);
        }
        // Once a round is spent the soldiers are firing, so the three-second sample covers bursts
        // in progress.
        Assert.True(Play.Until(() => Play.Number("Enemy_City.DataFireGun.BulletEnemy") < 30));
        // The muzzle follows the aim the short way round, within the spread.
        Assert.InRange(MuzzleOffAim(3), 0, 10);
        // Both the player and the ally must take damage.
        Assert.True(Play.Until(() => Play.Number("Player.HealthPlayer.PresintHealth") < 100));
        Assert.True(Play.Until(() => Play.Number("Ferinds_Player.Health") < 100));
    }

    [Fact]
    public void ASoldierOutOfBulletsPutsOutItsFlash()
    {
        // Full armour with durability 2 is saved before the level.
        Play.Level(4, 4, 1, () => { PlayerPrefs.SetFloat("PrisentArmor", 100); PlayerPrefs.SetInt("NamberDurability", 2); });
        Assert.True(Play.Until(() => Active<Enemy_City>().Any(e => e.DataFireGun.BulletEnemy == 0)));
        Play.Do("run 0.5");
        // Half a second after a soldier runs dry, each active soldier with no bullets has its
        // flash object off. Assert.All also passes when none qualify.
        Assert.All(Active<Enemy_City>().Where(e => e.DataFireGun.BulletEnemy == 0), e => Assert.False(e.DataFireGun.EffectFireGun.activeSelf));
    }

    [Fact]
    public void CarDrivesToTheStopPointAndReleasesFourPassengersWhoCloseIn()
    {
        // Armour keeps the player alive until the passengers come in range.
        Play.Level(1, 1, 2, () => { PlayerPrefs.SetFloat("PrisentArmor", 100); PlayerPrefs.SetInt("NamberDurability", 2); });
        Assert.True(Play.Until(() => Look.Count("Car(Clone)") > 0));
        // The car must move more than 4 units toward lower z within one second.
        float start = Look.Vec("Car.transform.position").z;
        Play.Do("run 1");
        Assert.True(Look.Vec("Car.transform.position").z < start - 4);
        // AllowStartWalkCar turning False marks the stop. The car is then within 5 of its stop
        // point and tagged Un_Car, and four passengers exist.
        Assert.True(Play.Until(() => Play.Get("Car.AllowStartWalkCar") == "False"));
        Play.Do("run 0.1");
        Assert.True(Play.Number("Car.DistanceCar") <= 5);
        Assert.Equal("Un_Car", Play.Get("Car.ThisCar.tag"));
        Assert.Equal(4, Look.Count("Passenger(Clone)"));
        Assert.Equal(0, Look.Count("TwoPassengers[0]"));
        // On foot, the passengers getting out does not end the level.
        Play.Do("run 1");
        Assert.False(Over());

        // Distance is measured to the world origin. Five seconds later the passenger read by path
        // must be more than 2 units nearer.
        float distance = Vector3.Distance(Look.Vec("Enemy.transform.position"), Vector3.zero);
        Play.Do("run 5");
        Assert.True(Vector3.Distance(Look.Vec("Enemy.transform.position"), Vector3.zero) < distance - 2);
        // They walk on the ground.
        Assert.All(Scenes.All<Enemy>(), e => Assert.Equal(0, e.transform.position.y, 3));
        Assert.True(Play.Until(() => Active<Enemy>().Any(e => e.DataFireGun.BulletEnemy < 30)));
        // Passengers are sampled for 15 s against a looser 12° bound than the soldiers' 10°.
        Assert.InRange(MuzzleOffAim(15), 0, 12);
    }

    [Fact]
    public void CarHaltsOnAnObstacleWithoutLosingTheLevel()
    {
        // With seed 4 the first car's lane crosses the roadblock.
        Play.Level(3, 3, 4);
        // Each frame's output is added to log, so the "This Is : Car" line is found whichever step
        // printed it.
        string log = "";
        Assert.True(Play.Until(() => (log += Play.Do("run 0.034")).Contains("This Is : Car")));
        Play.Do("run 0.1");
        // The car stops with four passengers out, short of the roadblock on its higher-z side, and
        // five seconds later the level is still running.
        Assert.Equal(4, Look.Count("Passenger(Clone)"));
        Assert.True(Look.Vec("Car.transform.position").z > Scenes.Find("Roadblock").transform.position.z);
        Play.Do("run 5");
        Assert.False(Over());
    }

    [Theory]
    [InlineData(1, 1, false)]
    [InlineData(3, 3, true)]
    public void EscapedPassengersLoseOnlyInAVehicle(int buildIndex, int level, bool loses)
    {
        // On foot (index 1) passengers getting out is harmless. In the vehicle level (index 3) the
        // level is over 0.2 s after they appear.
        Play.Level(buildIndex, level);
        if (loses)
        {
            // The tank kills a soldier first, so the cause shows beside an own kill.
            VehicleTests.BlastASoldierAtThePin();
        }
        Assert.True(Play.Until(() => Look.Count("Passenger(Clone)") > 0));
        Play.Do("run 0.2");
        Assert.Equal(loses, Over());
        if (loses)
        {
            // Four seconds later the loss screen shows the cause.
            Play.Do("run 4");
            Assert.Contains("CauseOfLoss: Terrorists got off the car ..", Play.Do("show"));
        }
    }

    [Fact]
    public void TheAllyEngagesTheNearestSoldierSpeaksAndDies()
    {
        Play.Level(1, 1, 2);
        // The ally announces the car by text and voice, and 7.1 s later his text is cleared.
        Assert.True(Play.Until(() => Play.Get("Ferinds_Player.UITextWord.text") == "• Baiyommy : A car is coming!"));
        Assert.Equal("True", Play.Get("Ferinds_Player.AudioForSpeaks.isPlaying"));
        Play.Do("run 7.1");
        Assert.Equal("", Play.Get("Ferinds_Player.UITextWord.text"));
        // He takes a soldier as target and wounds it, but his hits add nothing to the player's
        // kill count. Later he dies and no object named Baiyommy is left.
        Assert.True(Play.Until(() => Play.Get("Ferinds_Player.TargetEnemy") == "Soldier(Clone)"));
        Assert.True(Play.Until(() => Play.Number("Enemy_City.ThisIsVhealthEnemy.Health") < 100));
        Assert.Equal("0", Play.Get("MainStop.DataVictoryOrGameOver.ManyKill"));
        Assert.True(Play.Until(() => Look.Count("Baiyommy") == 0));
        // The passengers who would have picked him turn on the player.
        Assert.True(Play.Until(() => Look.Count("Passenger(Clone)") > 0));
        Play.Do("run 1");
        // Every active passenger that appears after his death must hold a target.
        var passengers = System.Linq.Enumerable.Where(Scenes.All<Enemy>(), e => e.gameObject.activeInHierarchy);
        Assert.NotEmpty(passengers);
        Assert.All(passengers, e => Assert.True(e.EnemyMovement.Target != null));
    }

    [Fact]
    public void ArrowPointsAtTheNearestTargetAndBlinks()
    {
        Play.Level(1, 1, 2);
        // The arrow first points at a soldier.
        Assert.True(Play.Until(() => Play.Get("ArrawMap.TargetGizmos") == "Soldier(Clone)"));
        bool shown = false, hidden = false;
        // Over 30 frames the arrow must be seen both on and off, that is, blinking.
        for (int i = 0; i < 30; i++)
        {
            Play.Do("run 0.034");
            if (Play.Get("ArrawMap.ObjArraw.activeSelf") == "True") shown = true; else hidden = true;
        }
        Assert.True(shown && hidden);
        // In range for more than 3 s, it goes on blinking.
        Play.Do("run 2");
        // After two more seconds in range, at least 30 of 60 frames must still show it.
        int frames = 0;
        for (int i = 0; i < 60; i++)
        {
            Play.Do("run 0.034");
            if (Play.Get("ArrawMap.ObjArraw.activeSelf") == "True") frames++;
        }
        Assert.True(frames >= 30);
        Vector3 soldier = Look.Vec("ArrawMap.TargetGizmos.position");
        // Bearing of the soldier from the origin: Atan2(x, z) in degrees, moved into [0, 360) to
        // match eulerAngles. For example, a soldier at (-1, 0, -1) gives -135 + 360 = 225.
        float yaw = (Mathf.Rad2Deg * (float)System.Math.Atan2(soldier.x, soldier.z) + 360) % 360;
        Assert.Equal(yaw, Look.Vec("ArrawMap.ObjArraw.transform.eulerAngles").y, 0);
        // Later the nearest target becomes the car.
        Assert.True(Play.Until(() => Play.Get("ArrawMap.TargetGizmos") == "Car(Clone)"));
    }

    [Fact]
    public void VictoryCountsUpTheRewardAndSavesItForTheMenu()
    {
        Play.Start(0, 1);
        // One second on the menu, then play level 1, then 31 s to cover the loading screen.
        Play.Do("run 1", "click HomeMainMenu.PlayLevel 1", "run 31");
        // A first game plays level 1.
        string briefing = Play.Do("show");
        Assert.Contains("UILevelNamber: • LeveL : 1", briefing);
        Assert.Contains("50.EGP </color> For Each Terrorist", briefing);
        Play.Do("click MainStop.HideMassageTarget");
        KillASoldier();
        // Fire is held until the level ends, for up to 60 s.
        Play.Do("press FireButton");
        Assert.True(Play.Until(Over, 60));
        Play.Do("release FireButton", "run 4");
        // Kills and price are read before skipping. The reward shown and saved must be their
        // product, for example 4 kills × 50 = 200.
        float kills = Play.Number("MainStop.DataVictoryOrGameOver.ManyKill");
        float price = Play.Number("MainStop.PriceKill");
        Play.Do("click MainStop.SkipeMainVectory", "run 3");
        string shown = Play.Do("show");
        Assert.Contains("UI_Sabject: Victory", shown);
        Assert.Contains("UI_Reward: Your Reward : " + kills * price + " .EGP", shown);
        Assert.Contains("UI_Kill: Numbers Of Enemies You Killed : " + kills + " / 4", shown);
        Assert.Contains("ThisYouReward = " + kills * price, Play.Do("prefs"));
        // Kill images are lit through index kills − 1 and dark at kills + 1. For example, 4 kills
        // light slot 3 and leave slot 5 off.
        Assert.Equal("True", Play.Get("MainStop.AllImageKilledEnemy[" + (kills - 1) + "].activeSelf"));
        Assert.Equal("False", Play.Get("MainStop.AllImageKilledEnemy[" + (kills + 1) + "].activeSelf"));

        // Back in the menu, running, the money shows the saved reward.
        Play.Do("run 5", "click MainStop.ButtonNextLevel true", "run 1");
        Assert.Contains("UI_My_Have_Moeny: " + kills * price + " . EGP", Play.Do("show"));
        Assert.StartsWith("scene 0 timeScale 1", Play.Do("show"));

        // A lost next level leaves the menu's bar as the win left it.
        Play.Do("run 6");
        // The first level bar's fill is kept as text for comparison after the loss.
        string bar = Play.Get("HomeMainMenu.LodingCompileteLevel[0].fillAmount");
        // Level 1 is replayed without firing until it ends and the game-over panel shows. The menu
        // must then show the same bar.
        Play.Do("click HomeMainMenu.PlayLevel 1", "run 31", "click MainStop.HideMassageTarget");
        Assert.True(Play.Until(Over, 200));
        Play.Do("run 4");
        Assert.Equal("True", Play.Get("MainStop.DataVictoryOrGameOver.Main_GameOver.activeSelf"));
        Play.Do("click MainStop.ButtonNextLevel true", "run 7");
        Assert.Equal(bar, Play.Get("HomeMainMenu.LodingCompileteLevel[0].fillAmount"));
    }

    [Fact]
    public void LevelBarWrapsAndTheLevelRises()
    {
        // PrsintLeveLBar is saved as 3. Bursts go on until the level ends, and 40 s let the ending
        // finish before the prefs are read.
        Play.Level(1, 1, 1, () => PlayerPrefs.SetFloat("PrsintLeveLBar", 3));
        while (!Over())
        {
            Assert.True(Play.Until(Play.SoldierAtThePin));
            Play.Do("press FireButton", "run 2", "release FireButton");
        }
        Play.Do("run 40");
        // Three saved and the own kills pass the target of four: one level up, and the bar wraps.
        float bar = (3 + Play.Number("MainStop.DataVictoryOrGameOver.ManyKill")) % 4;
        string prefs = Play.Do("prefs");
        Assert.Contains("YouLevelNow = 2", prefs);
        Assert.Contains("PrsintLeveLBar = " + bar, prefs);
        Assert.Contains("PrsintFillBar = " + (bar / 4).ToString(System.Globalization.CultureInfo.InvariantCulture), prefs);
    }

    [Fact]
    public void ReachingTheTargetWithoutAnOwnKillLoses()
    {
        Play.Level(1, 1);
        // Without firing, the level ends within 200 s. With no own kill it is a loss: the cause is
        // shown, time stops, and no reward is saved.
        Assert.True(Play.Until(Over, 200));
        Play.Do("run 4");
        string shown = Play.Do("show");
        Assert.Contains("CauseOfLoss: You Lose Because You didn't Kill Any Terrorist Yourself , Even Once!", shown);
        Assert.Contains("timeScale 0", shown);
        Assert.DoesNotContain("ThisYouReward", Play.Do("prefs"));

        // The menu comes back running, and plays the next level.
        Play.Do("click MainStop.ButtonNextLevel true", "run 1");
        Assert.StartsWith("scene 0 timeScale 1", Play.Do("show"));
        // Level 2 is running after 28.2 s, so its loading screen finishes before then.
        Play.Do("click HomeMainMenu.PlayLevel 2", "run 28.2");
        Assert.StartsWith("scene 2 timeScale 1", Play.Do("show"));
    }

    [Fact]
    public void KilledOnFootTheCauseIsShownAndTimeStops()
    {
        Play.Level(1, 1);
        KillASoldier();
        // A grenade dropped at one's own feet.
        Play.Do("click Player.SwitchGranade", "click Player.ShootGranada 0", "run 3");
        // The armour is gone and the head object is hidden.
        Assert.Equal("0", Play.Get("Player.HealthPlayer.PresintArmor"));
        Assert.False(Scenes.Find("HeadPlayer").activeSelf);
        // After 6.5 s the loss screen names bullets as the cause, time is stopped and the
        // game-over panel is active.
        Play.Do("run 6.5");
        string shown = Play.Do("show");
        Assert.Contains("CauseOfLoss: You Was Killed By Terrorists Bullets", shown);
        Assert.Contains("timeScale 0", shown);
        Assert.Equal("True", Play.Get("MainStop.DataVictoryOrGameOver.Main_GameOver.activeSelf"));

        // Playing again starts the level running.
        Play.Do("click MainStop.ButtonNextLevel false", "run 0.5");
        Assert.StartsWith("scene 1 timeScale 1", Play.Do("show"));
    }

    [Fact]
    public void PauseAndSettings()
    {
        Play.Level(1, 1);
        // Pausing opens panel 0, silences the listener and stops time.
        Play.Do("click MainStop.StopThisGame true", "click MainStop.StopTimeGame");
        Assert.Equal("True", Play.Get("MainStop.Mains[0].activeSelf"));
        Assert.Equal(0, AudioListener.volume);
        Assert.StartsWith("scene 1 timeScale 0", Play.Do("show"));

        Play.Do("click MainStop.OpeanSettings true");
        Assert.Equal("True", Play.Get("MainStop.Mains[1].activeSelf"));
        // Sound slider 40 gives volume 0.4 on resume. The head-rotation slider copies 50 straight
        // into SppedRotate.
        Play.Do("slide ScrollSound 40", "slide ScrollHeadRotate 50", "click MainStop.OpeanSettings false");
        Assert.Equal("50", Play.Get("Player.Control_Player.SppedRotate"));
        Play.Do("click MainStop.StopThisGame false");
        Assert.Equal(0.4f, AudioListener.volume, 3);
        Assert.StartsWith("scene 1 timeScale 1", Play.Do("show"));
    }

    [Fact]
    public void SkyAndSunAreChosenAtStartAndTheSkyTurns()
    {
        Play.Level(1, 1);
        // Sky band from NamberTypeSky: 0–3 gives Sky0, 4–7 Sky1, 8–12 Sky2, and above that Sky3.
        // For example, band 10 gives Sky2, whose sun intensity is 1.
        int band = (int)Play.Number("MainStop.NamberTypeSky");
        int sky = band <= 3 ? 0 : band <= 7 ? 1 : band <= 12 ? 2 : 3;
        Assert.Equal("Sky" + sky, RenderSettings.skybox.name);
        Assert.Equal(new[] { 1.5f, 1, 1, 1.4f }[sky], Play.Number("MainStop.TheSun.intensity"));
        Play.Do("run 2");
        // The skybox _Rotation must read twice the elapsed game time, so it turns 2 per second.
        Assert.Equal(Time.time * 2, RenderSettings.skybox.GetFloat("_Rotation"), 3);
    }

    [Fact]
    public void CarWheelsSpringAndDrive()
    {
        Play.Level(1, 1);
        Assert.True(Play.Until(() => Look.Count("Car(Clone)") > 0));
        // Full steering and throttle for a tenth of a second.
        Play.Do("axis Horizontal 1", "axis Vertical 1", "run 0.1");
        foreach (WheelCollider wheel in Scenes.Find("Car(Clone)").GetComponentsInChildren<WheelCollider>())
        {
            // Every wheel has spring 40000 and damper 6400. Front wheels (local z > 0) steer 30,
            // and rear wheels get motor torque 300.
            Assert.Equal(40000, wheel.suspensionSpring.spring, 0);
            Assert.Equal(6400, wheel.suspensionSpring.damper, 0);
            Assert.Equal(wheel.transform.localPosition.z > 0 ? 30 : 0, wheel.steerAngle);
            Assert.Equal(wheel.transform.localPosition.z < 0 ? 300 : 0, wheel.motorTorque);
            // The wheel's shape turns with its steering.
            Assert.Equal((wheel.transform.eulerAngles.y + wheel.steerAngle) % 360, wheel.transform.GetChild(0).eulerAngles.y, 1);
        }
    }
}
