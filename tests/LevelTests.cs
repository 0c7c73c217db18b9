/*
 * Checks the driving levels frame by frame. The level shows the vehicle picked in the shop, and
 * its buttons load scenes. Checkpoints light in turn, and parking counts only after them, while an
 * arrow points at the active checkpoint. The timer counts down and fails the level at zero. Enemy,
 * bonus and fall contacts end or raise the level, opponents loop their routes, and the rate prompt
 * shows once. The static GameTordadex flags, cleared by the Scene base, can be set directly to
 * reach the success path without driving there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

public class LevelTests : Scene
{
    [Fact]
    public void LevelShowsThePickedVehicleAndItsButtonsLoadScenes()
    {
        SceneManager.LoadScene("Level4");
        // Purchase.nextVal is static, so setting it before building acts as the shop's pick, and
        // the level is expected to show the vehicle at index 1.
        Purchase.nextVal = 1;
        gameplay level = BuildVehicles();
        Engine.Frame(0);
        Assert.Equal("Jeep", Showing(level.Player));

        GameObject jeep = level.Player[1];
        level.Fun_Restart();
        Assert.Equal("Level4", SceneManager.GetActiveScene().name);
        Assert.False(jeep);

        // The time scale is zeroed first so the later check shows that leaving the level puts it
        // back to 1.
        Time.timeScale = 0;
        level.Fun_NextLevel();
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CheckpointsShowInTurnAndParkingEndsTheLevelOnlyAfterThem()
    {
        ChkPoints route = BuildRoute(BuildTimer(60));
        GameObject car = route.gameObject;
        GameObject[] points = route.level4;
        Engine.Frame(0);
        Assert.Equal("CheckPoint1", Showing(points));
        // Half a second in, an instruction pauses the game with time scale 0, and InstructionOk
        // resumes it.
        Engine.Frame(0.5f);
        Assert.Equal(0, Time.timeScale);
        route.InstructionOk();
        Assert.Equal(1, Time.timeScale);

        // Touching the parking point first must not complete the level, because only the order
        // CheckPoint1, CheckPoint2, Parking does.
        Touch(car, points[2]);
        Assert.False(GameTordadex.completed);
        Touch(car, points[0]);
        Assert.Equal("CheckPoint2", Showing(points));
        Engine.Frame(0.1f);
        Touch(car, points[1]);
        Assert.Equal("Parking", Showing(points));
        Engine.Frame(0.1f);
        Touch(car, points[2]);
        Assert.True(GameTordadex.completed);

        // An enemy touch after completion still sets isFail, because completion does not block it.
        Touch(car, Thing("Truck", "Enemy"));
        Assert.True(GameTordadex.isFail);
    }

    [Fact]
    public void ArrowTurnsToTheActiveCheckpoint()
    {
        ChkPoints route = BuildRoute(BuildTimer(60));
        Transform arrow = route.gameObject.GetComponent<LookAt>().Arrow;
        Engine.Frame(0.1f);
        // A yaw of 90 faces +x and 180 faces -z, so the arrow swings once the first checkpoint is
        // touched.
        Assert.Equal(90, arrow.eulerAngles.y, 2);
        Touch(route.gameObject, route.level4[0]);
        Engine.Frame(0.1f);
        Assert.Equal(180, arrow.eulerAngles.y, 2);
    }

    [Fact]
    public void TimerCountsDownPausesAndFailsTheLevelAtZero()
    {
        GameTordadex game = BuildTimer(3);
        Engine.Frame(0);
        // After 2.8 of the 3 seconds the text reads 1. The five paused seconds leave it unchanged,
        // and 0.3 more unpaused seconds bring it to 0 and fail the level.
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
        // Printed captures what the rate button writes to the console, which is how an opened URL
        // shows up here.
        Assert.Contains(StorePage, Printed(game.RateUsURL));
    }

    [Fact]
    public void EnemyContactFailsTheLevelSoParkingAfterItScoresNothing()
    {
        GameTordadex game = BuildTimer(60);
        Engine.Frame(0);
        // Completed is set after the enemy hit to check that the failure already under way wins
        // and that no score is saved.
        game.gameObject.SendMessage("OnCollisionEnter", new Collision(Thing("Bus", "Enemy")));
        GameTordadex.completed = true;
        Engine.Frame(1);
        Engine.Frame(1);
        Assert.True(game.Pnl_Failure.activeSelf);
        Assert.False(game.Pnl_Success.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("db_score"));
    }

    [Fact]
    public void OpponentsTakeTheirLevelsRoutesAndLoop()
    {
        followWayPoint[] opponents = BuildOpponents();
        Transform route = opponents[0].spawnPointsArray[0];
        Transform[] stops = { route, route.FindChild("A"), route.FindChild("B") };
        string reached = "";
        // The name of each stop is added the first frame the opponent comes within 1 unit of it,
        // skipping a repeat of the last name. Over 60 frames of 0.02, or 1.2 seconds, the first
        // opponent must reach Route0, A, B and come back to Route0.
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
        // The second opponent is only checked to have gone below z -1 along its own route.
        Assert.True(opponents[1].transform.position.z < -1);
    }

    [Fact]
    public void ThirdBonusOrParkingShowsLevelUpAndAFallLevelFailed()
    {
        popUpWindow popUps = BuildPopUps();
        GameObject car = BuildRoute(BuildTimer(60)).gameObject;
        Engine.Frame(0);

        GameObject bonus = Thing("Star", "bonus");
        // Three contacts with the bonus, the middle one through Touch, are expected to raise the
        // level-up window only on the third and to set gameEnd.
        car.SendMessage("OnCollisionEnter", new Collision(bonus));
        Touch(car, bonus);
        Assert.False(popUps.levelUpPopUp.activeSelf);
        car.SendMessage("OnCollisionEnter", new Collision(bonus));
        Assert.True(popUps.levelUpPopUp.activeSelf);
        Assert.True(popUps.gameEnd);

        car.SendMessage("OnCollisionEnter", new Collision(Thing("Cliff", "fall")));
        Assert.True(popUps.levelFailedPopUp.activeSelf);
    }

    [Fact]
    public void RatePromptShowsOnceARunAfterFiveSeconds()
    {
        RateUs prompt = BuildRatePrompt();
        Engine.Frame(0);
        Engine.Frame(4);
        Assert.False(prompt.RateUsWindow.activeSelf);
        Engine.Frame(1);
        Assert.True(prompt.RateUsWindow.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("OpenURL", Printed(prompt.now));
        Assert.False(prompt.RateUsWindow.activeSelf);
        Assert.Equal(1, Time.timeScale);

        // The second prompt is built after a reload within the same test, where static state such
        // as RateUs.rate is not reset by the Scene constructor, and it is expected to stay hidden
        // past five seconds.
        SceneManager.LoadScene("Level4");
        prompt = BuildRatePrompt();
        Engine.Frame(0);
        Engine.Frame(5);
        Assert.False(prompt.RateUsWindow.activeSelf);
    }
}
