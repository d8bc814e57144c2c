using System;
using UnityEngine;
using Xunit;

// The M113 carrier (saved level 2 in build index 2, or 6 in build index 3) and the tank (saved
// level 3, build index 3).
public class VehicleTests
{
    const string M113Yaw = "Modaraha_Player.RotateM113.HeadRotate.eulerAngles";
    const string TankYaw = "TankScript.ThisClaasForRotate.BLerpCannonTank.eulerAngles";

    static Func<Vector3> First(string name)
    {
        return () => Look.Vec(name + ".transform.position");
    }

    // A car still driving with its passengers aboard is tagged Car.
    static bool CarDriving()
    {
        return GameObject.FindGameObjectWithTag("Car") != null;
    }

    static Vector3 DrivingCar()
    {
        GameObject car = GameObject.FindGameObjectWithTag("Car");
        return car == null ? Vector3.forward : car.transform.position;
    }

    static void WaitForACar()
    {
        Assert.True(Play.Until(CarDriving));
        Play.Do("run 1");
    }

    // Turns the M113's gun onto the first car and holds the trigger until the car is wrecked.
    static void MachineGunTheCar()
    {
        Look.Turn(M113Yaw, "Modaraha_Player.FireGunM113.PosFireGun.position", 20, DrivingCar, 1.5f);
        Play.Do("press FireButtonM113");
        for (int i = 0; i < 100 && CarDriving(); i++)
            Look.Turn(M113Yaw, "Modaraha_Player.FireGunM113.PosFireGun.position", 20, DrivingCar, 0.2f);
        Play.Do("release FireButtonM113");
    }

    // Turns the tank's cannon onto a target until the aim readout names it, and fires.
    static void Cannon(Func<Vector3> target, string readout)
    {
        Look.Turn(TankYaw, "TankScript.ThisClaasForRotate.ThisCameraTank.transform.position", 8, target, 3);
        for (int i = 0; i < 40 && !Play.Get("TankScript.ThisClaasForFireCannon.UI_TextInform.text").Contains(readout); i++)
            Look.Turn(TankYaw, "TankScript.ThisClaasForRotate.ThisCameraTank.transform.position", 8, target, 0.4f);
        Play.Do("click TankScript.FireCannon", "run 0.3");
    }

    [Fact]
    public void M113AimsAndMachineGunsACar()
    {
        // Level 6 plays in the M113 on map 3; full armour keeps it alive until the first car comes.
        Play.Level(3, 6, 2, () => { PlayerPrefs.SetFloat("PrisentArmor", 100); PlayerPrefs.SetInt("NamberDurability", 2); });
        // The foot soldier's fire button is hidden with him.
        Play.Do("press FireButton", "run 1", "release FireButton");
        Assert.Equal("30", Play.Get("Player.WP.Ammo"));
        Play.Do("axis Mouse X 1", "run 1", "axis Mouse X 0");
        Assert.InRange(Look.Vec(M113Yaw).y, 18, 21);
        Assert.InRange(Look.Vec("Modaraha_Player.FireGunM113.PosFireGun.eulerAngles").y, 18, 21);

        WaitForACar();
        // The soldiers have killed Baiyommy by now.
        Assert.True(Play.Until(() => Look.Count("Baiyommy") == 0, 5));
        GameObject car = GameObject.FindGameObjectWithTag("Car");
        MachineGunTheCar();
        Assert.Equal("1", Play.Get("MainStop.ScoreCar"));
        Assert.True(Play.Number("Modaraha_Player.FireGunM113.Ammo") <= 492);
        Assert.Contains("TextAmmo: Ammo : " + Play.Get("Modaraha_Player.FireGunM113.Ammo"), Play.Do("show"));
        Assert.Contains("TextManyCarForTank: Terrorist Cars :  1 /", Play.Do("show"));
        // Without him the wreck still goes 20 s later.
        Play.Do("run 20");
        Assert.True(car == null);
    }

    [Fact]
    public void M113WithoutArmourLosesHealthUnderFireAndDies()
    {
        Play.Level(3, 6, 3);
        Assert.True(Play.Until(() => Play.Number("HealthPlayer_M133.Health") < 100));
        Assert.Equal("0", Play.Get("HealthPlayer_M133.PrisentArmor"));
        Assert.Contains("TextHealth: " + Play.Get("HealthPlayer_M133.Health") + "%", Play.Do("show"));
        Assert.True(Play.Until(() => !Scenes.Find("M113").activeSelf));
        Play.Do("run 6");
        Assert.Equal("True", Play.Get("MainStop.DataVictoryOrGameOver.Main_GameOver.activeSelf"));
        Assert.StartsWith("scene 3 timeScale 0", Play.Do("show"));
    }

    [Theory]
    [InlineData(0, 85)]
    [InlineData(1, 92.5)]
    [InlineData(2, 96.25)]
    public void ArmourTakesTheFirstHitInTheM113(int durability, float armour)
    {
        Play.Level(2, 2, 1, () => { PlayerPrefs.SetFloat("PrisentArmor", 100); PlayerPrefs.SetInt("NamberDurability", durability); });
        Assert.True(Play.Until(() => Play.Number("HealthPlayer_M133.PrisentArmor") < 100));
        Assert.Equal(armour, Play.Number("HealthPlayer_M133.PrisentArmor"));
        Assert.Equal("100", Play.Get("HealthPlayer_M133.Health"));
    }

