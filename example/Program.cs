using System;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the part of a loaded scene: builds its objects, sets the fields an inspector would,
/// runs frames and presses the buttons a player would.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each call makes a new GameObject, which registers itself in Host.objects, and attaches T to
    /// it; Attach sends Awake, and OnEnable for an active object, before this returns.
    /// </summary>
    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void RunFrames(int count)
    {
        // Stops early once Application.Quit has set Host.QuitCalled. The 20 ms sleep lets real
        // time pass between frames, so work on other threads, such as a WWW request, can finish
        // while frames run.
        for (int i = 0; i < count && !Host.QuitCalled; i++)
        {
            Host.Frame();
            Thread.Sleep(20);
        }
    }

    static string Lights(GameObject[] lights)
    {
        // "on" only if every light is active, "off" only if none is, else "mixed"; an empty array
        // gives "on", since TrueForAll is true for it.
        return Array.TrueForAll(lights, l => l.activeSelf) ? "on" : Array.TrueForAll(lights, l => !l.activeSelf) ? "off" : "mixed";
    }

    public static void Main()
    {
        // Comes first because its Awake sets Instance and loads any saved JSON, and both Main and
        // MainMenuManager.RefreshData read that Instance.
        Add<PlayerDataController>("PlayerData");
        var goldText = Add<Text>("GoldText");
        var mainMenu = Add<MainMenuManager>("MainMenu");
        // RefreshData writes into this Text; left unset, RefreshData throws
        // NullReferenceException.
        mainMenu.goldText = goldText;

        var levels = Add<LevelsManager>("LevelsManager");
        levels.Levels = new Level[5];
        for (int i = 0; i < levels.Levels.Length; i++)
            levels.Levels[i] = new Level { MissionInfo = "Level " + (i + 1) + ": deliver the cargo across the hills" };
        MConstants.CurrentGameMode = MConstants.GAME_MODES.LEVEL;
        var mission = Add<MissionStatementController>("MissionStatement");
        mission.missionText = new[] { Add<Text>("MissionText"), Add<Text>("PauseMissionText") };

        var car = Add<RCC_CarControllerV3>("PlayerCar");
        var lightsController = Add<LightsController>("BrakeLights");
        // With the car as parent, a GetComponentInParent call from the lights controller finds the
        // car's RCC_CarControllerV3, and the controller is active only while the car is.
        lightsController.transform.parent = car.transform;
        lightsController.Lights = new[] { new GameObject("BrakeLightLeft"), new GameObject("BrakeLightRight") };

        var camera = Add<Camera>("Main Camera");
        camera.gameObject.AddComponent<LayerCullingScript>();

        // Only the object is kept; the spawner gets it as the one to copy, and Instantiate names a
        // copy "EnemyVehicle(Clone)", the name searched for after the frames.
        var enemy = Add<RCC_CarControllerV3>("EnemyVehicle").gameObject;
        var spawner = Add<HurdleCreator>("HurdleSpawner");
        spawner.eneyVehicle = enemy;
        spawner.transform.position = new Vector3(12, 0, 80);
        var indicator = Add<IndicatorController>("Indicator");

        var levelUpObject = new GameObject("LevelUpMenu");
        // Made inactive before the component is added, so Attach sends Awake but not OnEnable;
        // SetActive(true) later sends the OnEnable.
        levelUpObject.SetActive(false);
        var levelUp = levelUpObject.AddComponent<LevelUpMenuManager>();
        levelUp.requiredCoins = Add<Text>("RewardText");
        levelUp.rankText = Add<Text>("RankText");

        var ads = Add<YAdsController>("YAdsController");
        ads.gameObject.AddComponent<VehicleMenuManagerOffRoad>().menuManger = mainMenu;

        // Each frame sleeps 20 ms, so at least 2 s of real time pass before the results are
        // printed.
        RunFrames(100);

        // Find returns null when no active object has this name, and the next line would then
        // throw NullReferenceException.
        var spawned = GameObject.Find("EnemyVehicle(Clone)");
        Console.WriteLine("Spawned " + spawned.name + " at " + spawned.transform.position);
        Console.WriteLine("Mission: " + mission.missionText[0].text);
        Console.WriteLine("Camera cull distances: layer 9 " + camera.layerCullDistances[9] + ", layer 14 " + camera.layerCullDistances[14]);
        Console.WriteLine("Indicator shown: " + indicator.gameObject.activeSelf);
        Console.WriteLine("Reward insert rate: " + YAdsController.RewardInsertRate);

        // Each brake change gets one frame, with FixedUpdate and resumed coroutines, before the
        // lights are read.
        car.brakeInput = 1f;
        RunFrames(1);
        Console.WriteLine("Brake pressed, brake lights " + Lights(lightsController.Lights));
        car.brakeInput = 0f;
        RunFrames(1);
        Console.WriteLine("Brake released, brake lights " + Lights(lightsController.Lights));

        // Taken before giveReward; the gold line after the video reads
        // PlayerDataController.Instance.playerData again instead of using this reference.
        var playerData = PlayerDataController.Instance.playerData;
        levelUpObject.SetActive(true);
        Console.WriteLine("Level up: reward " + levelUp.requiredCoins.text + ", next rank " + levelUp.rankText.text);
        levelUp.giveReward();
        Console.WriteLine("Reward given: gold " + playerData.PlayerGold + ", rank " + playerData.Rank);

        YAdsController.ShowInsert(1, "");
        YAdsController.ShowVideo(0, "");
        RunFrames(2);
        Console.WriteLine("Gold after the video: " + PlayerDataController.Instance.playerData.PlayerGold + ", menu shows " + goldText.text);
        YAdsController.ShowBanner();
        YAdsController.CloseBanner();
        YAdsController.Exit();
        // Host.QuitCalled is set only by Application.Quit; these two frames give running
        // coroutines a chance to reach it, and RunFrames stops once it is set.
        RunFrames(2);
        Console.WriteLine(Host.QuitCalled ? "The game quit" : "The game goes on");
    }
}
