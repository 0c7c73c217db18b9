// The example: it does the host's part that Unity does for the game's scripts. It builds each
// scene's objects in code as the scene would, sets what the level-selection screen sets, runs
// frames, delivers contacts with SendMessage, presses buttons by calling their handlers, and
// prints what a player would see.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Nothing here calls Engine.Reset, so the sections share process-wide state. PlayerPrefs,
    /// Time.timeScale and AudioListener.volume keep whatever the previous section left, and
    /// LoadScene only empties the objects. The buying shop visit therefore reads what run 1 saved,
    /// and a section entered at timeScale 0 gets a deltaTime of 0 from every Frame.
    /// </summary>
    public static void Main()
    {
        Shop(buy: false);
        Level(1);
        Shop(buy: true);
        Level(2);
        Level(3);
        BikeRun();
    }

    static void Shop(bool buy)
    {
        // LoadScene empties the world, so every object has to be built after it; anything built
        // before would be destroyed.
        SceneManager.LoadScene("VehicleSelection");
        Purchase shop = BuildShop();
        // A zero-second frame runs Awake and then Start on the new scripts, plus one FixedUpdate
        // and Update with deltaTime 0. The total score label is read only after that.
        Engine.Frame(0);
        Say("shop: total score " + shop._totalScore.text);
        if (!buy)
        {
            // Each press calls its handler directly, and a 0.1-second frame then lets Update run
            // before the print. The printed height gives the entry at Purchase.nextVal.
            foreach (Action press in new Action[] { shop.Fun_Back, shop.Fun_Next, shop.Fun_Next })
            {
                press();
                Engine.Frame(0.1f);
                Say("shop: showing " + Showing(shop.players) + " at height " + shop.players[Purchase.nextVal].transform.position.y + ", price " + shop.txtPrice.text);
            }
            shop.Fun_show();
            Say("shop: Buy, not-enough dialog " + shop.Cnv_notEnough.activeSelf);
            shop.Fun_WatchLater();
            shop.Fun_Back();
            Engine.Frame(0.1f);
            Say("shop: Watch later closes it " + !shop.Cnv_notEnough.activeSelf + "; back to " + Showing(shop.players));
            shop.rateUrl();
            shop.Fun_Home();
            return;
        }
        shop.Fun_Next();
        Engine.Frame(0.1f);
        shop.Fun_show();
        Say("shop: " + Showing(shop.players) + ", buy dialog " + shop.Cnv_buy.activeSelf);
        shop.Fun_DontBuy();
        Say("shop: Don't buy closes it " + !shop.Cnv_buy.activeSelf);
        shop.Fun_show();
        shop.Fun_Buy();
        // The saved value is read under the key "Jeep", the same string as the name of players[1].
        // PlayerPrefs.GetInt gives 0 for a key that was never set.
        Say("shop: bought " + shop.players[1].name + " " + PlayerPrefs.GetInt("Jeep") + ", total score " + shop._totalScore.text);
        shop.Fun_PlayMadlevel();
    }

    // Run 1 is won, run 2 runs out of time, and run 3, after Restart, meets an enemy.
    static void Level(int run)
    {
        // Run 3 neither sets CurrentLevel nor loads Level4. It builds on top of whatever the
        // Fun_Restart call at the end of run 2 left, and PlayerPrefs still hold the 4 set in run
        // 2.
        if (run < 3)
        {
            PlayerPrefs.SetInt("CurrentLevel", 4);
            SceneManager.LoadScene("Level4");
        }
        GameTordadex game = BuildTimer(20);
        ChkPoints route = BuildRoute(game);
        gameplay level = BuildVehicles();
        followWayPoint[] opponents = BuildOpponents();
        popUpWindow popUps = BuildPopUps();
        RateUs prompt = BuildRatePrompt();
        // The car is the "Player" object carrying GameTordadex, ChkPoints, LookAt and PopUpShow.
        // SendMessage calls the named method on every one of those scripts, so each contact below
        // reaches all four.
        GameObject car = route.gameObject;
        Engine.Frame(0);
        Say("level 4: vehicle " + Showing(level.Player) + ", checkpoints " + Showing(route.level4) + ", time " + game._time.text + ", score " + game._scor.text);
        Engine.Frame(0.5f);
        // The time scale printed before and after InstructionOk matters for everything after it.
        // Frame multiplies its seconds by Time.timeScale, so at 0 no time passes and no
        // WaitForSeconds runs out.
        Say("level 4: instructions, time scale " + Time.timeScale);
        route.InstructionOk();
        Say("level 4: OK, time scale " + Time.timeScale);
        if (run == 1)
        {
            // Parking is touched before either checkpoint, the out-of-order case that the print
            // labels too early. Touch adds a fresh Collider to its target on each call, so
            // level4[2] carries two of them after the later touch.
            Touch(car, route.level4[2]);
            Say("level 4: parking too early, completed " + GameTordadex.completed);
            // The checkpoints are driven through in array order, index 0 and then 1. Half a second
            // of frames follows each, so Update can act on the trigger before the checkpoints and
            // time are printed.
            for (int i = 0; i < 2; i++)
            {
                Say("level 4: arrow heading " + route.gameObject.GetComponent<LookAt>().Arrow.eulerAngles.y + "; drive through " + Showing(route.level4));
                Touch(car, route.level4[i]);
                Engine.Frame(0.5f);
                Say("level 4: checkpoints " + Showing(route.level4) + ", time " + game._time.text);
            }
            for (int i = 0; i < 3; i++)
            {
                // Each bonus is a new object tagged "bonus", so the three hits come from three
                // different stars rather than one star hit three times.
                car.SendMessage("OnCollisionEnter", new Collision(Thing("Star", "bonus")));
                Say("level 4: bonus " + (i + 1) + ", level-up pop-up " + popUps.levelUpPopUp.activeSelf);
            }
            // At time scale 1, eight half-second frames are four seconds, over which the two
            // printed opponent positions can change.
            for (int frame = 0; frame < 8; frame++)
            {
                Engine.Frame(0.5f);
                Say("level 4: " + opponents[0].name + " at " + opponents[0].transform.position + ", " + opponents[1].name + " at " + opponents[1].transform.position);
            }
            Say("level 4: rate prompt " + prompt.RateUsWindow.activeSelf + ", time scale " + Time.timeScale);
            prompt.Later();
            Touch(car, route.level4[2]);
            // A coroutine resumes in the first frame whose accumulated time reaches its wait. This
            // 0.1-second frame lets Update and anything begun by the touch run. The 0.75-second
            // frame then completes a WaitForSeconds of up to 0.75 begun in that Update, or up to
            // 0.85 begun at the touch itself.
            Engine.Frame(0.1f);
            Engine.Frame(0.75f);
            Say("level 4: parked, success panel " + game.Pnl_Success.activeSelf + ", total score " + game.totalscoreText.text + ", music muted " + game.gaimplay.mute);
            game.RateUsURL();
            level.Fun_NextLevel();
            return;
        }
        if (run == 3)
        {
            // The enemy arrives both ways: first as a collision with a "Bus", then as a trigger
            // from a "Truck". A frame follows the second so Update sees its result.
            car.SendMessage("OnCollisionEnter", new Collision(Thing("Bus", "Enemy")));
            Say("level 4: hit by a bus, failure panel " + game.Pnl_Failure.activeSelf + ", time scale " + Time.timeScale);
            Touch(car, Thing("Truck", "Enemy"));
            Engine.Frame(0.1f);
            Say("level 4: trigger by a truck, failure panel " + game.Pnl_Failure.activeSelf + ", time scale " + Time.timeScale + ", music muted " + game.gaimplay.mute);
            level.RateUs();
            level.Mainmenu();
            return;
        }
        // Run 2 sends the parking and falling contacts without driving the route. The pop-up flags
        // printed after each contact show the result.
        car.SendMessage("OnCollisionEnter", new Collision(Thing("ParkSpot", "park")));
        Say("level 4: park pop-up, level-up " + popUps.levelUpPopUp.activeSelf);
        car.SendMessage("OnCollisionEnter", new Collision(Thing("Cliff", "fall")));
        Say("level 4: fall pop-up, level-failed " + popUps.levelFailedPopUp.activeSelf);
        // Twenty one-second frames use up exactly the 20 seconds passed to BuildTimer, but only
        // while Time.timeScale is 1. At any other scale, each frame adds 1 × timeScale seconds
        // instead.
        for (int second = 0; second < 20; second++)
        {
            Engine.Frame(1);
        }
        Say("level 4: time " + game._time.text + ", failure panel " + game.Pnl_Failure.activeSelf + ", controls " + game.Cnv_controls.activeSelf + ", time scale " + Time.timeScale + ", rate prompt again " + prompt.RateUsWindow.activeSelf);
        level.Fun_Restart();
    }

    static void BikeRun()
    {
        SceneManager.LoadScene("BikeRun");
        BikeSystems bike = BuildBikeRun();
        var props = BuildProps();
        Script track = bike.gameObject.GetComponent<Script>();
        Engine.Frame(0);
        Say("bike run: best score " + bike._timetext.text + ", hurdle " + Showing(props.hurdles.hurdleRandomizer) + ", part " + Showing(props.parts.Part2)
            + ", traffic " + Showing(props.traffic.vehicles1) + " " + Showing(props.traffic.vehicles2) + " " + Showing(props.traffic.vehicles3) + ", train " + Showing(props.crossing.trains));
        // Twenty frames move the rider 10 along z each, 200 in all, over 2 seconds at time scale
        // 1. That is more than RoomA and RoomB together (50 + 80 = 130).
        for (int frame = 0; frame < 20; frame++)
        {
            // The position is set directly before each frame, so the scripts' Update sees the
            // rider already moved.
            bike.transform.position = bike.transform.position + new Vector3(0, 0, 10);
            Engine.Frame(0.1f);
        }
        List<string> rooms = track.currentPlanes.ConvertAll(room => room.name + "@" + room.transform.position.z);
        Say("bike run: score " + bike.scoreText.text + " / " + bike._scorScreen.text + ", rooms " + string.Join(" ", rooms));
        Say("bike run: trains at x " + props.crossing.trains[0].transform.position.x + " and " + props.crossing.trains[1].transform.position.x + ", pickup turned " + props.pickup.transform.eulerAngles.z);
        GameObject wall = Thing("Wall", "Wall");
        // 90 lies beyond the 60-degree limit named in the BikeCamera comment, and 30 lies within
        // it. A reset means RestBike's Quaternion.identity, whose eulerAngles.y prints 0; an
        // unchanged Euler(0, 30, 0) prints 30.
        foreach (float heading in new[] { 90f, 30f })
        {
            bike.transform.rotation = Quaternion.Euler(0, heading, 0);
            bike.gameObject.SendMessage("OnCollisionEnter", new Collision(wall));
            Say("bike run: wall at heading " + heading + ", now heading " + bike.transform.eulerAngles.y);
        }
        // Pause and Play are checked through the static Time.timeScale and AudioListener.volume.
        // Nothing resets these, so whatever Play leaves carries into the restart below.
        bike.PauseButton();
        Say("bike run: pause panel " + bike.Pnl_Pause.activeSelf + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
        bike.Play_Button();
        Say("bike run: play, time scale " + Time.timeScale);
        bike.gameObject.SendMessage("OnCollisionEnter", new Collision(Thing("Bus", "Enemy")));
        // As in the level, the 2.1-second frame completes a wait of up to 2.1 seconds begun in the
        // first frame's Update, or up to 2.2 begun at the collision.
        Engine.Frame(0.1f);
        Engine.Frame(2.1f);
        Say("bike run: failure panel " + bike.Pnl_Failure.activeSelf + ", total score " + bike.failureTotalScoreText.text + ", best score " + bike.highScore.text + ", time scale " + Time.timeScale);
        bike.RateUs();
        bike.Fun_Restart();
        // The active scene name shows which scene Fun_Restart loaded. Loading a scene here only
        // empties the world and renames the active scene.
        Say("bike run: restarted " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
        bike.Mainmenu();
    }

    public static Purchase BuildShop()
    {
        Purchase shop = Thing("Shop").AddComponent<Purchase>();
        shop.Cnv_buy = Thing("Cnv_buy");
        shop.Cnv_notEnough = Thing("Cnv_notEnough");
        shop.btn_play = Thing("btn_play");
        shop.btn_buy = Thing("btn_buy");
        shop.btn_next = Thing("btn_next");
        shop.btn_back = Thing("btn_back");
        shop.btn_home = Thing("btn_home");
        shop.btn_rateus = Thing("btn_rateus");
        foreach (GameObject button in new[] { shop.btn_next, shop.btn_back, shop.btn_home, shop.btn_rateus })
        {
            button.AddComponent<Button>();
        }
        shop.txtPrice = Label("Price");
        shop._totalScore = Label("TotalScore");
        // Read index for index against players, these are 0 for the Bike, 300 for the Jeep and 500
        // for the Truck.
        shop.heliPrice = new[] { 0, 300, 500 };
        shop.players = Vehicles();
        return shop;
    }

    // The vehicles, in the same order in the shop and in the levels, each at its own height.
    static GameObject[] Vehicles()
    {
        GameObject[] vehicles = { Thing("Bike"), Thing("Jeep"), Thing("Truck") };
        for (int i = 0; i < vehicles.Length; i++)
        {
            // The vehicles sit at heights 1, 2 and 3, so a printed y names the entry: a height of
            // 3 means players[2], the Truck.
            vehicles[i].transform.position = new Vector3(0, i + 1, 0);
        }
        return vehicles;
    }

    public static gameplay BuildVehicles()
    {
        // These are the level's own three vehicles, built after the scene load that destroyed the
        // shop's.
        gameplay level = Thing("Gameplay").AddComponent<gameplay>();
        level.Player = Vehicles();
        return level;
    }

    // The player's car with the level's timer and panels, given level 4's seconds.
    public static GameTordadex BuildTimer(float seconds)
    {
        GameTordadex game = Thing("Player").AddComponent<GameTordadex>();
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
        // Only the fourth entry takes the given seconds; the first three are 60.
        game.TimeDuration = new float[] { 60, 60, 60, seconds };
        return game;
    }

    // Level 4's route: two checkpoints and the parking spot, and the car's arrow.
    public static ChkPoints BuildRoute(GameTordadex game)
    {
        // The checkpoints sit at +10 on x and -10 on z, and the parking spot at -10 on x. Their
        // tags, CheckPoint and Parking, tell the two kinds apart for any script comparing tags.
        GameObject[] points = { Thing("CheckPoint1", "CheckPoint"), Thing("CheckPoint2", "CheckPoint"), Thing("Parking", "Parking") };
        points[0].transform.position = new Vector3(10, 0, 0);
        points[1].transform.position = new Vector3(0, 0, -10);
        points[2].transform.position = new Vector3(-10, 0, 0);
        GameObject car = game.gameObject;
        ChkPoints route = car.AddComponent<ChkPoints>();
        // The route shares the timer's very panel objects, so a change made through either script
        // shows in the other's field.
        route.Cnv_controls = game.Cnv_controls;
        route.pnl_onscreen = game.Pnl_OnScreen;
        route.level4 = points;
        LookAt pointer = car.AddComponent<LookAt>();
        // The arrow is built as a child of the car.
        pointer.Arrow = Thing("Arrow", parent: car.transform).transform;
        pointer.level4 = points;
        car.AddComponent<PopUpShow>();
        return route;
    }

    // Level 4's two opponent routes, both off until the level switches them on.
    public static followWayPoint[] BuildOpponents()
    {
        Transform[] routes = { Thing("Route0").transform, Thing("Route1").transform };
        routes[0].position = new Vector3(0, 0, 3);
        routes[1].position = new Vector3(0, 0, -3);
        Thing("A", parent: routes[0]).transform.position = new Vector3(3, 0, 3);
        Thing("B", parent: routes[0]).transform.position = new Vector3(3, 0, 0);
        Thing("C", parent: routes[1]).transform.position = new Vector3(-3, 0, -3);
        followWayPoint[] opponents = { Thing("Oponent4").AddComponent<followWayPoint>(), Thing("Oponent3").AddComponent<followWayPoint>() };
        foreach (followWayPoint opponent in opponents)
        {
            // Both opponents are given the same routes array, not a copy each.
            opponent.spawnPointsArray = routes;
            opponent.hiz = 2;
        }
        foreach (Transform route in routes)
        {
            // The routes are switched off only after their waypoints are attached. While a route
            // is off, GetComponentsInChildren on it returns nothing in this engine, because the
            // search stops at an inactive object.
            route.gameObject.SetActive(false);
        }
        return opponents;
    }

    public static popUpWindow BuildPopUps()
    {
        popUpWindow popUps = Thing("PopUps").AddComponent<popUpWindow>();
        popUps.levelUpPopUp = Thing("LevelUp");
        popUps.levelFailedPopUp = Thing("LevelFailed");
        // Both pop-ups start hidden, so a true activeSelf later means something switched them on.
        popUps.levelUpPopUp.SetActive(false);
        popUps.levelFailedPopUp.SetActive(false);
        return popUps;
    }

    public static RateUs BuildRatePrompt()
    {
        RateUs prompt = Thing("RateUs").AddComponent<RateUs>();
        prompt.RateUsWindow = Thing("RateUsWindow");
        return prompt;
    }

    // The rider with its texts, panels and the endless track, and the camera behind it.
    public static BikeSystems BuildBikeRun()
    {
        GameObject rider = Thing("Bike");
        // The camera is built as a child of the rider, set at (0, 2, -10).
        GameObject camera = Thing("Camera", parent: rider.transform);
        camera.transform.position = new Vector3(0, 2, -10);
        BikeCamera bikeCamera = camera.AddComponent<BikeCamera>();
        bikeCamera.bike = rider.transform;
        BikeSystems bike = rider.AddComponent<BikeSystems>();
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
        Script track = rider.AddComponent<Script>();
        track.cam = camera;
        track.prefab = new[] { Room("RoomA", 50), Room("RoomB", 80) };
        // The track starts with a copy of RoomA named "RoomA(Clone)". Its child and that child's z
        // scale of 50 are copied with it, and both originals also stay in the world as active
        // objects.
        track.currentPlanes = new List<GameObject> { (GameObject)UnityEngine.Object.Instantiate(track.prefab[0]) };
        return bike;
    }

    static GameObject Room(string name, float length)
    {
        GameObject room = Thing(name);
        // The room's length is carried as the z scale of a child named "GameObject".
        Thing("GameObject", parent: room.transform).transform.localScale = new Vector3(1, 1, length);
        return room;
    }

    public static (HurdleRandomizer hurdles, Randomizer parts, TrafficSystem traffic, TrainMover crossing, Rotate pickup) BuildProps()
    {
        HurdleRandomizer hurdles = Thing("Hurdles").AddComponent<HurdleRandomizer>();
        hurdles.hurdleRandomizer = Set("Hurdle");
        Randomizer parts = Thing("Parts").AddComponent<Randomizer>();
        parts.Part2 = Set("Part");
        TrafficSystem traffic = Thing("Traffic").AddComponent<TrafficSystem>();
        traffic.vehicles1 = Set("Car");
        traffic.vehicles2 = Set("Van");
        traffic.vehicles3 = Set("Bus");
        TrainMover crossing = Thing("Crossing").AddComponent<TrainMover>();
        crossing.trains = new[] { Thing("Train0"), Thing("Train1") };
        return (hurdles, parts, traffic, crossing, Thing("Coin").AddComponent<Rotate>());
    }

    static GameObject[] Set(string name)
    {
        return new[] { Thing(name + "0"), Thing(name + "1"), Thing(name + "2") };
    }

    public static GameObject Thing(string name, string tag = "Untagged", Transform parent = null)
    {
        // "Untagged" is also what a GameObject starts with, so the default tag changes nothing.
        GameObject thing = new GameObject(name) { tag = tag };
        thing.transform.parent = parent;
        return thing;
    }

    static Text Label(string name)
    {
        return Thing(name).AddComponent<Text>();
    }

    public static void Touch(GameObject who, GameObject what)
    {
        // The message carries the new Collider, whose gameObject is the target. A handler can
        // reach the target's name and tag through it.
        who.SendMessage("OnTriggerEnter", what.AddComponent<Collider>());
    }

    public static string Showing(GameObject[] set)
    {
        // Only activeSelf is checked, so a child under an inactive parent is still listed. Names
        // keep array order, and an all-inactive set gives an empty string.
        return string.Join(",", Array.ConvertAll(Array.FindAll(set, thing => thing.activeSelf), thing => thing.name));
    }

    static void Say(string line)
    {
        // The "> " prefix sets these lines apart from the engine's own LoadScene, OpenURL and
        // Debug.Log output.
        Console.WriteLine("> " + line);
    }
}
