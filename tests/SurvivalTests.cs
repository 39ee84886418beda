/*
 * Checks survival mode, where FreeModeHandler sends trucks in waves, by registering its own
 * GamePlay scene and loading it with level 14 selected. Countertext shows the count saved under
 * DestoryCounter and CurrentCounterText shows this run's count, each read from the Text on child
 * 0. The tests cover a start while locked, a cleared wave with its cameras, the spawned trucks,
 * healing and saving on leaving.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class SurvivalTests : GameTest
{
    // The example's GamePlay scene with a survival level as level 14: one truck in the arena,
    // eight in the truck list.
    static FreeModeHandler PlaySurvival()
    {
        // Replaces the example's GamePlay registration, so Load below builds this scene instead.
        Engine.RegisterScene(Constant.GameplayScreen, () =>
        {
            Scenes.GamePlay();
            var level = Engine.Prefab("Survival");
            var handler = level.AddComponent<FreeModeHandler>();
            handler.WaveTask = new[] { 1, 1, 1, 1, 1 };
            var trucks = Engine.Prefab("Trucks");
            handler.EnemyTrucks = Enumerable.Range(0, 8).Select(i => Scenes.Truck("Truck " + i, trucks.transform, new Vector3()).transform).ToArray();
            handler.GarageAnimator = Make("GarageDoor", level.transform).AddComponent<Animator>();
            handler.GargeCamera = Make("GarageCamera", level.transform, active: false);
            handler.Spwaningpos1 = Make("Spawn 1", level.transform).transform;
            handler.Spwaningpos1.position = new Vector3(5, 0, 50);
            handler.Spwaningpos2 = Make("Spawn 2", level.transform).transform;
            handler.Spwaningpos2.position = new Vector3(0, 0, 50);
            handler.Spwaningpos3 = Make("Spawn 3", level.transform).transform;
            handler.Spwaningpos3.position = new Vector3(-5, 0, 50);
            Scenes.Truck("Arena Truck", level.transform, new Vector3());
            var loader = Object.FindObjectOfType<LevelLoader>();
            // Level 14 sits at index 13 of the loader's arrays, one below its number.
            loader.levelsArray = new Transform[14];
            loader.levelsArray[13] = level.transform;
            loader.PlayerPOs = new Vector3[14];
        });
        Constant.Selected_Level = 14;
        Load(Constant.GameplayScreen);
        return Object.FindObjectOfType<FreeModeHandler>();
    }

    static string Shown(GameObject counter)
    {
        return counter.transform.GetChild(0).GetComponent<Text>().text;
    }

    [Fact]
    public void SurvivalStartsWhileItsLevelIsLocked()
    {
        // Progress 3 is far below 14, yet survival starts, showing the saved 7 and a current count
        // of 0.
        Constant.currentLevel = 3;
        PlayerPrefs.SetInt("DestoryCounter", 7);
        var handler = PlaySurvival();
        Assert.True(handler.Countertext.activeSelf && handler.CurrentCounterText.activeSelf);
        Assert.Equal("7", Shown(handler.Countertext));
        Assert.Equal("0", Shown(handler.CurrentCounterText));
    }

    [Fact]
    public void ClearedWaveBringsTrucksAndHealsThePlayer()
    {
        var handler = PlaySurvival();
        var player = GameObject.FindGameObjectWithTag("Player").GetComponent<HealthScript>();
        // Wrecking the arena truck, the only enemy, clears the wave, and 4.5 seconds later the
        // garage camera is on. The player at 40 ends the wave at 52, a gain of 12.
        player.currentHealth = 40;
        GameObject.FindGameObjectWithTag("Enemy").GetComponent<HealthScript>().Damage(100);
        Engine.Run(4.5f);
        Assert.True(handler.GargeCamera.activeSelf);
        Assert.False(handler.MainCamera.activeSelf);
        // The first wave takes one truck, or three on a hard wave, from the first spawn points.
        var spawned = Object.FindObjectsOfType<HealthScript>().Where(h => h.CompareTag("Enemy")).ToArray();
        // EnemyTaskLevelBase must equal the number spawned. The trucks come from the list and take
        // the first spawn points, compared by sorted x: 5, 0, -5.
        Assert.Equal(Constant.EnemyTaskLevelBase, spawned.Length);
        Assert.All(spawned, truck => Assert.StartsWith("Truck ", truck.name));
        var spawns = new[] { handler.Spwaningpos1, handler.Spwaningpos2, handler.Spwaningpos3 }.Take(spawned.Length);
        Assert.Equal(spawns.Select(p => p.position.x).OrderBy(x => x), spawned.Select(t => t.transform.position.x).OrderBy(x => x));
        Assert.Equal("1", Shown(handler.CurrentCounterText));
        Engine.Run(6f);
        Assert.True(handler.MainCamera.activeSelf);
        Assert.Equal(52, player.currentHealth);

        // Leaving the scene disables the handler, which saves the counter for the next run.
        Load(Constant.GameplayScreen);
        Assert.Equal("1", Shown(Object.FindObjectOfType<FreeModeHandler>().Countertext));
    }
}
