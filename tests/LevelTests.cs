/*
 * Loads the example's GamePlay scene and plays it forward with Engine.Run, in seconds. The tests
 * check the level's flow: enemy truck waves and the garage car that follows, wrecks and smoke on
 * HealthScript cars, the player's failure and respawn, and the back camera. Enemies and Player
 * find the scene's cars by tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

public class LevelTests : GameTest
{
    /// <summary>
    /// Only enemy-tagged holders count, so the player's car, which also has a HealthScript, is left
    /// out.
    /// </summary>
    static HealthScript[] Enemies()
    {
        return Object.FindObjectsOfType<HealthScript>().Where(h => h.CompareTag("Enemy")).ToArray();
    }

    static HealthScript Player()
    {
        return GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>();
    }

    [Fact]
    public void ClearingAWaveBringsTheNextThroughTheGarage()
    {
        Load(Constant.GameplayScreen);
        // Level 1 played while progress stands at level 4: its garage car has no robot intro.
        Constant.currentLevel = 4;
        var task = Object.FindObjectOfType<LevelBaseTask>();
        var hud = Object.FindObjectOfType<GamePlayHud>();
        var waiting = Make("Wave 2 car", active: false);
        task.carsWave2 = new[] { waiting };
        task.BackCamera.SetActive(true);
        // Wrecking every enemy truck starts the garage sequence; the 1.1 seconds below let it
        // switch to the garage camera.
        foreach (var truck in Enemies())
        {
            truck.Damage(100);
        }
        Engine.Run(1.1f);
        var garageCar = task.CarAnimation[0];
        Assert.False(hud.gameObject.activeSelf || task.MainCamera.activeSelf || task.BackCamera.activeSelf);
        Assert.True(task.GarageCamera.activeSelf && garageCar.activeSelf);
        // By 7.6 seconds in all, play is back on the main and back cameras and the waiting car is
        // active. The garage car's child 1 is hidden, while child 0, the car itself, can now be
        // hurt.
        Engine.Run(6.5f);
        Assert.True(hud.gameObject.activeSelf && task.MainCamera.activeSelf && task.BackCamera.activeSelf && waiting.activeSelf);
        Assert.False(task.GarageCamera.activeSelf || garageCar.transform.GetChild(1).gameObject.activeSelf);
        var car = garageCar.transform.GetChild(0);
        Assert.True(car.GetComponent<HealthScript>().enabled && car.GetComponent<EnemyDamage>().enabled);

        // Wrecking the garage car, the last enemy, opens the level-complete dialog; hiding it and
        // running on checks that it does not open again.
        car.GetComponent<HealthScript>().Damage(100);
        Engine.Run(0.1f);
        Assert.True(hud.LevelCompleteDialog.activeSelf);
        hud.LevelCompleteDialog.SetActive(false);
        Engine.Run(0.1f);
        Assert.False(hud.LevelCompleteDialog.activeSelf);
    }

    [Fact]
    public void GarageCarTurnsIntoRobotOnLevelFour()
    {
        Load(Constant.GameplayScreen);
        // Level 4 replayed after level 5 is reached.
        Constant.Selected_Level = 4;
        Constant.currentLevel = 5;
        var task = Object.FindObjectOfType<LevelBaseTask>();
        var robot = Make("Robot", task.transform, active: false);
        var animator = robot.AddComponent<Animator>();
        var intro = robot.AddComponent<TransformIntoRobo>();
        intro.enabled = false;
        intro.AnimatedRoboCamera = Make("RobotCamera");
        robot.SetActive(true);
        task.CarAnimation[0].transform.parent = robot.transform;
        Constant.EnemyTaskLevelBase = 0;
        Engine.Run(2f);
        Assert.False(animator.GetBool("IsPlayAnimation"));
        Engine.Run(0.3f);
        Assert.True(animator.GetBool("IsPlayAnimation"));
    }

    [Fact]
    public void EnemyTruckSmokesAtHalfAndIsWreckedOnce()
    {
        Load(Constant.GameplayScreen);
        var truck = Enemies()[0];
        // A wreck must lower EnemyTaskLevelBase by exactly one.
        int toWreck = Constant.EnemyTaskLevelBase;
        // 20 damage halves the bar, so the truck starts at 40 health; the first 25 wrecks it, and
        // the second lands on a wreck that must not count again.
        truck.Damage(20);
        Assert.Equal(0.5f, truck.HealthBar.transform.localScale.z);
        Assert.True(truck.SmokeParticle.activeSelf);
        truck.Damage(25);
        truck.Damage(25);
        Assert.Equal(toWreck - 1, Constant.EnemyTaskLevelBase);
        Assert.False(truck.GetComponent<RCC_CarControllerV3>().enabled || truck.GetComponent<RCC_AICarController>().enabled);
        Assert.False(truck.GetComponent<EnemyDamage>().enabled || truck.Wheel.activeSelf || truck.HealthBar.activeSelf);
        // The wrecked model replaces the intact one within 0.4 seconds. The object is destroyed
        // within 3.4, and it then compares equal to null, as destroyed Unity objects do.
        Engine.Run(0.4f);
        Assert.True(truck.destroyedObjects.activeSelf);
        Assert.False(truck.NotDestroyedObjects.activeSelf);
        Engine.Run(3f);
        Assert.True(truck == null);
    }

    [Fact]
    public void PlayerCarShowsItsHealthAndFailsOnce()
    {
        Load(Constant.GameplayScreen);
        var player = Player();
        var hud = Object.FindObjectOfType<GamePlayHud>();
        // Against 100 health: at 50 there is no smoke, at 40 the bar reads 0.4 and smoke shows,
        // and 110 in all kills the car.
        player.Damage(50);
        Assert.False(player.SmokeParticle.activeSelf);
        player.Damage(10);
        Assert.Equal(0.4f, hud.HealthBar.fillAmount, 3);
        Assert.True(player.SmokeParticle.activeSelf);
        player.Damage(50);
        Assert.True(player.Isdead && hud.FailedDialog.activeSelf);
        // Hurting the dead car after its dialog is hidden checks that failure is shown only once;
        // the car stays, showing its wreck.
        hud.FailedDialog.SetActive(false);
        player.Damage(10);
        Engine.Run(4f);
        Assert.False(hud.FailedDialog.activeSelf);
        Assert.True(player && player.destroyedObjects.activeSelf);
    }

    [Fact]
    public void RespawnLiftsThePlayerCarAtHalfHealth()
    {
        Load(Constant.GameplayScreen);
        var player = Player();
        // 150 damage wrecks the car; respawning restores half health and the intact model, 3 units
        // above the wreck.
        player.Damage(150);
        Engine.Run(0.5f);
        Vector3 wreckedAt = player.transform.position;
        player.reSpawnPlayerCar();
        Assert.Equal(0.5f, Object.FindObjectOfType<GamePlayHud>().HealthBar.fillAmount);
        Assert.True(player.NotDestroyedObjects.activeSelf);
        Assert.False(player.destroyedObjects.activeSelf || player.SmokeParticle.activeSelf);
        Assert.Equal(wreckedAt.y + 3, player.transform.position.y);
    }

    [Fact]
    public void BackCameraSwapsWithTheRadar()
    {
        Load(Constant.GameplayScreen);
        var player = Player();
        var radar = player.GetComponent<RadarSystem>();
        player.OnBackCamera();
        Assert.True(player.BackCameraObject.activeSelf);
        Assert.False(radar.enabled);
        player.OnBackCamera();
        Assert.False(player.BackCameraObject.activeSelf);
        Assert.True(radar.enabled);
    }
}
