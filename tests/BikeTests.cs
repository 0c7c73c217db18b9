using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BikeTests : Scene
{
    BikeSystems bike;

    // The bike run's scene: the bike with its texts and panels, and the camera that resets it.
    void BuildBikeRun()
    {
        GameObject rider = Thing("Bike");
        BikeCamera bikeCamera = Thing("Camera").AddComponent<BikeCamera>();
        bikeCamera.bike = rider.transform;
        bike = rider.AddComponent<BikeSystems>();
        bike.bikeCam = bikeCamera;
        bike.scoreText = Label("Score");
        bike._scorScreen = Label("ScoreScreen");
        bike._timetext = Label("Best");
        bike.highScore = Label("HighScore");
        bike.failureTotalScoreText = Label("Total");
        bike.Pnl_Failure = Thing("Pnl_Failure");
        bike.Pnl_Pause = Thing("Pnl_Pause");
        bike.Pnl_OnScreen = Thing("Pnl_OnScreen");
        bike.Cnv_controls = Thing("Cnv_controls");
        Engine.Frame(0.02f);
    }

    [Fact]
    public void WallResetsTheBikeOnlyWhenHeadingMoreThan60DegreesOff()
    {
        BuildBikeRun();
        GameObject wall = Thing("Wall", "Wall");

        bike.transform.rotation = Quaternion.Euler(0, 90, 0);
        bike.gameObject.SendMessage("OnCollisionEnter", new Collision(wall));
        Assert.Equal(0, bike.transform.eulerAngles.y, 3);

        bike.transform.rotation = Quaternion.Euler(0, 30, 0);
        bike.gameObject.SendMessage("OnCollisionStay", new Collision(wall));
        Assert.Equal(30, bike.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void EnemyEndsTheRunAddingItsScoreAndKeepingTheBest()
    {
        BuildBikeRun();
        bike.transform.position = new Vector3(0, 0, 101);
        Engine.Frame(0.1f);
        Assert.Equal("50", bike.scoreText.text);
        Assert.Equal("50", bike._scorScreen.text);
        bike.gameObject.SendMessage("OnCollisionEnter", new Collision(Thing("Car", "Enemy")));
        Engine.Frame(0.1f);
        Engine.Frame(1.9f);
        Assert.False(bike.Pnl_Failure.activeSelf);
        Engine.Frame(0.2f);
        Assert.True(bike.Pnl_Failure.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("50", bike.failureTotalScoreText.text);
        Assert.Equal("50", bike.highScore.text);

        SceneManager.LoadScene("BikeRun");
        BuildBikeRun();
        Assert.Equal("50", bike._timetext.text);
        bike.transform.position = new Vector3(0, 0, 40);
        bike.gameObject.SendMessage("OnCollisionEnter", new Collision(Thing("Car", "Enemy")));
        Engine.Frame(0.1f);
        Engine.Frame(2.1f);
        Assert.Equal("70", bike.failureTotalScoreText.text);
        Assert.Equal("50", bike.highScore.text);
        Assert.Equal(50, PlayerPrefs.GetInt("db_highScore"));
    }

    [Fact]
    public void PausePlayAndRestart()
    {
        SceneManager.LoadScene("BikeRun");
        BuildBikeRun();
        bike.PauseButton();
        Assert.True(bike.Pnl_Pause.activeSelf);
        Assert.Equal(0, Time.timeScale);
        bike.Play_Button();
        Assert.False(bike.Pnl_Pause.activeSelf);
        Assert.Equal(1, Time.timeScale);
        bike.Fun_Restart();
        Assert.Equal("BikeRun", SceneManager.GetActiveScene().name);
        Assert.False(bike.gameObject);
    }

    [Fact]
    public void TrackAddsRoomsAheadAndDestroysThoseBehindTheCamera()
    {
        GameObject prefab = Thing("Room");
        Thing("GameObject", parent: prefab.transform).transform.localScale = new Vector3(1, 1, 50);
        GameObject first = (GameObject)Object.Instantiate(prefab);
        Script track = Thing("Rider").AddComponent<Script>();
        track.cam = Thing("Camera");
        track.prefab = new[] { prefab };
        track.currentPlanes = new List<GameObject> { first };
        Engine.Frame(0.1f);
        Assert.Equal(50, track.currentPlanes[1].transform.position.z);

        track.cam.transform.position = new Vector3(0, 0, 101);
        Engine.Frame(0.1f);
        Assert.False(first);
        Assert.DoesNotContain(first, track.currentPlanes);
    }

    static GameObject[] Set(int size)
    {
        GameObject[] set = new GameObject[size];
        for (int i = 0; i < size; i++)
        {
            set[i] = Thing("Thing" + i);
        }
        return set;
    }

    [Fact]
    public void OneObjectOfEachSetShows()
    {
        HurdleRandomizer hurdles = Thing("Hurdles").AddComponent<HurdleRandomizer>();
        hurdles.hurdleRandomizer = Set(3);
        Randomizer parts = Thing("Parts").AddComponent<Randomizer>();
        parts.Part2 = Set(3);
        TrafficSystem traffic = Thing("Traffic").AddComponent<TrafficSystem>();
        traffic.vehicles1 = Set(3);
        traffic.vehicles2 = Set(3);
        traffic.vehicles3 = Set(3);
        Engine.Frame(0.1f);
        foreach (GameObject[] set in new[] { hurdles.hurdleRandomizer, parts.Part2, traffic.vehicles1, traffic.vehicles2, traffic.vehicles3 })
        {
            Assert.Single(set, thing => thing.activeSelf);
        }
    }

    [Fact]
    public void TheShownTrainMovesItsWay()
    {
        TrainMover crossing = Thing("Crossing").AddComponent<TrainMover>();
        crossing.trains = Set(2);
        Engine.Frame(0.1f);
        GameObject shown = System.Array.Find(crossing.trains, train => train.activeSelf);
        Assert.Single(crossing.trains, train => train.activeSelf);
        float x = shown.transform.position.x;
        Engine.Frame(0.1f);
        Assert.Equal(shown == crossing.trains[0] ? 0.1f : -0.1f, shown.transform.position.x - x, 4);
    }

    [Fact]
    public void RotateTurnsAtASeventhOfItsZRate()
    {
        Rotate pickup = Thing("Coin").AddComponent<Rotate>();
        Engine.Frame(1);
        Assert.Equal(20, pickup.transform.eulerAngles.z, 3);
    }
}
