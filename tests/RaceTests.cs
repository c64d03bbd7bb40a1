/*
 * Drives the race scene through GameTest command scripts and checks cars, clock, difficulty,
 * items, HUD tips, sounds, network checks, controls and label placement. Most tests call Race, so
 * every later "wait" is measured from a running race clock. Assertions read scene objects by path
 * through Find, Text, Sprite and Active. They also read messages recorded by Sent and
 * GlobalVariable fields. Restart checks that a value was saved, and Forget is called before checks
 * that must ignore messages sent earlier.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
    /// <summary>Starts the race from the stage picker and runs it to the countdown's Go, when the time
    /// starts, then runs the commands.</summary>
    void Race(params string[] commands)
    {
        // The top-speed test waits 7.46 s here and still reads the full 180.0 on the clock, so
        // nearly all later waiting counts as race time.
        Start("click Stage/Play", "wait 7.42");
        Do(commands);
    }

    /// <summary>
    /// Gives the position relative to the parent, not world space; the item and label checks read
    /// world positions directly instead.
    /// </summary>
    static Vector3 Position(string path)
    {
        return Find(path).transform.localPosition;
    }

    [Fact]
    public void CarMangerPutsTheChosenCarOnTheRoad()
    {
        // No player car exists until the stage is played.
        Start();
        Assert.Null(Find("PlayerCar0"));
        Do("click Stage/Play");
        Assert.NotNull(Find("PlayerCar0"));
        // A Multiplayer quick start with lastCarIndex 2 is expected to spawn only PlayerCar2, at x
        // 2.8.
        Restart("set GlobalVariable.currentModel Multiplayer", "set GlobalVariable.lastCarIndex 2", "click Home/QuickStart");
        Assert.Null(Find("PlayerCar0"));
        Assert.Equal(2.8f, Position("PlayerCar2").x);
    }

    [Fact]
    public void CarDrivesToItsTopSpeedWithTheBackdropAhead()
    {
        // Selects car 1 and upgrades it through the garage's free button, so the speed and
        // backdrop checks apply to that car.
        Start("click Home/Start", "set GlobalVariable.carIndex 1", "event carport_upgrade", "click Garage/Attr/FreeGetBtn", "click Stage/Play", "wait 7.46");
        Assert.Equal("180.0", Text("Race/Time"));
        Do("wait 6");
        // After 6 s of racing the speed reads 80. The backdrop is expected 39 to 40 units ahead of
        // the car, at height 7.5.
        Assert.Equal("80", Text("Race/Speed"));
        Assert.InRange(Position("Race/Background").z - Position("PlayerCar1").z, 39, 40);
        Assert.Equal(7.5f, Position("Race/Background").y);
    }

    [Fact]
    public void CountdownThenReadyGoAndTheRaceStarts()
    {
        // Timeline from Play: EngineStart arrives between 4.1 and 5.3 s, together with Ready. Go
        // shows by 6.4 s with the camera Animator off, SmoothFollow on and time frozen. Time runs
        // again by 7.5 s, with the engine sound. GameStart comes only by 8.0 s.
        Start("click Stage/Play", "wait 4.1");
        Assert.False(Sent("effect_sound EngineStart from StartGameUI"));
        Do("wait 1.2");
        Assert.True(Sent("effect_sound EngineStart from StartGameUI"));
        Assert.False(Find("Race/MainCamera").GetComponent<Animator>().enabled);
        Assert.Equal("Ready", Text("Race/StartText"));
        Assert.True(Sent("effect_sound Ready from StartGameUI"));
        Do("wait 1.1");
        Assert.Equal("Go", Text("Race/StartText"));
        Assert.True(Find("Race/MainCamera").GetComponent<SmoothFollow>().enabled);
        Assert.Equal(0, Time.timeScale);
        Do("wait 1.1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Sent("engine_sound Play from StartGameUI"));
        // The double space is the GameStart message's empty argument.
        Assert.False(Sent("GameStart  from StartGameUI"));
        Do("wait 0.5");
        Assert.True(Sent("GameStart  from StartGameUI"));

        Forget();
        // A newbie starting from Home still hears the engine after 9 s, but no GameStart is sent.
        Restart("set GlobalVariable.isNewbie True", "click Home/Start", "wait 9");
        Assert.True(Sent("engine_sound Play from StartGameUI"));
        Assert.False(Sent("GameStart  from StartGameUI"));
    }

    [Fact]
    public void GameStartSlidesThePanelsInAndGoldPickupsAreSaved()
    {
        Race("event GameStart", "wait 0.5");
        Assert.Equal(Vector3.zero, Position("Race/Mode/LeftBottom"));
        Assert.Equal(Vector3.one, Find("Race/Mode/Btn").transform.localScale);
        Assert.False(Sent("bgm_status Play from StartGameModeUI"));
        Do("wait 1.6");
        Assert.True(Sent("bgm_status Play from StartGameModeUI"));

        // Shrinks the button by hand, so the next check shows a Multiplayer GameStart leaves it at
        // zero instead of growing it back.
        Find("Race/Mode/Btn").transform.localScale = Vector3.zero;
        Do("set GlobalVariable.currentModel Multiplayer", "event GameStart", "wait 0.5");
        Assert.Equal(Vector3.zero, Find("Race/Mode/Btn").transform.localScale);

        Do("event item_gold_add");
        int gold = GlobalVariable.player.gold;
        // The pickup adds 1 or 2 gold to an assumed starting 10. The tip and the HUD text carry
        // that same increment, computed as gold - 10.
        Assert.InRange(gold, 11, 12);
        Assert.True(Sent("car_info_tips " + (gold - 10) + " from Gold"));
        Assert.Contains("\"Gold + " + (gold - 10) + "\"", Find("Race/Hud/Hp").GetComponent<HUDText>().ToString());
        Restart();
        Assert.Equal(gold, GlobalVariable.player.gold);
    }

    [Fact]
    public void ClockRunsDownGainsTimeAndEndsTheRace()
    {
        Race("wait 10");
        Assert.Equal("170.0", Text("Race/Time"));
        // 170.0 minus the 0.9 s that follow is 169.1, so reading 184.1 means 15 s were added. The
        // label flashes green and scales to 1.15–1.2, then returns to white at scale 1.
        Do("event time_recovery", "wait 0.26");
        Assert.InRange(Find("Race/Time").GetComponent<UILabel>().color.g, 0, 0.2f);
        Assert.InRange(Find("Race/Time").transform.localScale.x, 1.15f, 1.2f);
        Do("wait 0.64");
        Assert.Equal("184.1", Text("Race/Time"));
        Assert.Equal(Color.white, Find("Race/Time").GetComponent<UILabel>().color);
        Assert.Equal(Vector3.one, Find("Race/Time").transform.localScale);
        // This wait leaves 0.2 s on the clock, so isCrash is still false; 0.5 s more runs it out,
        // with gameoverValue 2.
        Do("wait 183.9");
        Assert.False(GlobalVariable.isCrash);
        Do("wait 0.5");
        Assert.Equal("0.0", Text("Race/Time"));
        Assert.True(GlobalVariable.isCrash);
        Assert.Equal(2, GlobalVariable.gameoverValue);
    }

    [Fact]
    public void SuspectCatchesArePaidAtGameOver()
    {
        Start();
        // Activating Race without playing is enough for suspect_init to show 100%.
        Find("Race").SetActive(true);
        Do("event suspect_init");
        Assert.Equal("100%", Text("Race/SuspectHp/Label"));
        Reset();
        Race("event suspect_init", "event suspect_hp 30");
        Assert.Equal("70%", Text("Race/SuspectHp/Label"));
        Assert.Equal(0.7f, Find("Race/SuspectHp").GetComponent<UIProgressBar>().value, 3);
        // Damage of 30 then 80 passes 100 for the first catch; after init, 100 is the second. At
        // game over that pays 1400, which is 700 per catch.
        Do("event suspect_hp 80", "event suspect_init", "event suspect_hp 100");
        Assert.Equal("0%", Text("Race/SuspectHp/Label"));
        Assert.False(Active("Race/GameOver/Panel"));
        Do("wait 181");
        Assert.True(Active("Race/GameOver/Panel"));
        Assert.Equal("2", Text("Race/GameOver/Panel/Suspect"));
        Assert.Equal("1400", Text("Race/GameOver/Panel/SuspectMoney"));
    }

    [Fact]
    public void DifficultyRisesAfterThirtySecondsThenEveryInterval()
    {
        // Both levels stay 0 for the first 30 s of racing and then become 1.
        Race("wait 29.9");
        Assert.Equal(0, GlobalVariable.carCountLevel);
        Do("wait 0.2");
        Assert.Equal(1, GlobalVariable.carCountLevel);
        Assert.Equal(1, GlobalVariable.carTurnDifficultyLevel);
        // In Casual, one more CAR_DENSITY_TIME raises only the turn difficulty, to 2.
        Do("set GlobalVariable.currentModel Casual", "wait " + Constant.CAR_DENSITY_TIME);
        Assert.Equal(1, GlobalVariable.carCountLevel);
        Assert.Equal(2, GlobalVariable.carTurnDifficultyLevel);
        // With the levels set to 30 and 15 by hand, a DoubleLine interval is expected to change
        // neither.
        GlobalVariable.carCountLevel = 30;
        GlobalVariable.carTurnDifficultyLevel = 15;
        Do("set GlobalVariable.currentModel DoubleLine", "wait " + Constant.CAR_DENSITY_TIME);
        Assert.Equal(30, GlobalVariable.carCountLevel);
        Assert.Equal(15, GlobalVariable.carTurnDifficultyLevel);
    }

    [Fact]
    public void ItemsAppearAheadOfTheCarInALane()
    {
        // Gold appears first, in one of four lane x positions and 290 to 300 ahead of the car.
        // None of the three item kinds exists yet.
        Race("wait " + (Constant.GOLD_REFRESH_TIME + 0.1f));
        GameObject gold = Find("Gold");
        Assert.Contains(gold.transform.position.x, new[] { -3, -1, 1, 2.8f });
        Assert.InRange(gold.transform.position.z - CarControl.currentPosition.z, 290, 300);
        Assert.False(PlayerLoop.roots.Any(obj => obj.name == "SmallOil" || obj.name == "HpBox" || obj.name == "BigOil"));
        Do("wait " + (Constant.ITEM_REFRESH_TIME - Constant.GOLD_REFRESH_TIME));
        // Single requires exactly one item to appear by ITEM_REFRESH_TIME, lying at y 0.25 with
        // the given rotation.
        GameObject item = PlayerLoop.roots.Single(obj => obj.name == "SmallOil" || obj.name == "HpBox" || obj.name == "BigOil");
        Assert.Equal(0.25f, item.transform.position.y);
        Assert.Equal(new Vector3(-90, -180, 0), item.transform.rotation.eulerAngles);
    }

    [Fact]
    public void HudTipsAreLocalizedAndColoured()
    {
        // Each tip kind picks its HUDText and colour: HpAdd is green on Hp, while OilAdd (yellow)
        // and Time (cyan) both go to Oil. Nitro shows on Message without its number.
        Race("event car_info_tips 50 HpAdd", "event car_info_tips 20 OilAdd", "event car_info_tips 15 Time", "event car_info_tips 9 Nitro");
        Assert.Contains("\"HP + 50\" " + Color.green, Find("Race/Hud/Hp").GetComponent<HUDText>().ToString());
        Assert.Contains("\"Oil + 20\" " + Color.yellow, Find("Race/Hud/Oil").GetComponent<HUDText>().ToString());
        Assert.Contains("\"Time + 15\" " + Color.cyan, Find("Race/Hud/Oil").GetComponent<HUDText>().ToString());
        Assert.Contains("\"Nitro\" " + Color.green, Find("Race/Hud/Message").GetComponent<HUDText>().ToString());
        // After switching to Chinese and waiting 1.1 s for the earlier texts to clear, each
        // HUDText holds only the new red text. HpReduce is localized, while GameOver shows its
        // argument as given.
        Do("set Localization.language Chinese", "wait 1.1", "event car_info_tips 5 HpReduce", "event car_info_tips Over GameOver");
        Assert.Equal("HUDText \"生命 - 5\" " + Color.red, Find("Race/Hud/Hp").GetComponent<HUDText>().ToString());
        Assert.Equal("HUDText \"Over\" " + Color.red, Find("Race/Hud/Message").GetComponent<HUDText>().ToString());
    }

    [Fact]
    public void MessageTipsShowTheIconAndCloseAfterTheLastOne()
    {
        // The Gold tip has its own icon. Item tips carry index|count, where the index picks the
        // icon and the count the number.
        Race("event game_message_tips 5 Gold", "wait 0.2");
        Assert.Equal("store_jt_1", Sprite("Race/Tips/Icon"));
        Assert.Equal("+5", Text("Race/Tips/Number"));
        Assert.Equal(Vector3.one, Find("Race/Tips").transform.localScale);
        Do("wait 1", "event game_message_tips 0|3 Item", "wait 1");
        Assert.Equal("game_sjdq", Sprite("Race/Tips/Icon"));
        Assert.Equal("+3", Text("Race/Tips/Number"));
        Assert.Equal(Vector3.one, Find("Race/Tips").transform.localScale);
        // The panel stays at full scale while tips keep arriving; 1.7 s after the last one it has
        // collapsed to zero on y.
        Do("event game_message_tips 1|2 Item", "wait 1.7");
        Assert.Equal("game_jjx", Sprite("Race/Tips/Icon"));
        Assert.Equal(new Vector3(1, 0, 1), Find("Race/Tips").transform.localScale);
    }

    [Fact]
    public void EffectSoundsPlayOnAnIdleSourceOnlyWithSoundOn()
    {
        // Go and Ready land on sources 0 and 1 because the first is still busy when Ready arrives.
        Race("wait 1.1", "event effect_sound Go", "event effect_sound Ready");
        AudioSource[] sources = Find("Race/Sounds").GetComponent<EffectSoundManger>().effectSource;
        Assert.Equal("go", sources[0].clip.name);
        Assert.Equal("ready", sources[1].clip.name);
        Assert.True(sources[0].isPlaying && sources[1].isPlaying);
        // After 1.1 s both have finished, and with isSound off, OK plays on no source.
        Do("wait 1.1", "set GlobalVariable.isSound False", "event effect_sound OK");
        Assert.DoesNotContain(sources, source => source.isPlaying);
    }

    [Fact]
    public void EngineSoundPitchesWithTheSpeedAndPausesAndReplays()
    {
        Race("wait 8");
        AudioSource engine = Find("Race/EngineSound/EngineSource").GetComponent<AudioSource>();
        Assert.True(engine.isPlaying);
        // After 8 s at speed the engine pitch is 1.6.
        Assert.Equal(1.6f, engine.pitch, 3);
        Do("event engine_sound Pause");
        Assert.False(engine.isPlaying);
        Do("event engine_sound Replay");
        Assert.True(engine.isPlaying);
    }

    [Fact]
    public void LostNetworkShowsTheDialogOnceAndPauses()
    {
        Race("wait 5");
        Assert.False(Sent("show_dialog netError from CheckNetwork"));
        // Losing reachability shows netError within a second and freezes time.
        Do("set Application.internetReachability NotReachable", "wait 1");
        Assert.True(Sent("show_dialog netError from CheckNetwork"));
        Assert.Equal(0, Time.timeScale);
        // With messages forgotten and time resumed, 3 more seconds bring no second dialog, even
        // though the network is still unreachable.
        Forget();
        Time.timeScale = 1;
        Do("wait 3");
        Assert.False(Sent("show_dialog netError from CheckNetwork"));
    }

    [Fact]
    public void ControlFollowsTouchOrGravity()
    {
        Start("click Stage/Play");
        // Gravity control is the default; setting isTouch swaps which panel is active.
        Assert.True(Active("Race/Control/Gravity"));
        Assert.False(Active("Race/Control/Touch"));
        Restart("set GlobalVariable.isTouch True", "click Stage/Play");
        Assert.True(Active("Race/Control/Touch"));
        Assert.False(Active("Race/Control/Gravity"));
    }

    [Fact]
    public void NameLabelStaysOverItsObject()
    {
        Race("wait 0.1");
        // The label takes the suspect's x but keeps y -4 and z 70 whatever the suspect's own y and
        // z.
        Assert.Equal("(0, -4, 70)", Position("Race/SuspectName").ToString());
        Find("Race/Suspect").transform.localPosition = new Vector3(2, 1, 60);
        Do("wait 0.1");
        Assert.Equal("(2, -4, 70)", Position("Race/SuspectName").ToString());
        // Reparenting under a UIRoot shifted by 100 on x leaves the world position unchanged. The
        // label therefore tracks its object in world space, not relative to its parent.
        Transform uiRoot = new GameObject("UIRoot").transform;
        uiRoot.localPosition = new Vector3(100, 0, 0);
        Find("Race/SuspectName").transform.parent = uiRoot;
        Do("wait 0.1");
        Assert.Equal("(2, -4, 70)", uiRoot.Find("SuspectName").position.ToString());
    }

    [Fact]
    public void MapScalesByTheStretchOnAllAxes()
    {
        Start("click Stage/Play");
        // The map's stretch is applied equally on all three axes, giving 1.25.
        Assert.Equal(new Vector3(1.25f, 1.25f, 1.25f), Find("Race/Map").transform.localScale);
    }
}
