using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new run of the game: no objects, no saved prefs, the scripts' static flags as at launch.</summary>
public abstract class Scene
{
    protected const string StorePage = "OpenURL https://play.google.com/store/apps/details?id=com.example.drivinggame";

    protected Scene()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameTordadex.completed = GameTordadex.isFail = BikeSystems.isFail = RateUs.rate = false;
        PlayerPrefs.SetInt("CurrentLevel", 4);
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
