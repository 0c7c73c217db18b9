using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : Scene
{
    GameObject car;
    ChkPoints route;
    GameObject[] points;
    Transform arrow;

    // Level 4's route: two checkpoints and the parking spot, the car that drives it, and the arrow.
    void BuildRoute()
    {
        PlayerPrefs.SetInt("CurrentLevel", 4);
        points = new[] { Thing("CheckPoint1", "CheckPoint"), Thing("CheckPoint2", "CheckPoint"), Thing("Parking", "Parking") };
        points[0].transform.position = new Vector3(10, 0, 0);
        points[1].transform.position = new Vector3(0, 0, -10);
        car = Thing("Car");
        route = car.AddComponent<ChkPoints>();
        route.Cnv_controls = Thing("Cnv_controls");
        route.pnl_onscreen = Thing("Pnl_OnScreen");
        route.level4 = points;
        LookAt pointer = Thing("Pointer").AddComponent<LookAt>();
        arrow = pointer.Arrow = Thing("Arrow").transform;
        pointer.level4 = points;
        Engine.Frame(0);
    }

    static bool[] Shown(GameObject[] set)
    {
        return System.Array.ConvertAll(set, thing => thing.activeSelf);
    }

    [Fact]
    public void LevelShowsThePickedVehicleAndItsButtonsLoadScenes()
    {
        SceneManager.LoadScene("Level4");
        Purchase.nextVal = 1;
        GameObject[] vehicles = { Thing("Car"), Thing("Jeep"), Thing("Truck") };
        gameplay level = Thing("Gameplay").AddComponent<gameplay>();
        level.Player = vehicles;
        Engine.Frame(0);
        Assert.Equal(new[] { false, true, false }, Shown(vehicles));

        level.Fun_Restart();
        Assert.Equal("Level4", SceneManager.GetActiveScene().name);
        Assert.False(vehicles[1]);

        Time.timeScale = 0;
        level.Fun_NextLevel();
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CheckpointsShowInTurnAndParkingEndsTheLevelOnlyAfterThem()
    {
        BuildRoute();
        Assert.Equal(new[] { true, false, false }, Shown(points));
        Engine.Frame(0.5f);
        Assert.Equal(0, Time.timeScale);
        route.InstructionOk();
        Assert.Equal(1, Time.timeScale);

        Touch(car, points[2]);
        Assert.False(GameTordadex.completed);
        Touch(car, points[0]);
        Assert.Equal(new[] { false, true, false }, Shown(points));
        Engine.Frame(0.1f);
        Touch(car, points[1]);
        Assert.Equal(new[] { false, false, true }, Shown(points));
        Engine.Frame(0.1f);
        Touch(car, points[2]);
        Assert.True(GameTordadex.completed);

        Touch(car, Thing("Truck", "Enemy"));
        Assert.True(GameTordadex.isFail);
    }

    [Fact]
    public void ArrowTurnsToTheActiveCheckpoint()
    {
        BuildRoute();
        Engine.Frame(0.1f);
        Assert.Equal(90, arrow.eulerAngles.y, 2);
        Touch(car, points[0]);
        Engine.Frame(0.1f);
        Assert.Equal(180, arrow.eulerAngles.y, 2);
    }

    [Fact]
    public void TimerCountsDownPausesAndFailsTheLevelAtZero()
    {
        GameTordadex game = BuildTimer(3);
        Engine.Frame(2.8f);
        Assert.Equal("1", game._time.text);

        game.PauseButton();
        Assert.True(game.Pnl_Pause.activeSelf);
        Engine.Frame(5);
        Assert.Equal("1", game._time.text);
        game.Play_Button();
        Assert.Equal(1, Time.timeScale);

        Engine.Frame(0.3f);
        Assert.Equal("0", game._time.text);
        Assert.True(game.Pnl_Failure.activeSelf);
        Assert.False(game.Cnv_controls.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(StorePage, Printed(game.RateUsURL));
    }

    [Fact]
    public void OpponentsTakeTheirLevelsRoutesAndLoop()
    {
        PlayerPrefs.SetInt("CurrentLevel", 4);
        Transform[] routes = { Thing("Route0").transform, Thing("Route1").transform };
        routes[0].position = new Vector3(0, 0, 3);
        routes[1].position = new Vector3(0, 0, -3);
        Transform[] stops = { routes[0], Thing("A", parent: routes[0]).transform, Thing("B", parent: routes[0]).transform };
        stops[1].position = new Vector3(3, 0, 3);
        stops[2].position = new Vector3(3, 0, 0);
        routes[0].gameObject.SetActive(false);
        routes[1].gameObject.SetActive(false);
        followWayPoint[] opponents = { Thing("Oponent4").AddComponent<followWayPoint>(), Thing("Oponent3").AddComponent<followWayPoint>() };
        foreach (followWayPoint opponent in opponents)
        {
            opponent.spawnPointsArray = routes;
            opponent.hiz = 2;
        }

        string reached = "";
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Frame(0.02f);
            foreach (Transform stop in stops)
            {
                if (Vector3.Distance(opponents[0].transform.position, stop.position) <= 1 && !reached.EndsWith(stop.name))
                {
                    reached += stop.name;
                }
            }
        }
        Assert.StartsWith("Route0ABRoute0", reached);
        Assert.True(opponents[1].transform.position.z < -1);
    }

    [Fact]
    public void ThirdBonusOrParkingShowsLevelUpAndAFallLevelFailed()
    {
        popUpWindow window = Thing("PopUps").AddComponent<popUpWindow>();
        window.levelUpPopUp = Thing("LevelUp");
        window.levelFailedPopUp = Thing("LevelFailed");
        window.levelUpPopUp.SetActive(false);
        window.levelFailedPopUp.SetActive(false);
        GameObject player = Thing("Car");
        player.AddComponent<PopUpShow>();
        Engine.Frame(0);

        GameObject bonus = Thing("Star", "bonus");
        player.SendMessage("OnCollisionEnter", new Collision(bonus));
        Touch(player, bonus);
        Assert.False(window.levelUpPopUp.activeSelf);
        player.SendMessage("OnCollisionEnter", new Collision(bonus));
        Assert.True(window.levelUpPopUp.activeSelf);
        Assert.True(window.gameEnd);

        player.SendMessage("OnCollisionEnter", new Collision(Thing("Edge", "fall")));
        Assert.True(window.levelFailedPopUp.activeSelf);
    }

    [Fact]
    public void RatePromptShowsOnceARunAfterFiveSeconds()
    {
        RateUs prompt = Thing("RateUs").AddComponent<RateUs>();
        prompt.RateUsWindow = Thing("RateUsWindow");
        Engine.Frame(0);
        Engine.Frame(4);
        Assert.False(prompt.RateUsWindow.activeSelf);
        Engine.Frame(1);
        Assert.True(prompt.RateUsWindow.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("OpenURL", Printed(prompt.now));
        Assert.False(prompt.RateUsWindow.activeSelf);
        Assert.Equal(1, Time.timeScale);

        SceneManager.LoadScene("Level4");
        prompt = Thing("RateUs").AddComponent<RateUs>();
        prompt.RateUsWindow = Thing("RateUsWindow");
        Engine.Frame(0);
        Engine.Frame(5);
        Assert.False(prompt.RateUsWindow.activeSelf);
    }
}
