using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scene objects the way a scene holds them, from no objects and no saved prefs.</summary>
public abstract class Scene
{
    protected const string StorePage = "OpenURL https://play.google.com/store/apps/details?id=com.example.drivinggame";

    // A new run of the game: no objects, no saved prefs, and the scripts' static flags as at launch.
    protected Scene()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameTordadex.completed = GameTordadex.isFail = BikeSystems.isFail = RateUs.rate = false;
    }

    protected static GameObject Thing(string name, string tag = "Untagged", Transform parent = null)
    {
        GameObject thing = new GameObject(name) { tag = tag };
        thing.transform.parent = parent;
        return thing;
    }

    protected static Text Label(string name)
    {
        return Thing(name).AddComponent<Text>();
    }

    // Level 4's timer and result panels.
    protected static GameTordadex BuildTimer(float seconds)
    {
        PlayerPrefs.SetInt("CurrentLevel", 4);
        GameTordadex game = Thing("GameManager").AddComponent<GameTordadex>();
        game.gaimplay = Thing("Music").AddComponent<AudioSource>();
        game.Pnl_Success = Thing("Pnl_Success");
        game.Pnl_Failure = Thing("Pnl_Failure");
        game.Pnl_Pause = Thing("Pnl_Pause");
        game.Pnl_OnScreen = Thing("Pnl_OnScreen");
        game.Cnv_controls = Thing("Cnv_controls");
        game.totalscoreText = Label("TotalScore");
        game.failureTotalScoreText = Label("FailureTotal");
        game._time = Label("Time");
        game._scor = Label("Score");
        game.TimeDuration = new float[] { 60, 60, 60, seconds };
        Engine.Frame(0);
        return game;
    }

    protected static void Touch(GameObject who, GameObject what)
    {
        who.SendMessage("OnTriggerEnter", what.AddComponent<Collider>());
    }

    protected static string Printed(Action press)
    {
        TextWriter screen = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            press();
        }
        finally
        {
            Console.SetOut(screen);
        }
        return printed.ToString();
    }
}
