/*
 * Tests single game scripts one at a time. Each test builds a fresh scene, wires a component to
 * the objects it reads, runs one or two frames and checks the resulting state. Player data is
 * saved and then reloaded across Host.NewScene to show what persists. Static settings such as the
 * current game mode are set directly before a frame runs or before a method is called.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameScriptTests
{
    /// <summary>
    /// Counts Awake calls across all instances in a static field, so a clone made from the enemy
    /// adds one. The tag value shows that the copy carries the enemy's field values.
    /// </summary>
    class SpawnCounter : MonoBehaviour
    {
        public static int awakes;
        public int tag;
        void Awake() => awakes++;
    }

    [Fact]
    public void HurdleCreatorSpawnsOneCopyAtTheSpawner()
    {
        Scene.Fresh();
        var enemy = Scene.Add<SpawnCounter>("Enemy");
        enemy.tag = 7;
        // Resets the count to 1 to stand for the enemy itself, so a count of 2 afterwards means
        // exactly one copy was made.
        SpawnCounter.awakes = 1;
        var spawner = Scene.Add<HurdleCreator>();
        spawner.eneyVehicle = enemy.gameObject;
        spawner.transform.position = new Vector3(1, 2, 3);
        spawner.transform.rotation = new Quaternion(0, 1, 0, 0);

        Host.Frame();
        Host.Frame();

        var copy = GameObject.Find("Enemy(Clone)");
        Assert.Equal(new Vector3(1, 2, 3), copy.transform.position);
        Assert.Equal(new Quaternion(0, 1, 0, 0), copy.transform.rotation);
        Assert.Equal(7, copy.GetComponent<SpawnCounter>().tag);
        Assert.Equal(2, SpawnCounter.awakes);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(0, true)]
    [InlineData(null, true)]
    public void IndicatorHidesOnlyInSavedModeOne(int? savedMode, bool shown)
    {
        Scene.Fresh();
        var data = Scene.Add<PlayerDataController>();
        // In the null case mode 1 is saved, but no PlayerDataController is added after the reload,
        // so the indicator is expected to stay shown when no saved data is loaded.
        data.playerData.CurrentMode = savedMode ?? 1;
        data.Save();
        Host.NewScene();
        if (savedMode != null)
            Scene.Add<PlayerDataController>();
        var indicator = Scene.Add<IndicatorController>();

        Host.Frame();

        Assert.Equal(shown, indicator.gameObject.activeSelf);
    }

    [Fact]
    public void LayerCullingSetsLayersNineAndFourteen()
    {
        Scene.Fresh();
        var camera = Scene.Add<Camera>();
        camera.gameObject.AddComponent<LayerCullingScript>();

        Host.Frame();

        // One entry per layer, 32 in all: layers 9 and 14 get 100 and 150, and every other layer
        // stays 0.
        var expected = new float[32];
        expected[9] = 100;
        expected[14] = 150;
        Assert.Equal(expected, camera.layerCullDistances);
    }

    [Fact]
    public void LevelUpRewardIsSavedForTheNextStart()
    {
        Scene.Fresh();
        Scene.Add<PlayerDataController>().playerData = new PlayerDataSerializeable { PlayerGold = 10, Rank = 2 };
        var menuObject = new GameObject("LevelUp");
        // The object starts inactive so the texts can be assigned before it is enabled. Activation
        // then shows the reward, 75, and the next rank, 2 + 1 = 3.
        menuObject.SetActive(false);
        var menu = menuObject.AddComponent<LevelUpMenuManager>();
        menu.Reward = 75;
        menu.requiredCoins = Scene.Add<Text>();
        menu.rankText = Scene.Add<Text>();

        menuObject.SetActive(true);
        Assert.Equal("75", menu.requiredCoins.text);
        Assert.Equal("3", menu.rankText.text);
        // giveReward is expected to add 75 to the 10 gold and raise rank 2 to 3, and to save both:
        // 85 and 3 after the reload.
        menu.giveReward();

        Host.NewScene();
        var loaded = Scene.Add<PlayerDataController>().playerData;
        Assert.Equal(85, loaded.PlayerGold);
        Assert.Equal(3, loaded.Rank);
    }

    [Fact]
    public void BrakeLightsFollowBrakeInput()
    {
        Scene.Fresh();
        var car = Scene.Add<RCC_CarControllerV3>();
        var controller = Scene.Add<LightsController>();
        controller.transform.parent = car.transform;
        controller.Lights = new[] { new GameObject("L"), new GameObject("R") };

        Host.Frame();
        Assert.All(controller.Lights, l => Assert.False(l.activeSelf));
        // A brake input of 0.3 turns every light on, and going back to 0 turns them off on the
        // next frame.
        car.brakeInput = 0.3f;
        Host.Frame();
        Assert.All(controller.Lights, l => Assert.True(l.activeSelf));
        car.brakeInput = 0f;
        Host.Frame();
        Assert.All(controller.Lights, l => Assert.False(l.activeSelf));
    }

    [Fact]
    public void MissionTextFollowsTheMode()
    {
        Scene.Fresh();
        // Level i has the mission "mission i", so CurrentLevelNumber 5 reading "mission 5" means
        // level numbers start at 1 (index 4).
        Scene.Add<LevelsManager>().Levels = Enumerable.Range(1, 6).Select(i => new Level { MissionInfo = "mission " + i }).ToArray();
        var mission = Scene.Add<MissionStatementController>();
        mission.missionText = new[] { Scene.Add<Text>(), Scene.Add<Text>() };

        MConstants.CurrentGameMode = MConstants.GAME_MODES.FREE;
        Host.Frame();
        Assert.All(mission.missionText, t => Assert.Equal("Drive Freely To Collect Coins and Unlock Monster Trucks!", t.text));

        MConstants.CurrentGameMode = MConstants.GAME_MODES.LEVEL;
        MConstants.CurrentLevelNumber = 5;
        // Called directly because no frame runs between the mode change and the check.
        mission.SetMissionText();
        Assert.All(mission.missionText, t => Assert.Equal("mission 5", t.text));
    }
}
