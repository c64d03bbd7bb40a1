/*
 * Drives the garage screen reached from Home/Start: the car line-up, the stats panel, unlocking a
 * car and the upgrade panels. It checks labels, sprites and balances and, after Restart, what was
 * saved. A fresh save starts with 1000 money and 10 gold, as the balance checks show.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
    static float Fill(string path)
    {
        return Find(path).GetComponent<UISprite>().fillAmount;
    }

    static int Balance(bool gold)
    {
        return gold ? GlobalVariable.player.gold : GlobalVariable.player.money;
    }

    [Fact]
    public void CarsLineUpAroundTheChosenOneAndSlide()
    {
        // With car 1 chosen, the cars sit 1000 apart in x, and the chosen one is at 5240.
        Start("set GlobalVariable.carIndex 1", "click Home/Start");
        Assert.Equal(new Vector3(4240, 85, -588), Find("Garage/Cars/Car0").transform.localPosition);
        Assert.Equal(new Vector3(5240, 85, -588), Find("Garage/Cars/Car1").transform.localPosition);
        Assert.Equal(new Vector3(6240, 85, -588), Find("Garage/Cars/Car2").transform.localPosition);

        // Choosing car 0 slides the row one step, so after 0.4 s car0 is at 5240 and car1 at 6240.
        Do("set GlobalVariable.carIndex 0", "event carport_choose", "wait 0.4");
        Assert.Equal(new Vector3(5240, 85, -588), Find("Garage/Cars/Car0").transform.localPosition);
        Assert.Equal(new Vector3(6240, 85, -588), Find("Garage/Cars/Car1").transform.localPosition);

        // No wait follows carport_buy_copcar, so the row is expected to be centred on car 2 at
        // once.
        Do("set GlobalVariable.carIndex 2", "event carport_buy_copcar");
        Assert.Equal(new Vector3(4240, 85, -588), Find("Garage/Cars/Car1").transform.localPosition);
        Assert.Equal(new Vector3(5240, 85, -588), Find("Garage/Cars/Car2").transform.localPosition);
    }

    [Fact]
    public void AttrShowsTheStatsTheLockAndTheNextLevel()
    {
        Start("click Home/Start");
        Assert.Equal("60", Text("Garage/Attr/Speed"));
        Assert.Equal("60", Text("Garage/Attr/Acceleration"));
        Assert.Equal("40", Text("Garage/Attr/Brake"));
        Assert.Equal(1000 / 1500f, Find("Garage/Attr/HpBar").GetComponent<UIProgressBar>().value);
        Assert.True(Active("Garage/Attr/StartBtn"));
        Assert.False(Active("Garage/Attr/UnlockBtn"));

        // Opening the engine detail shows the next level's speed gain as a fill of 17.5/80 and
        // none on HP. Closing clears it, and at engine level 5 no gain is shown.
        Do("event carport_attr Engin");
        Assert.Equal(17.5f / 80, Fill("Garage/Attr/SpeedUpdate"));
        Assert.Equal(0, Fill("Garage/Attr/HpUpdate"));
        Do("event carport_attr_close");
        Assert.Equal(0, Fill("Garage/Attr/SpeedUpdate"));
        GlobalVariable.currentCarModel.engineLevel = 5;
        Do("event carport_attr Engin");
        Assert.Equal(0, Fill("Garage/Attr/SpeedUpdate"));

        // Car 2 is locked: its stats still show, it unlocks for 300 gold, and it has neither a
        // start button nor a free button. Car 1 is priced in dollars and offers the free button.
        Do("set GlobalVariable.carIndex 2", "event carport_upgrade");
        Assert.Equal("100", Text("Garage/Attr/Speed"));
        Assert.Equal("x300", Text("Garage/Attr/UnlockBtn/MoneyBg/Label"));
        Assert.Equal("get_an_gold", Sprite("Garage/Attr/UnlockBtn/MoneyBg/Icon"));
        Assert.False(Active("Garage/Attr/FreeGetBtn"));
        Assert.False(Active("Garage/Attr/StartBtn"));
        Do("event carport_attr Engin");
        Assert.Equal(0, Fill("Garage/Attr/SpeedUpdate"));

        Do("set GlobalVariable.carIndex 1", "event carport_upgrade");
        Assert.Equal("get_an_dollar", Sprite("Garage/Attr/UnlockBtn/MoneyBg/Icon"));
        Assert.True(Active("Garage/Attr/FreeGetBtn"));
    }

    [Fact]
    public void FreeVideoUnlocksThePoliceCar()
    {
        Start("click Home/Start", "click Garage/Attr/FreeGetBtn");
        // Car 0 hides the free button, so the host reports the click instead of running it.
        Assert.Contains("the button at Garage/Attr/FreeGetBtn is not shown", output.ToString());
        Assert.Equal(0, GlobalVariable.carModels[1].status);
        Do("set GlobalVariable.carIndex 1", "event carport_upgrade", "click Garage/Attr/FreeGetBtn");
        Assert.Equal(1, GlobalVariable.carModels[1].status);
        Assert.True(Active("Garage/Attr/StartBtn"));
        Assert.False(Active("Garage/Attr/UnlockBtn"));
        Assert.False(Active("Garage/Attr/FreeGetBtn"));
        // The unlock survives Restart, so it was saved.
        Restart();
        Assert.Equal(1, GlobalVariable.carModels[1].status);
    }

    [Theory]
    [InlineData("Armor", 5, true)]
    [InlineData("Engine", 300, false)]
    [InlineData("Tyre", 200, false)]
    [InlineData("Tank", 200, false)]
    public void UpgradeChargesRaisesSavesAndRedraws(string panel, int price, bool gold)
    {
        string upGrade = "click Garage/" + panel + "/UpGrade";
        Start("click Home/Start", upGrade);
        // For Engine the first click costs 300 of the 1000 money, leaving 700 after Restart; Armor
        // costs 5 of the 10 gold, leaving 5. The sent event has an empty parameter, hence the two
        // spaces before "from".
        Assert.True(Sent((gold ? "gold_change" : "money_change") + "  from CarUpdateDesc" + panel + "UI"));
        Restart("click Home/Start");
        Assert.Equal(gold ? 10 - price : 1000 - price, Balance(gold));
        Assert.Equal("1", Text("Garage/" + panel + "/Level"));
        Assert.Equal("2", Text("Garage/" + panel + "/UpdateLv"));
        // At level 1 only the first pip is filled.
        Assert.True(Find("Garage/" + panel + "Level/Pip0/Value").GetComponent<UISprite>().enabled);
        Assert.False(Find("Garage/" + panel + "Level/Pip1/Value").GetComponent<UISprite>().enabled);

        Forget();
        // With both balances at zero, the click opens the lack dialog for the currency charged and
        // plays NoMoney, and the level stays 1.
        GlobalVariable.player.money = GlobalVariable.player.gold = 0;
        Do(upGrade);
        Assert.True(Sent("show_dialog lack from " + (gold ? "Gold" : "Cash")));
        Assert.True(Sent("effect_sound NoMoney from CarUpdateDesc" + panel + "UI"));
        Assert.Equal("1", Text("Garage/" + panel + "/Level"));
        Assert.Equal(0, Balance(gold));

        GlobalVariable.player.money = GlobalVariable.player.gold = 100000;
        // Four more upgrades reach level 5, where Max replaces the button and the next-level label
        // is disabled. A further click must be the last output line, reporting the hidden button.
        Do(upGrade, upGrade, upGrade, upGrade);
        Assert.Equal("5", Text("Garage/" + panel + "/Level"));
        Assert.True(Active("Garage/" + panel + "/Max"));
        Assert.False(Active("Garage/" + panel + "/UpGrade"));
        Assert.False(Find("Garage/" + panel + "/UpdateLv").GetComponent<UILabel>().enabled);
        Do(upGrade);
        Assert.EndsWith("the button at Garage/" + panel + "/UpGrade is not shown\n", output.ToString());
    }

    [Fact]
    public void NitroIsInstalledForCashThenLevelled()
    {
        // After the first click gold is still 10, and Install, priced at 500 money, is shown in
        // place of UpGrade, so 499 money is refused.
        Start("click Home/Start", "click Garage/N2o/UpGrade");
        Assert.Equal(10, GlobalVariable.player.gold);
        Assert.True(Active("Garage/N2o/Install"));
        Assert.False(Active("Garage/N2o/UpGrade"));
        Assert.Equal("x 500", Text("Garage/N2o/Install/Money"));
        Assert.Equal("3 s", Text("Garage/N2o/Durtion"));

        GlobalVariable.player.money = 499;
        Do("click Garage/N2o/Install");
        Assert.True(Sent("show_dialog lack from Cash"));
        Assert.Equal(0, GlobalVariable.currentCarModel.n2oStatus);

        // Installing leaves 1000 - 500 = 500 money, and the first level-up then costs 5 gold,
        // leaving 5. The next level is priced at 10 gold, the duration goes from 3 s to 3.5 s with
        // 4 shown as next, and the cooldown shows 9 s with 8 as next.
        GlobalVariable.player.money = 1000;
        Do("click Garage/N2o/Install", "click Garage/N2o/UpGrade");
        Assert.Equal(500, GlobalVariable.player.money);
        Assert.Equal(5, GlobalVariable.player.gold);
        Assert.False(Active("Garage/N2o/Install"));
        Assert.Equal("get_an_gold", Sprite("Garage/N2o/UpGrade/Icon"));
        Assert.Equal("x 10", Text("Garage/N2o/UpGrade/Money"));
        Assert.Equal("3.5 s", Text("Garage/N2o/Durtion"));
        Assert.Equal("9 s", Text("Garage/N2o/Cd"));
        Assert.Equal("4", Text("Garage/N2o/UpdateDurtion"));
        Assert.Equal("8", Text("Garage/N2o/UpdateCd"));
    }

    [Fact]
    public void LevelPipsShowTheLevelsAndNitroOnlyOnceInstalled()
    {
        Start("click Home/Start");
        // At engine level 2, pips 0 and 1 are filled and pip 2 is not. Pip 4 is shown, but no
        // nitro pip shows until nitro is installed.
        GlobalVariable.currentCarModel.engineLevel = 2;
        Do("event carport_upgrade");
        Assert.True(Find("Garage/EngineLevel/Pip1/Value").GetComponent<UISprite>().enabled);
        Assert.False(Find("Garage/EngineLevel/Pip2/Value").GetComponent<UISprite>().enabled);
        Assert.True(Active("Garage/EngineLevel/Pip4"));
        Assert.False(Active("Garage/N2oLevel/Pip0"));

        // Once nitro is installed it shows pips 0 to 2, none of them filled at its starting level.
        GlobalVariable.currentCarModel.n2oStatus = 1;
        Do("event carport_upgrade");
        Assert.True(Active("Garage/N2oLevel/Pip2"));
        Assert.False(Active("Garage/N2oLevel/Pip3"));
        Assert.False(Find("Garage/N2oLevel/Pip0/Value").GetComponent<UISprite>().enabled);
    }

    [Fact]
    public void AttrLocationFollowsTheLanguage()
    {
        // The location art follows Localization.language, which the restarted game sets before
        // Home/Start.
        Start("click Home/Start");
        Assert.True(Active("Garage/Location/EnObj"));
        Assert.False(Active("Garage/Location/CnObj"));
        Restart("set Localization.language Chinese", "click Home/Start");
        Assert.True(Active("Garage/Location/CnObj"));
        Assert.False(Active("Garage/Location/EnObj"));
    }
}
