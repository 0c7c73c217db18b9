/*
 * Checks the vehicle shop and how level score pays for vehicles. Next and back wrap round at both
 * ends, and a shown vehicle is put back at its height. A finished level saves its score, and a
 * purchase takes the price from that saved score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

public class ShopTests : Scene
{
    [Fact]
    public void NextAndBackWrapRoundAndShowThePickedVehicleAtItsHeight()
    {
        Purchase shop = BuildShop();
        Engine.Frame(0);
        Assert.Equal("Bike", Showing(shop.players));
        // Back from the first vehicle wraps to the last one, Truck, priced 500.
        shop.Fun_Back();
        Engine.Frame(0.1f);
        Assert.Equal("Truck", Showing(shop.players));
        Assert.Equal("500", shop.txtPrice.text);
        shop.Fun_Next();
        // The jeep is lifted to y 9 between the two Next presses, and showing it again is expected
        // to put it back at y 2.
        shop.players[1].transform.position = new Vector3(0, 9, 0);
        shop.Fun_Next();
        Engine.Frame(0.1f);
        Assert.Equal("Jeep", Showing(shop.players));
        Assert.Equal(2, shop.players[1].transform.position.y);
        Assert.Contains(StorePage, Printed(shop.rateUrl));
    }

    [Fact]
    public void LevelScoreBuysAVehicleAndTooLittleScoreBuysNothing()
    {
        GameTordadex level = BuildTimer(60);
        GameTordadex.completed = true;
        Engine.Frame(0.1f);
        // The success panel is still hidden 0.8 seconds after completion and shows by 0.85, with
        // 400 saved as the level's score.
        Engine.Frame(0.7f);
        Assert.False(level.Pnl_Success.activeSelf);
        Engine.Frame(0.05f);
        Assert.True(level.Pnl_Success.activeSelf);
        Assert.Equal("400", level.totalscoreText.text);
        Assert.True(level.gaimplay.mute);

        SceneManager.LoadScene("VehicleSelection");
        Purchase shop = BuildShop();
        Engine.Frame(0);
        shop.Fun_Next();
        shop.Fun_show();
        Assert.True(shop.Cnv_buy.activeSelf);
        shop.Fun_Buy();
        Assert.Equal(1, PlayerPrefs.GetInt("Jeep"));
        // The saved 400 less the Jeep's price leaves 100, so the Jeep costs 300 here.
        Assert.Equal("100", shop._totalScore.text);

        shop.Fun_Next();
        shop.Fun_show();
        // The Truck's 500 is more than the 100 left, so the buy changes neither the Truck pref nor
        // the saved score.
        Assert.True(shop.Cnv_notEnough.activeSelf);
        shop.Fun_Buy();
        Assert.Equal(0, PlayerPrefs.GetInt("Truck"));
        Assert.Equal(100, PlayerPrefs.GetInt("db_score"));
    }
}
