// The engine's part: what each scene holds, made in code where the engine would load it from the
// scene files. Only what the scripts look up or are given; models, particles and cameras are empty
// objects.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene(Constant.HomeScreen, MainMenu);
        Engine.RegisterScene(Constant.LoadingScreen, Loading);
        Engine.RegisterScene(Constant.GameplayScreen, GamePlay);
    }

    public static GameObject Make(string name, Transform parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static void Sound()
    {
        var sound = Make("SoundManager", null, "Sound");
        sound.AddComponent<AudioSource>();
        var manager = sound.AddComponent<SoundManager>();
        manager.clips = new AudioClip[12];
        for (int i = 0; i < manager.clips.Length; i++)
        {
            manager.clips[i] = new AudioClip("Clip " + i);
        }
    }

    public static void MainMenu()
    {
        Sound();
        var menu = Make("MainMenu").AddComponent<MainMenuScript>();
        menu.UnlockDialog = Make("UnlockDialog", menu.transform, active: false);
        var episode = Make("Episode", null, active: false);
        for (int level = 1; level <= 2; level++)
        {
            var button = Make("Level " + level);
            button.AddComponent<Button>();
            var controller = button.AddComponent<LevelButtonController>();
            controller.level = level;
            controller.IsSmallLevel = true;
            controller.menu = menu;
            controller.Episode = episode;
            controller.LevelText = Make("Text", button.transform).AddComponent<Text>();
        }
        var lockOverlay = Make("Lock 2").AddComponent<LockedButtonController>();
        lockOverlay.level = 2;
        lockOverlay.IsSmallLevel = true;
        lockOverlay.menu = menu;
    }

    public static void Loading()
    {
        var loading = Make("Loading").AddComponent<Loading>();
        loading.LoadingFiller = Make("Filler", loading.transform).AddComponent<Image>();
    }

    public static void GamePlay()
    {
        Sound();
        var canvas = Make("Canvas", null, "Menu");
        var hud = canvas.AddComponent<GamePlayHud>();
        hud.HealthBar = Make("HealthBar", canvas.transform).AddComponent<Image>();
        hud.LevelCompleteDialog = Make("LevelCompleteDialog", canvas.transform, active: false);
        hud.FailedDialog = Make("FailedDialog", canvas.transform, active: false);
        Make("Main Camera", null, "MainCamera");
        var garageCamera = Make("GarageCamera", active: false);
        var backCamera = Make("BackCamera", active: false);

        var player = Make("PlayerCar", null, "Player");
        var health = player.AddComponent<HealthScript>();
        health.startingHealth = 100;
        health.NotDestroyedObjects = Make("Model", player.transform);
        health.destroyedObjects = Make("Wreck", player.transform, active: false);
        health.SmokeParticle = Make("Smoke", player.transform, active: false);
        health.BackCameraObject = backCamera;
        player.AddComponent<Rigidbody>();
        player.AddComponent<RCC_CarControllerV3>();
        player.AddComponent<RadarSystem>();

        var loader = Make("LevelLoader").AddComponent<LevelLoader>();
        loader.levelsArray = new[] { Level1(garageCamera, backCamera).transform };
        loader.PlayerPOs = new[] { new Vector3(0, 0, -20) };
        loader.CurshedCount = Counter("CurshedCount", "CounterText");
        loader.currentcurshed = Counter("CurrentCurshed", "CurrentCounterText");
    }

    // A survival-mode counter: an image with its text as child 0, hidden until that mode.
    static GameObject Counter(string name, string tag)
    {
        var counter = Make(name, null, tag, false);
        counter.AddComponent<Image>().enabled = false;
        Make("Text", counter.transform, active: false).AddComponent<Text>();
        return counter;
    }

    // Two trucks in the arena, then one out of the garage.
    static GameObject Level1(GameObject garageCamera, GameObject backCamera)
    {
        var level = Engine.Prefab("Level1");
        var task = level.AddComponent<LevelBaseTask>();
        task.WaveTask = new[] { 2, 1 };
        task.EnemyWaves = 2;
        task.GarageCamera = garageCamera;
        task.BackCamera = backCamera;
        task.carsWave2 = new GameObject[0];
        task.carsWave3 = new GameObject[0];
        task.GarageDoorAnimation = Make("GarageDoor", level.transform).AddComponent<Animator>();
        task.GarageDoorAnimation.enabled = false;
        Truck("Truck A", level.transform, new Vector3(-10, 0, 10));
        Truck("Truck B", level.transform, new Vector3(10, 0, 10));
        var garageCar = Make("GarageCar", level.transform, active: false);
        var car = Truck("Garage Truck", garageCar.transform, new Vector3(0, 0, 30));
        car.GetComponent<HealthScript>().enabled = false;
        car.GetComponent<EnemyDamage>().enabled = false;
        Make("DriveOut", garageCar.transform);
        task.CarAnimation = new[] { garageCar };
        return level;
    }

    public static GameObject Truck(string name, Transform parent, Vector3 position)
    {
        var truck = Make(name, parent, "Enemy");
        truck.transform.localPosition = position;
        var health = truck.AddComponent<HealthScript>();
        health.startingHealth = 40;
        health.HealthBar = Make("HealthBar", truck.transform);
        health.SmokeParticle = Make("Smoke", truck.transform, active: false);
        health.Wheel = Make("Wheel", truck.transform);
        health.NotDestroyedObjects = Make("Model", truck.transform);
        health.destroyedObjects = Make("Wreck", truck.transform, active: false);
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<RCC_CarControllerV3>();
        truck.AddComponent<RCC_AICarController>();
        truck.AddComponent<EnemyDamage>();
        return truck;
    }
}
