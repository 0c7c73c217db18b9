using UnityEngine;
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
}
