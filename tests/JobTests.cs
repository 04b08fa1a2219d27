// One test a job through the scene the example lays out, then the rules the jobs rest on. Each
// test starts from a fresh scene and sets the PlayerPrefs keys it reads.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All tests share the PlayerPrefs file and the static Time and Application state, which is why the
/// assembly turns off parallel test runs.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The keys are written before Lay because the components read them in Start. With
    /// runCOunterString at 0, Start shows 500, 1 and 320 HP whatever is saved, so Fresh sets it to
    /// a nonzero value.
    /// </summary>
    static Scene Fresh(int money, int lvl = 1, int hp = 320)
    {
        PlayerPrefs.SetInt("runCOunterString", 5);
        PlayerPrefs.SetInt("UsrMoney", money);
        PlayerPrefs.SetInt("UsrLvl", lvl);
        PlayerPrefs.SetInt("UsrHP", hp);
        return Scene.Lay();
    }

    /// <summary>
    /// A null result means the component and method were found, the numbers fit, and the call threw
    /// nothing.
    /// </summary>
    static void Click(Scene scene, params string[] lines)
    {
        foreach (var line in lines) Assert.Null(scene.Click(line));
    }

    [Fact]
    public void TakeCargoJob()
    {
        // The destination is drawn at random, so only its label being filled is checked. The
        // marker asserted depends on the lot that was drawn.
        var s = Fresh(500);
        Click(s, "CarGomanager getCargo 4");
        Assert.False(s.cargo.getCargoParent.activeSelf);
        Assert.True(s.cargo.getCargoUi.activeSelf);
        Assert.Equal("ﻪﻋﺭﺰﻣ", s.cargo.originText.text);
        Assert.NotEqual("", s.cargo.destinationText.text);
        Assert.NotEqual("", s.cargo.typeofCargoText.text);
        Assert.True((s.cargo.actveDeliveryLot == 2 ? s.cargo.delCargoPort : s.cargo.delCargoWest).activeSelf);
    }

    [Fact]
    public void AnswerOffer()
    {
        var s = Fresh(500);
        Click(s, "CarGomanager getCargo 1", "CarGomanager accept", "CarGomanagerRPC getCargo 2", "CarGomanagerRPC accept");
        Assert.False(s.cargo.getCargoUi.activeSelf);
        Assert.False(s.cargoRPC.getCargoUi.activeSelf);
        // The delivery panels are shown by hand so that deny has something visible to hide.
        s.cargo.delCargoUi.SetActive(true);
        s.cargoRPC.delCargoUi.SetActive(true);
        Click(s, "CarGomanager deny", "CarGomanagerRPC deny");
        Assert.False(s.cargo.delCargoUi.activeSelf);
        Assert.False(s.cargoRPC.delCargoUi.activeSelf);
    }

    [Fact]
    public void DeliverCargo()
    {
        var s = Fresh(1000, 3);
        Click(s, "CarGomanager getCargo 3", "CarGomanager accept", "CarGomanager deleiveryCargo");
        // rewardGold is read after delivery, so the expected total holds whatever reward was
        // drawn. Level 3 rises to 4.
        int money = 1000 + s.cargo.rewardGold;
        Assert.Equal(money.ToString(), s.user.moneyT.text);
        Assert.Equal("4", s.user.lvlT.text);
        Assert.Equal(money, PlayerPrefs.GetInt("UsrMoney"));
        Assert.Equal(4, PlayerPrefs.GetInt("UsrLvl"));
        Assert.False(s.cargo.delCargoPort.activeSelf || s.cargo.delCargoFarm.activeSelf || s.cargo.delCargoWest.activeSelf);
        Assert.True(s.cargo.getCargoParent.activeSelf);
        Assert.Equal("", s.cargo.alldestintation.text);
    }

    [Fact]
    public void DeliverCargoFourDepots()
    {
        var s = Fresh(1000, 3);
        // Origin 2 is tried only on CarGomanagerRPC; CarGomanager is exercised with origins 1, 3
        // and 4 only.
        Click(s, "CarGomanagerRPC getCargo 2", "CarGomanagerRPC accept", "CarGomanagerRPC deleiveryCargo");
        int money = 1000 + s.cargoRPC.rewardGold;
        Assert.Equal((money.ToString(), "4"), (s.user.moneyT.text, s.user.lvlT.text));
        Assert.Equal((money, 4), (PlayerPrefs.GetInt("UsrMoney"), PlayerPrefs.GetInt("UsrLvl")));
        Assert.True(s.cargoRPC.getCargoParent.activeSelf);
    }

    [Fact]
    public void PauseAndResume()
    {
        var s = Fresh(500);
        Click(s, "CarGomanager pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(s.cargo.pauseMenuUI.activeSelf);
        Click(s, "CarGomanager pause");
        Assert.Equal(1, Time.timeScale);
        Assert.False(s.cargo.pauseMenuUI.activeSelf);
    }

    [Fact]
    public void BackToMainMenu()
    {
        Click(Fresh(500), "CarGomanager mainmenu");
        Assert.Equal("ForgeQuickStartMenu", Application.loadedLevelName);
    }

    [Fact]
    public void PlayerStatsFirstStartThenSavedOnes()
    {
        // With the counter at 0 the saved 9000 is ignored. After lvlUp and a reward of 1000, a
        // second Lay shows the saved 1500 and level 2.
        PlayerPrefs.SetInt("runCOunterString", 0);
        PlayerPrefs.SetInt("UsrMoney", 9000);
        var s = Scene.Lay();
        Assert.Equal(("500", "1", "320 HP"), (s.user.moneyT.text, s.user.lvlT.text, s.user.hpT.text));
        Click(s, "userValues lvlUp");
        Click(s, "userValues giveReward 1000");
        s = Scene.Lay();
        Assert.Equal(("1500", "2", "320 HP"), (s.user.moneyT.text, s.user.lvlT.text, s.user.hpT.text));
    }

    [Fact]
    public void ResetAfterBoss()
    {
        // The boss reward puts money, level and HP back to the same values a first start shows.
        var s = Fresh(90000, 7, 420);
        Click(s, "userValues givevalueafterboss");
        Assert.Equal(("500", "1", "320 HP"), (s.user.moneyT.text, s.user.lvlT.text, s.user.hpT.text));
        Assert.Equal((500, 1, 320), (PlayerPrefs.GetInt("UsrMoney"), PlayerPrefs.GetInt("UsrLvl"), PlayerPrefs.GetInt("UsrHP")));
    }

    [Fact]
    public void UpgradeScreens()
    {
        var s = Fresh(500);
        Click(s, "upgradeUI showEngine");
        Assert.True(s.upgrade.upgradeengine.activeSelf && !s.upgrade.upgrademain.activeSelf);
        Click(s, "upgradeUI returntoMainUpdared");
        Assert.True(s.upgrade.upgrademain.activeSelf && !s.upgrade.upgradeengine.activeSelf);
        Click(s, "upgradeUI showEngine", "upgradeUI showMain");
        Assert.True(s.upgrade.upgrademain.activeSelf && !s.upgrade.upgradeengine.activeSelf);
        Click(s, "upgradeUI returnMainmenu");
        Assert.False(s.upgrade.upgrademain.activeSelf);
    }

    [Fact]
    public void UpgradeEngineThroughEveryTierThenNoMore()
    {
        // Money and HP steps give the tier costs: 850000 to 800000 is 50000 for 380 HP, then
        // 100000 for 420 HP, 200000 for 480 HP and 500000 for 560 HP, ending at exactly 0. A fifth
        // click finds no tier left and changes nothing.
        var s = Fresh(850000);
        foreach (var (hp, money, next) in new[] { (380, 800000, "420 HP"), (420, 700000, "480 HP"), (480, 500000, "560 HP"), (560, 0, "---") })
        {
            Click(s, "upgradeUI upgradeEngine");
            Assert.Equal((hp, money), (s.user.hp, s.user.money));
            Assert.Equal((hp, money), (PlayerPrefs.GetInt("UsrHP"), PlayerPrefs.GetInt("UsrMoney")));
            Assert.Equal(money.ToString(), s.user.moneyT.text);
            Assert.Equal(next, s.upgrade.nextHP.text);
        }
        Click(s, "upgradeUI upgradeEngine");
        Assert.Equal((560, 0), (s.user.hp, s.user.money));
        Assert.Equal("---", s.upgrade.costofHP.text);
    }

    [Fact]
    public void WatchAdToPlay()
    {
        var s = Fresh(500);
        Click(s, "upgradeUI startTpscne");
        Assert.True(s.upgrade.adviewmenu.activeSelf && s.upgrade.showAdButton.activeSelf && s.upgrade.returnbutton.activeSelf);
        Assert.Equal("ﺪﯿﻨﻛ ﻩﺪﻫﺎﺸﻣ ﯽﯾﻮﺋﺪﯾﻭ ﻎﯿﻠﺒﺗ ﻚﯾ ﻪﻛ ﺖﺳﺍ ﺯﺎﯿﻧ ىﺯﺎﺑ ﻡﺎﺠﻧﺍ ىﺍﺮﺑ", s.upgrade.adviewtext.text);
        // showad only loads a scene after startTpscne has handed out an ad. The test for that
        // case, ShowAdWithNoAdDoesNothing, clicks showad without it.
        Click(s, "upgradeUI showad");
        Assert.Equal("loading", Application.loadedLevelName);
        Assert.False(s.upgrade.showAdButton.activeSelf || s.upgrade.returnbutton.activeSelf);
        Click(s, "upgradeUI disableShowingadViewmneu");
        Assert.False(s.upgrade.adviewmenu.activeSelf);
    }

    [Fact]
    public void Quit()
    {
        var s = Fresh(500);
        bool quit = false;
        System.Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Click(s, "upgradeUI exit");
        // The handler is removed before asserting, so it does not stay on the static event for
        // later tests.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    // The rules the jobs rest on.

    [Fact]
    public void DestinationIsNeverTheOriginAndTheRewardShownIsPaidAndTheLabelShowsTheJob()
    {
        var s = Fresh(500);
        // Indexed by origin; each entry is the lot that origin must never draw. Index 0 is unused.
        int[] lotOfOrigin = { 0, 4, 1, 2, 3 };   // origins 1 West, 2 East, 3 Port, 4 Farm
        // dynamic lets the same body call the identically named members of both managers.
        foreach (dynamic manager in new object[] { s.cargo, s.cargoRPC })
            foreach (int origin in manager is CarGomanager ? new[] { 1, 3, 4 } : new[] { 1, 2, 3, 4 })
                for (int i = 0; i < 100; i++)
                {
                    manager.getCargo(origin);
                    int lot = manager.actveDeliveryLot;
                    Assert.NotEqual(lotOfOrigin[origin], lot);
                    GameObject marker = lot switch { 1 => manager.delCargoEast, 2 => manager.delCargoPort, 3 => manager.delCargoFarm, _ => manager.delCargoWest };
                    Assert.True(marker.activeSelf);
                    Assert.Equal(manager.rewardGold.ToString(), manager.rewardValueText.text);
                    Assert.Equal(manager.destinationText.text, manager.alldestintation.text);
                    // Each job is delivered before the next draw, which also checks that delivery
                    // clears the destination label.
                    manager.deleiveryCargo();
                    Assert.Equal("", manager.alldestintation.text);
                }
    }

    [Fact]
    public void DeliveryWithNoJobPaysNothing()
    {
        var s = Fresh(1000, 2);
        // Neither manager has a job, so money and level stay at 1000 and 2.
        Click(s, "CarGomanager deleiveryCargo", "CarGomanagerRPC deleiveryCargo");
        Assert.Equal((1000, 2), (PlayerPrefs.GetInt("UsrMoney"), PlayerPrefs.GetInt("UsrLvl")));
        Assert.Equal(("1000", "2"), (s.user.moneyT.text, s.user.lvlT.text));
    }

    [Fact]
    public void UpgradeWithTooLittleMoneyChangesNothing()
    {
        // 49999 is one below the first tier's cost of 50000.
        var s = Fresh(49999);
        Click(s, "upgradeUI upgradeEngine");
        Assert.Equal("No Money", s.upgrade.costofHP.text);
        Assert.Equal((320, 49999), (s.user.hp, s.user.money));
        Assert.Equal((320, 49999), (PlayerPrefs.GetInt("UsrHP"), PlayerPrefs.GetInt("UsrMoney")));
    }

    [Fact]
    public void ShowAdWithNoAdDoesNothing()
    {
        var s = Fresh(500);
        Click(s, "upgradeUI showad");
        Assert.Null(Application.loadedLevelName);
    }
}
