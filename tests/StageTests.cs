/*
 * Drives the stage picker shown at launch: browsing by arrow buttons and horizontal swipes,
 * unlocking a stage for its price and starting the centred stage, with Restart checking what was
 * saved.
 */
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
    [Fact]
    public void ButtonsAndSwipesBrowseTheStages()
    {
        Start();
        Assert.False(Active("Stage/Left"));
        Assert.True(Active("Stage/Play"));
        // Moving right slides stage 1 to the centre within 0.5 s and pushes stage 0 back to (-250,
        // 0, 150). Stage 1 is locked and priced at 2000 money.
        Do("click Stage/Right", "wait 0.5");
        Assert.Equal(Vector3.zero, Find("Stage/Stage1").transform.localPosition);
        Assert.Equal(new Vector3(-250, 0, 150), Find("Stage/Stage0").transform.localPosition);
        Assert.True(Active("Stage/Unlock"));
        Assert.False(Active("Stage/Play"));
        Assert.Equal("x2000", Text("Stage/Unlock/Label"));
        Assert.Equal("get_an_dollar", Sprite("Stage/Unlock/Icon"));

        Do("drag 800 360 700 360", "wait 0.5");
        Assert.Equal("get_an_gold", Sprite("Stage/Unlock/Icon"));
        Do("drag 800 100 700 100", "wait 0.5", "set GlobalVariable.isDialogShow True", "drag 800 360 700 360", "wait 0.5");
        Assert.Equal("x50", Text("Stage/Unlock/Label"));

        // Two more left swipes reach the last stage, priced at 5000, where Right is hidden; a
        // rightward swipe steps back and shows Right again.
        Do("set GlobalVariable.isDialogShow False", "drag 800 360 700 360", "wait 0.5", "drag 800 360 700 360", "wait 0.5");
        Assert.Equal("x5000", Text("Stage/Unlock/Label"));
        Assert.False(Active("Stage/Right"));
        Do("drag 700 360 800 360", "wait 0.5");
        Assert.Equal("x50", Text("Stage/Unlock/Label"));
        Assert.True(Active("Stage/Right"));
    }

    [Fact]
    public void UnlockingAStageChargesItsPriceAndIsKept()
    {
        // Stage 1 costs 2000 money: with 1000 the lack dialog opens and nothing is charged, while
        // 2500 unlocks it and leaves 500, which Restart confirms was saved.
        Start("click Stage/Right", "click Stage/Unlock");
        Assert.True(Sent("show_dialog lack from Cash"));
        Assert.Equal(1000, GlobalVariable.player.money);
        Assert.True(Active("Stage/Unlock"));

        GlobalVariable.player.money = 2500;
        Do("click Stage/Unlock");
        Assert.True(Sent("stage_unlock  from StageUI"));
        Assert.True(Active("Stage/Play"));
        Restart();
        Do("click Stage/Right");
        Assert.True(Active("Stage/Play"));
        Assert.False(Active("Stage/Unlock"));
        Assert.Equal(500, GlobalVariable.player.money);
    }

    [Fact]
    public void PlayStartsTheCentredStage()
    {
        // Stage 2 is unlocked here, and Play stores its index in GlobalVariable.sceneIndex, which
        // Restart shows was saved.
        Start("click Home/Test", "click Stage/Right", "click Stage/Right", "click Stage/Unlock", "click Stage/Play");
        Assert.Equal(2, GlobalVariable.sceneIndex);
        Assert.True(Sent("homepage_skip Play from StageUI"));
        Restart();
        Assert.Equal(2, GlobalVariable.sceneIndex);
    }
}
