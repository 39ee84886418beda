// Plays level 1 from the main menu, doing the engine's part over the stand-in in stubs/: the
// scenes, the player's tap and the cars' crashes. All it prints is read from the game's objects.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    static string scene = string.Empty;

    public static void Main()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(Constant.HomeScreen);
        RunUntil(() => scene == Constant.HomeScreen);
        ShowLevelTwo();

        Object.FindObjectsOfType<LevelButtonController>().First(b => b.level == 1).OnPlayPressed();
        RunUntil(() => scene == Constant.GameplayScreen);
        var task = Object.FindObjectOfType<LevelBaseTask>();
        var hud = Object.FindObjectOfType<GamePlayHud>();
        var player = GameObject.FindGameObjectWithTag("Player");
        Console.WriteLine("Level spawned: " + task.name + ", player at " + player.transform.position);

        // As the physics would: the player's car at speed, touching each truck of the wave.
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 35);
        int wave = 0;
        while (!hud.LevelCompleteDialog.activeSelf)
        {
            if (task.index + 1 != wave)
            {
                wave = task.index + 1;
                Console.WriteLine("Wave " + wave + " begins: " + Constant.EnemyTaskLevelBase + " truck(s) to wreck");
            }
            var trucks = Object.FindObjectsOfType<EnemyDamage>().Where(d => d.enabled).ToArray();
            foreach (var truck in trucks)
            {
                Ram(player, truck.gameObject);
            }
            RunUntil(() => hud.LevelCompleteDialog.activeSelf || Object.FindObjectsOfType<EnemyDamage>().Any(d => d.enabled));
        }
        Console.WriteLine("Level complete dialog shown; levels reached: " + Constant.currentLevel);

        UnityEngine.SceneManagement.SceneManager.LoadScene(Constant.HomeScreen);
        RunUntil(() => scene == Constant.HomeScreen);
        ShowLevelTwo();
    }

    static void Ram(GameObject player, GameObject truck)
    {
        Engine.Contact(player, truck);
        Engine.EndContact(player, truck);
        var health = truck.GetComponent<HealthScript>();
        Console.WriteLine("  " + truck.name + " rammed: health " + health.currentHealth + " of " + health.startingHealth + (health.enabled ? string.Empty : ", wrecked"));
    }

    static void ShowLevelTwo()
    {
        var button = Object.FindObjectsOfType<LevelButtonController>().First(b => b.level == 2);
        var lockShown = Object.FindObjectsOfType<LockedButtonController>().Any(l => l.level == 2);
        Console.WriteLine("Level 2 button pressable: " + button.GetComponent<Button>().interactable + ", lock shown: " + lockShown);
    }

    // Runs frames until the condition holds, telling each scene that loads.
    static void RunUntil(Func<bool> condition)
    {
        for (int i = 0; !condition(); i++)
        {
            if (i > 3000)
            {
                throw new TimeoutException("the game did not get there in 60 s");
            }
            Engine.Run(Engine.Step);
            if (Application.loadedLevelName != scene)
            {
                scene = Application.loadedLevelName;
                Console.WriteLine("Scene loaded: " + scene);
            }
        }
        Engine.Run(Engine.Step);
    }
}