    [Fact]
    public void TankCannonZoomsWrecksACarAndReloads()
    {
        Play.Level(3, 3, 2);
        Play.Do("slide SliderForZoomCannon 30", "run 0.1");
        Assert.Equal("30", Play.Get("TankScript.ThisClaasForRotate.ThisCameraTank.fieldOfView"));
        WaitForACar();
        // The soldiers kill Baiyommy while it comes.
        Assert.True(Play.Until(() => Look.Count("Baiyommy") == 0, 10));
        GameObject car = GameObject.FindGameObjectWithTag("Car");
        Cannon(DrivingCar, "Terrorist car");
        Assert.Equal("1", Play.Get("MainStop.ScoreCar"));
        Assert.Equal("False", Play.Get("TankScript.ThisClaasForFireCannon.ButtonFireCannon.interactable"));
        // The wreck burns, and its four passengers, still aboard, count as the player's kills.
        Assert.True(Play.Number("MainStop.DataVictoryOrGameOver.ManyKill") >= 4);
        Assert.Equal(0, Look.Count("Passenger(Clone)"));
        Assert.True(Scenes.Find("ShowFire").activeInHierarchy);
        Assert.Contains("TextManyCarForTank: Terrorist Cars :  1 /", Play.Do("show"));
        float bar = Play.Number("TankScript.ThisClaasForFireCannon.BarFireCannon.fillAmount");
        Assert.InRange(bar, 0.9f, 1);
        Play.Do("run 3");
        Assert.InRange(Play.Number("TankScript.ThisClaasForFireCannon.BarFireCannon.fillAmount"), 0.45f, 0.6f);
        Assert.Equal("False", Play.Get("TankScript.ThisClaasForFireCannon.ButtonFireCannon.interactable"));
        Play.Do("run 4");
        Assert.Equal("True", Play.Get("TankScript.ThisClaasForFireCannon.ButtonFireCannon.interactable"));
        // Without him the wreck still goes 20 s after the shot.
        Play.Do("run 13");
        Assert.True(car == null);
    }

    [Theory]
    [InlineData(12)]
    [InlineData(13)]
    public void CannonShotAtAFriendlyLayerLoses(int layer)
    {
        Play.Level(3, 3);
        WaitForACar();
        Cannon(DrivingCar, "Terrorist car");
        Scenes.Find("Friendly").layer = layer;
        Cannon(() => Scenes.Find("Friendly").transform.position, "Otherwise You Lose");
        Play.Do("run 4");
        string shown = Play.Do("show");
        Assert.Contains("CauseOfLoss: You Shot On A Forbidden Area ..", shown);
        Assert.Contains("timeScale 0", shown);
    }

    [Fact]
    public void TankAfterAFootLevelTakesHitsQuietly()
    {
        // The modes' flags are static and outlive the scene, as in a game that goes on to a tank level.
        Play.Start(1, 1, () => PlayerPrefs.SetInt("YouLevelNow", 1));
        Play.Do("run 0.1");
        PlayerPrefs.SetInt("YouLevelNow", 3);
        Engine.LoadScene(3);
        Play.Do("run 2", "click MainStop.HideMassageTarget");
        Assert.True(Play.Until(Play.SoldierAtThePin));
        Assert.DoesNotContain("NullReferenceException", Play.Do("run 25"));
    }

    [Fact]
    public void TankBlastKillsSoldiers()
    {
        Play.Level(3, 3);
        // A shell on the road just ahead of the running soldiers: they run into its blast.
        Play.Do("axis Mouse Y -1", "run 0.4", "axis Mouse Y 0", "run 3");
        Assert.Contains("Distance : 29.M", Play.Get("TankScript.ThisClaasForFireCannon.UI_TextInform.text"));
        Assert.True(Play.Until(() => Look.Count("Soldier(Clone)") > 0 && Look.Vec("Enemy_City.transform.position").z < 39));
        Play.Do("click TankScript.FireCannon", "run 1");
        Assert.Equal("2", Play.Get("MainStop.DataVictoryOrGameOver.ManyKill"));
        BlastASoldierAtThePin();
    }

    [Fact]
    public void ReachingTheTargetAfterPassengersGotOffStillLoses()
    {
        // Saved level 3 plays in the tank; map 1's target is four.
        Play.Level(1, 3, 4);
        BlastASoldierAtThePin();
        Assert.True(Play.Until(Play.SoldierAtThePin));
        Look.Turn(TankYaw, "TankScript.ThisClaasForRotate.ThisCameraTank.transform.position", 8, First("Enemy_City"), 3);
        Assert.True(Play.Until(() => Play.Get("MainStop.CalculateGameOverOrVictory") == "True"));
        Assert.Equal("2", Play.Get("MainStop.DataVictoryOrGameOver.NamberYourVictoryOrGameOver"));
        Play.Do("click TankScript.FireCannon", "run 1");
        Assert.True(Play.Number("MainStop.TheScore") >= 4);
        Assert.Equal("2", Play.Get("MainStop.DataVictoryOrGameOver.NamberYourVictoryOrGameOver"));
        Play.Do("run 3", "click MainStop.ButtonNextLevel true");
        Assert.Contains("ThisYouReward = 0", Play.Do("prefs"));
    }

    // The soldiers reach the pin before the first car comes; the cannon's blast kills them.
    internal static void BlastASoldierAtThePin()
    {
        Assert.True(Play.Until(Play.SoldierAtThePin));
        float kills = Play.Number("MainStop.DataVictoryOrGameOver.ManyKill");
        Cannon(First("Enemy_City"), "• Distance : ");
        Play.Do("run 0.5");
        Assert.True(Play.Number("MainStop.DataVictoryOrGameOver.ManyKill") > kills);
    }
}
