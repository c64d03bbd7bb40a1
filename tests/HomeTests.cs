/*
 * Exercises the home screen buttons through GameTest command scripts. Each test starts the game
 * with "set" and "click" commands. It then checks GlobalVariable fields and the messages recorded
 * as sent from SplashUI. Restart is called afterwards to show that a changed value survived a
 * fresh start, so it must have been saved.
 */
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void StartTakesANewbieToTheRaceAndOthersToTheGarage()
    {
        Start("set GlobalVariable.isNewbie True", "click Home/Start");
        Assert.True(Sent("homepage_skip Play from SplashUI"));
        Assert.Equal(GameModel.Newbie, GlobalVariable.currentModel);

        // multiModeValue is set to 1 first, so reading 0 afterwards shows that Start clears the
        // multiplayer flag on its way to the garage.
        Do("set GlobalVariable.isNewbie False", "set GlobalVariable.multiModeValue 1", "click Home/Start");
        Assert.True(Sent("homepage_skip Carport from SplashUI"));
        Assert.Equal(0, GlobalVariable.multiModeValue);
    }

    [Fact]
    public void MultiplayerGoesToTheGarage()
    {
        Start("click Home/Multiplayer");
        Assert.Equal(1, GlobalVariable.multiModeValue);
        Assert.True(Sent("homepage_skip Carport from SplashUI"));
    }

    [Fact]
    public void QuickStartTakesTheLastCarAndFollowsTheMode()
    {
        // In Casual mode with multiplayer on, quick start is expected to show the density dialog
        // and set isQuickPlayFunny instead of going straight to Play. It still resets
        // multiModeValue to 0.
        Start("set GlobalVariable.lastCarIndex 2", "set GlobalVariable.multiModeValue 1", "set GlobalVariable.currentModel Casual", "click Home/QuickStart");
        Assert.Equal(2, GlobalVariable.carIndex);
        Assert.True(Sent("show_dialog density from SplashUI"));
        Assert.True(GlobalVariable.isQuickPlayFunny);
        Assert.False(Sent("homepage_skip Play from SplashUI"));
        Assert.Equal(0, GlobalVariable.multiModeValue);

        // DoubleLine skips the dialog and goes to Play. isFront is set True beforehand so its
        // change to False can be seen, while the Multiplayer click below leaves it True.
        Do("set GlobalVariable.isFront True", "set GlobalVariable.multiModeValue 1", "set GlobalVariable.currentModel DoubleLine", "click Home/QuickStart");
        Assert.False(GlobalVariable.isFront);
        Assert.True(Sent("homepage_skip Play from SplashUI"));
        Assert.Equal(0, GlobalVariable.multiModeValue);

        Do("set GlobalVariable.currentModel Multiplayer", "click Home/QuickStart");
        Assert.True(GlobalVariable.isFront);
    }

    [Fact]
    public void ShareSettingAndMoreGames()
    {
        Start("click Home/Share");
        Assert.True(Sent("show_dialog Share from SplashUI"));
        Do("click Home/Setting");
        Assert.True(Active("Home/SettingPanel"));
        Assert.True(Sent("effect_sound OK from SplashUI"));
        Do("click Home/MoreGame");
        Assert.Contains("open http://www.gamestudio.example/moregames/\n", output.ToString());
    }

    [Fact]
    public void FreeCoinsCreditsTheVideoRewardAndSavesIt()
    {
        Start("click Home/FreeCoins");
        // The expected balance assumes a starting balance of 1000 money. Restart then shows the
        // video reward was saved.
        Assert.Equal(1000 + AdMobInterface.FREE_COINS, GlobalVariable.player.money);
        Restart();
        Assert.Equal(1000 + AdMobInterface.FREE_COINS, GlobalVariable.player.money);
    }

    [Fact]
    public void TestFillsTheBoardOnceAndSavesTheGold()
    {
        // Clicking twice still yields ten entries, which shows the second click adds nothing.
        Start("click Home/Test", "click Home/Test");
        Assert.Equal(10, GlobalVariable.oilMode.Count);
        Assert.Equal(10000, GlobalVariable.oilMode[0].score);
        // Each score is 800 to 999 below the one before it, so the board falls strictly from its
        // top score of 10000.
        for (int i = 1; i < 10; i++)
            Assert.InRange(GlobalVariable.oilMode[i - 1].score - GlobalVariable.oilMode[i].score, 800, 999);
        Restart();
        // Reading 200000 gold after Restart shows the test button's gold was saved.
        Assert.Equal(200000, GlobalVariable.player.gold);
    }
}
