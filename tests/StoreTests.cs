/*
 * Drives the store panel: opening on the show_store event with a 0.4 s animation, closing by
 * button or back key, paging its two columns, and buying cash for gold, gold through the app store
 * and a video reward. Tests steer the app store through AppStore.answer and AppStore.prices.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    [Fact]
    public void StoreOpensAndClosesByButtonOrBackKeyUnlessAPaymentIsPending()
    {
        Start("event show_store", "wait 0.4");
        Assert.True(Active("Store/BlackBg"));
        Assert.Equal(Vector3.one, Find("Store/Panel").transform.localScale);
        // Closing sends carport_show and stage_show, and with the store closed the back key is not
        // handled.
        Do("click Store/Panel/Close", "wait 0.4", "back");
        Assert.False(Active("Store/BlackBg"));
        Assert.True(Sent("carport_show  from StoreUI"));
        Assert.True(Sent("stage_show  from StoreUI"));
        Assert.Contains("back not handled", output.ToString());

        // While isPaymentComplete is false, neither Close nor back closes the store; back works
        // again once it is true.
        Do("event show_store", "set GlobalVariable.isPaymentComplete False", "click Store/Panel/Close", "back", "wait 0.4");
        Assert.True(Active("Store/BlackBg"));
        Do("set GlobalVariable.isPaymentComplete True", "back", "wait 0.4");
        Assert.False(Active("Store/BlackBg"));
    }

    [Fact]
    public void ColumnsPageByButtonsAndBySwipesInTheirBand()
    {
        // Down pages the money column by 390 in y and, on the last page, gives way to Up.
        Start("event show_store", "wait 0.4", "click Store/Panel/Money/Down", "wait 0.4");
        Assert.Equal(new Vector3(0, 390, 0), Find("Store/Panel/Money/MoneyItem1").transform.localPosition);
        Assert.True(Active("Store/Panel/Money/Up"));
        Assert.False(Active("Store/Panel/Money/Down"));
        Do("click Store/Panel/Money/Up", "wait 0.4");
        Assert.Equal(Vector3.zero, Find("Store/Panel/Money/MoneyItem1").transform.localPosition);

        // Up-swipes at x 1200 and x 100 move neither column, one at x 900 pages only the gold
        // column, and a down-swipe there pages it back.
        Do("drag 1200 500 1200 400", "wait 0.5", "drag 100 500 100 400", "wait 0.5");
        Assert.Equal(Vector3.zero, Find("Store/Panel/Gold/GoldItem1").transform.localPosition);
        Assert.Equal(Vector3.zero, Find("Store/Panel/Money/MoneyItem1").transform.localPosition);
        Do("drag 900 500 900 400", "wait 0.5");
        Assert.Equal(new Vector3(0, 390, 0), Find("Store/Panel/Gold/GoldItem1").transform.localPosition);
        Assert.Equal(Vector3.zero, Find("Store/Panel/Money/MoneyItem1").transform.localPosition);
        Do("drag 900 400 900 500", "wait 0.5");
        Assert.Equal(Vector3.zero, Find("Store/Panel/Gold/GoldItem1").transform.localPosition);
    }

    [Fact]
    public void DollarItemPaysGoldForCashAfterTheCoins()
    {
        // With the store closed, its items cannot be clicked.
        Start("click Store/Panel/Money/MoneyItem1");
        Assert.Contains("the button at Store/Panel/Money/MoneyItem1 is not shown", output.ToString());
        // MoneyItem1 trades 10 gold for 1000 money, and the money arrives between 1 s and 1.2 s
        // after the click.
        Do("event show_store", "wait 0.4", "click Store/Panel/Money/MoneyItem1", "wait 1");
        Assert.Equal(1000, GlobalVariable.player.money);
        Do("wait 0.2");
        Assert.Equal(2000, GlobalVariable.player.money);
        Assert.Equal(0, GlobalVariable.player.gold);

        // With no gold left, the purchase plays NoMoney, shows a tip and adds nothing, even after
        // the coin time.
        Do("click Store/Panel/Money/MoneyItem1");
        Assert.True(Sent("effect_sound NoMoney from ProductItemUI"));
        Assert.True(Sent("car_info_tips Not enough gold from GameOver"));
        Do("wait 1.2");
        Assert.Equal(2000, GlobalVariable.player.money);
    }

    [Fact]
    public void GoldItemIsCreditedOnlyWhenTheStorePays()
    {
        // GoldItem1 credits nothing here, so gold stays 10 and the store closes. With
        // AppStore.answer set to Paid, GoldItem2 keeps the store open through Close until it pays
        // 550 gold about 1 s later, taking 10 to 560.
        Start("event show_store", "wait 0.4", "click Store/Panel/Gold/GoldItem1", "wait 1.2", "click Store/Panel/Close", "wait 0.4");
        Assert.Equal(10, GlobalVariable.player.gold);
        Assert.False(Active("Store/BlackBg"));

        AppStore.answer = PayAnswer.Paid;
        Do("event show_store", "wait 0.4", "click Store/Panel/Gold/GoldItem2", "click Store/Panel/Close", "wait 0.4");
        Assert.True(Active("Store/BlackBg"));
        Do("wait 1");
        Assert.Equal(560, GlobalVariable.player.gold);
        Do("click Store/Panel/Close", "wait 0.4");
        Assert.False(Active("Store/BlackBg"));
    }

    [Fact]
    public void FreeItemCreditsTheVideoReward()
    {
        Start("event show_store", "wait 0.4", "click Store/Panel/Money/MoneyItem2");
        Assert.Equal(1000 + AdMobInterface.FREE_COINS, GlobalVariable.player.money);
    }

    [Fact]
    public void StorePricesReplaceTheMatchingGoldItemLabel()
    {
        // The price is set before Start, and only GoldItem2, matched to gold_550, shows it.
        // GoldItem1 keeps $0.99, and the money item keeps its gold price of 10.
        AppStore.prices["gold_550"] = "3.49";
        Start();
        Assert.Equal("3.49", Text("Store/Panel/Gold/GoldItem2/GoldBg/Label"));
        Assert.Equal("$0.99", Text("Store/Panel/Gold/GoldItem1/GoldBg/Label"));
        Assert.Equal("10", Text("Store/Panel/Money/MoneyItem1/GoldBg/Label"));
    }

    [Fact]
    public void CoinsFlyToTheCounterOfTheCurrencyBought()
    {
        // After 1.1 s, the three coins of a cash purchase sit on the money counter at (-210, 250,
        // 0) with the dollar sprite.
        Start("event show_store", "wait 0.4", "click Store/Panel/Money/MoneyItem1", "wait 1.1");
        GameObject[] coins = Find("Store/MoneyTips").transform.GetChildren().Select(child => child.gameObject).ToArray();
        Assert.Equal(3, coins.Length);
        Assert.All(coins, coin => Assert.Equal(new Vector3(-210, 250, 0), coin.transform.localPosition));
        Assert.All(coins, coin => Assert.Equal("get_an_dollar", coin.GetComponent<UISprite>().spriteName));
    }
}
