/*
 * Drives the bike run frame by frame and checks what it visibly does: wall contacts straighten a
 * badly turned bike, an enemy contact ends the run with a delayed failure panel and a kept best
 * score, the pause, play and restart buttons work, the track grows ahead and drops pieces behind,
 * and the props show one object per set, move or turn. Every test builds its objects through the
 * shared builders. The Scene base gives each test an empty engine, no saved prefs and cleared
 * static fail flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

public class BikeTests : Scene
{
    [Fact]
    public void WallResetsTheBikeOnlyWhenHeadingMoreThan60DegreesOff()
    {
        BikeSystems bike = BuildBikeRun();
        Engine.Frame(0.02f);
        GameObject wall = Thing("Wall", "Wall");

        // A heading of 90 degrees is expected to be reset to a yaw of 0, while 30 degrees through
        // OnCollisionStay is left as it is, so both contact messages are covered.
        bike.transform.rotation = Quaternion.Euler(0, 90, 0);
        bike.gameObject.SendMessage("OnCollisionEnter", new Collision(wall));
        // The third argument makes xUnit round both values to three decimal places, since the
        // Euler conversion goes through floating point.
        Assert.Equal(0, bike.transform.eulerAngles.y, 3);

        bike.transform.rotation = Quaternion.Euler(0, 30, 0);
        bike.gameObject.SendMessage("OnCollisionStay", new Collision(wall));
        Assert.Equal(30, bike.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void EnemyEndsTheRunAddingItsScoreAndKeepingTheBest()
    {
        BikeSystems bike = BuildBikeRun();
        Engine.Frame(0.02f);
        // Placing the bike at z 101 is expected to score 50, shown both in the run's score text
        // and on the screen text.
        bike.transform.position = new Vector3(0, 0, 101);
        Engine.Frame(0.1f);
        Assert.Equal("50", bike.scoreText.text);
        Assert.Equal("50", bike._scorScreen.text);
        bike.gameObject.SendMessage("OnCollisionEnter", new Collision(Thing("Car", "Enemy")));
        Engine.Frame(0.1f);
        // The panel is still hidden 2.0 seconds after the crash and shows by 2.2, so the asserts
        // bracket the delay rather than pin it.
        Engine.Frame(1.9f);
        Assert.False(bike.Pnl_Failure.activeSelf);
        Engine.Frame(0.2f);
        Assert.True(bike.Pnl_Failure.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("50", bike.failureTotalScoreText.text);
        Assert.Equal("50", bike.highScore.text);

        // Reloading the scene ends the first run, but prefs outlive it, so the second run's
        // figures are read against what the first one saved.
        SceneManager.LoadScene("BikeRun");
        bike = BuildBikeRun();
        Engine.Frame(0.02f);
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
        BikeSystems bike = BuildBikeRun();
        Engine.Frame(0.02f);
        bike.PauseButton();
        Assert.True(bike.Pnl_Pause.activeSelf);
        Assert.Equal(0, Time.timeScale);
        bike.Play_Button();
        Assert.False(bike.Pnl_Pause.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Restart is expected to reload the active scene and destroy the old bike, and
        // Assert.False relies on the object converting to false once destroyed.
        bike.Fun_Restart();
        Assert.Equal("BikeRun", SceneManager.GetActiveScene().name);
        Assert.False(bike.gameObject);
    }

    [Fact]
    public void TrackAddsRoomsAheadAndDestroysThoseBehindTheCamera()
    {
        BikeSystems bike = BuildBikeRun();
        // The Script component on the bike keeps the track pieces in currentPlanes, and either of
        // two z values is accepted for the added piece.
        Script track = bike.gameObject.GetComponent<Script>();
        GameObject first = track.currentPlanes[0];
        Engine.Frame(0.1f);
        Assert.Equal(2, track.currentPlanes.Count);
        Assert.Contains(track.currentPlanes[1].transform.position.z, new[] { 50f, 80f });

        // At z 200 the first piece lies behind the camera, so it must be destroyed and also taken
        // out of the list, or the list would hold a destroyed object.
        bike.transform.position = new Vector3(0, 0, 200);
        Engine.Frame(0.1f);
        Assert.False(first);
        Assert.DoesNotContain(first, track.currentPlanes);
    }

    [Fact]
    public void OneObjectOfEachSetShows()
    {
        var props = BuildProps();
        Engine.Frame(0.1f);
        foreach (GameObject[] set in new[] { props.hurdles.hurdleRandomizer, props.parts.Part2, props.traffic.vehicles1, props.traffic.vehicles2, props.traffic.vehicles3 })
        {
            // Assert.Single with a predicate passes only if exactly one object in the set is
            // active.
            Assert.Single(set, thing => thing.activeSelf);
        }
    }

    [Fact]
    public void TheShownTrainMovesItsWay()
    {
        // The train is picked at random: enough crossings to see both.
        for (int crossing = 0; crossing < 20; crossing++)
        {
            // Each pass starts from a reset engine, so only the newly built props exist. In a 0.1
            // second frame the first train should move 0.1 along x and the other 0.1 back.
            Engine.Reset();
            GameObject[] trains = BuildProps().crossing.trains;
            Engine.Frame(0.1f);
            GameObject shown = Assert.Single(trains, train => train.activeSelf);
            float x = shown.transform.position.x;
            Engine.Frame(0.1f);
            Assert.Equal(shown == trains[0] ? 0.1f : -0.1f, shown.transform.position.x - x, 4);
        }
    }

    [Fact]
    public void RotateTurnsAtASeventhOfItsZRate()
    {
        Rotate pickup = BuildProps().pickup;
        Engine.Frame(1);
        // eulerAngles reads the world rotation, which Transform builds from the parents' rotations
        // times the local one.
        Assert.Equal(20, pickup.transform.eulerAngles.z, 3);
    }
}
