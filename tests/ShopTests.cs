using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Scene
{
    Purchase shop;

    // The shop's scene: three vehicles at their heights, priced 0, 300 and 500.
    void BuildShop()
    {
        shop = Thing("Shop").AddComponent<Purchase>();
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
        shop.heliPrice = new[] { 0, 300, 500 };
        shop.players = new[] { Thing("Bike"), Thing("Jeep"), Thing("Truck") };
        for (int i = 0; i < 3; i++)
        {
            shop.players[i].transform.position = new Vector3(0, i + 1, 0);
        }
        Engine.Frame(0);
    }

    int Shown()
    {
        Engine.Frame(0.1f);
        Assert.Single(shop.players, vehicle => vehicle.activeSelf);
        return System.Array.FindIndex(shop.players, vehicle => vehicle.activeSelf);
    }

    [Fact]
    public void NextAndBackWrapRoundAndShowThePickedVehicleAtItsHeight()
    {
        BuildShop();
        Assert.Equal(0, Shown());
        shop.Fun_Back();
        Assert.Equal(2, Shown());
        Assert.Equal("500", shop.txtPrice.text);
        shop.Fun_Next();
        Assert.Equal(0, Shown());
        shop.players[1].transform.position = new Vector3(0, 9, 0);
        shop.Fun_Next();
        Assert.Equal(1, Shown());
        Assert.Equal(2, shop.players[1].transform.position.y);
        Assert.Contains(StorePage, Printed(shop.rateUrl));
    }

    [Fact]
    public void LevelScoreBuysAVehicleAndTooLittleScoreBuysNothing()
    {
        GameTordadex level = BuildTimer(60);
        GameTordadex.completed = true;
        Engine.Frame(0.1f);
        Engine.Frame(0.7f);
        Assert.False(level.Pnl_Success.activeSelf);
        Engine.Frame(0.05f);
        Assert.Equal("400", level.totalscoreText.text);
        Assert.True(level.Pnl_Success.activeSelf);
        Assert.True(level.gaimplay.mute);

        SceneManager.LoadScene("Shop");
        BuildShop();
        shop.Fun_Next();
        shop.Fun_show();
        Assert.True(shop.Cnv_buy.activeSelf);
        shop.Fun_Buy();
        Assert.Equal(1, PlayerPrefs.GetInt("Jeep"));
        Assert.Equal(100, PlayerPrefs.GetInt("db_score"));
        Assert.Equal("100", shop._totalScore.text);

        shop.Fun_Next();
        shop.Fun_show();
        Assert.True(shop.Cnv_notEnough.activeSelf);
        shop.Fun_Buy();
        Assert.Equal(0, PlayerPrefs.GetInt("Truck"));
        Assert.Equal(100, PlayerPrefs.GetInt("db_score"));
    }
}
