/*
 * Checks the free car shop, the VIP shop and level select. The tests cover which car is named and
 * previewed, how browsing wraps around, which scene each play or select button loads, and what is
 * saved for the next scene. Random scene choices are sampled a thousand times, and the set of
 * scene names collected must equal the expected range exactly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ShopTests : GameTest
{
    [Fact]
    public void FreeShopOpensOnTheSavedCarAndPlaysTheChosenOne()
    {
        // Saved car 2 opens the shop on Mini Audi. ButtonNeck moves to car 3, which btnPlay saves
        // and spawns in the level as player3.
        PlayerPrefs.SetInt("saveplayer", 2);
        Run("btnSurvivalRacingGame");
        ShopFreeControler shop = Find<ShopFreeControler>();
        Assert.Equal("Mini Audi", shop.txtNamePlayer.text);
        Assert.Equal("playerfree2(Clone)", shop.InitCar.name);
        Run("ButtonNeck");
        Assert.Equal("Gold Car", shop.txtNamePlayer.text);
        // countads is static and may carry over from earlier runs, so the expectation is taken
        // relative to its value before play.
        int ads = Menucontroler.countads;
        ClearLog();
        Run("btnPlay");
        Assert.Equal(3, PlayerPrefs.GetInt("saveplayer"));
        Assert.Equal(ads + 1, Menucontroler.countads);
        Assert.Contains("Interstitial shown", Log());
        Assert.StartsWith("lv", Scene);
        Assert.Equal("player3(Clone)", Find<GameControler>().InitCar.name);
    }

    [Fact]
    public void FreeShopBrowsingWrapsBothWaysWithOnePreview()
    {
        // From saved car 5, next wraps to 0 and previous wraps back to 5. Only one playerfree
        // preview object may exist after switching.
        PlayerPrefs.SetInt("saveplayer", 5);
        Run("btnSurvivalRacingGame", "ButtonNeck");
        ShopFreeControler shop = Find<ShopFreeControler>();
        Assert.Equal(0, shop.id);
        Assert.Equal("Bike Mini", shop.txtNamePlayer.text);
        Run("ButtonPrev");
        Assert.Equal(5, shop.id);
        Assert.Equal("Tractor Train", shop.txtNamePlayer.text);
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.gameObject.name.StartsWith("playerfree"));
    }

    [Fact]
    public void FreeShopVideoRateAndBack()
    {
        Run("btnSurvivalRacingGame", "ButtonVideoAds", "ButtonRate", "btnBackMenu");
        Assert.Contains("Unity Ads video shown rewardedVideo", Log());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Log());
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void RandomLevelsSpanLv1ToLv30AndRace1ToRace18()
    {
        Run("btnSurvivalRacingGame");
        ShopFreeControler free = Find<ShopFreeControler>();
        HashSet<string> levels = new HashSet<string>();
        // SetEquals requires every name from lv1 to lv30 to appear over the thousand plays, and no
        // other name.
        for (int i = 0; i < 1000; i++)
        {
            free.btnPlay();
            levels.Add(Scene);
        }
        Assert.True(levels.SetEquals(Enumerable.Range(1, 30).Select(i => "lv" + i)));
        // idKillerMode 0 selects racing bonus, where btnSelectCar loads a random race; the VIP
        // shop is created directly because this scene has none.
        Menucontroler.idKillerMode = 0;
        ShopControler vip = new GameObject("ShopControler").AddComponent<ShopControler>();
        HashSet<string> races = new HashSet<string>();
        for (int i = 0; i < 1000; i++)
        {
            vip.btnSelectCar(1);
            races.Add(Scene);
        }
        Assert.True(races.SetEquals(Enumerable.Range(1, 18).Select(i => "race" + i)));
    }

    [Fact]
    public void VipShopGoesToLevelSelectInKillerModeAndToARaceInRacingBonus()
    {
        // In racing bonus the chosen VIP car spawns in a race. In killer mode the choice is kept
        // in the static sendIdPlayer and level select opens instead.
        Run("btnRacingBonus", "btnSelectCar 2");
        Assert.StartsWith("race", Scene);
        Assert.Equal("playervip2(Clone)", Find<GameControlerKiller>().InitCar.name);
        Run("btnMenu", "btnKillerMode", "btnSelectCar 3");
        Assert.Equal("levelselect", Scene);
        Assert.Equal(3, ShopControler.sendIdPlayer);
    }

    [Fact]
    public void LevelSelectLoadsTheChosenMap()
    {
        // sentIdMapGame keeps the chosen map number after map4 is loaded.
        Run("btnKillerMode", "btnSelectCar 1", "btnSelectMap 4");
        Assert.Equal("map4", Scene);
        Assert.Equal(4, LevelSelectControler.sentIdMapGame);
    }
}
