/*
 * Drives one store product button. Buy branches on the product's MoneyType: it trades gold for
 * money locally, starts a paid purchase through ProductConfig, or requests a rewarded video ad.
 * After a dollar or gold purchase succeeds it dispatches store_buy_success, and Update waits 1.1
 * seconds of unscaled time before PlayAnimMoney changes the balances, so the coin effect plays
 * first. RefreshPrice replaces the price label of gold products with prices from
 * GlobalVariable.productList.
 */
using UnityEngine;

public class ProductItemUI : MonoBehaviour
{
    public MoneyType money;
    public int num;
    public int price;
    public ProductName iabType;
    private bool isAnim;
    private float animTime;
    private UILabel priceText;
    // Use this for initialization
    void Awake()
    {
        GameEventHelper.dispatcher.addEventListener("refresh_price", RefreshPrice);
        // Needs a child GoldBg with a Label child; if either is missing, this line throws in
        // Awake.
        priceText = transform.Find("GoldBg").Find("Label").GetComponent<UILabel>();
    }

    void OnDestroy()
    {
        GameEventHelper.dispatcher.removeEventListener("refresh_price", RefreshPrice);
    }

    void Start()
    {

    }
    void Update()
    {
        if (isAnim)
        {
            // Unscaled time keeps the countdown running while timeScale is zero.
            animTime -= Time.unscaledDeltaTime;
            if (animTime < 0)
            {
                PlayAnimMoney();
                isAnim = false;
            }
        }
    }

    void OnEnable()
    {
    }

    void RefreshPrice(GameEvent gameEvent)
    {
        if (money == MoneyType.Gold)
        {
            if (GlobalVariable.productList.Count > 0)
            {
                for (int i = 0; i < GlobalVariable.productList.Count; i++)
                {
                    // Each productList entry is read as "paycode|price". The entry whose first
                    // field matches this product's paycode sets the label, and if several match,
                    // the last one wins.
                    if (ProductConfig.Products[iabType].IABPaycode == GlobalVariable.productList[i].Split('|')[0])
                    {
                        priceText.text = GlobalVariable.productList[i].Split('|')[1];
                    }
                }
            }
        }
    }

    public void Buy()
    {
        switch (money)
        {
            case MoneyType.Dollar:
                // Dollar products are paid in gold. The check repeats in PlayAnimMoney after the
                // delay, and nothing is deducted if gold has dropped below price by then.
                if (GlobalVariable.player.gold >= price)
                {
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "OK"), this);
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("store_buy_success", money), this);
                    isAnim = true;
                    animTime = 1.1f;
                }
                else
                {
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "NoMoney"), this);
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("car_info_tips", Localization.Get("Dialog_lake_gold")), "GameOver");
                }
                
                break;
            case MoneyType.Gold:
                GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "OK"), this);
                // BuySuccess is handed to Pay as the callback that starts the same delayed reward
                // as the dollar path.
                ProductConfig.Products[iabType].Pay(BuySuccess, null, null);
                break;
            case MoneyType.FREE:
                GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "OK"), this);
                // FREE products only play the sound and request the ad; no balance changes here
                // and isAnim stays unset.
                AdMobInterface.ShowVideoAD("FreeCoinsForStore");
                break;
        }
    }

    private void PlayAnimMoney()
    {
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("effect_sound", "StoreBuy"), this);
        switch (money)
        {
            case MoneyType.Dollar:
                if (GlobalVariable.player.gold >= price)
                {
                    // Example: num 500, price 10 and gold 25 end with money raised by 500 and gold
                    // at 15.
                    GlobalVariable.player.money += num;
                    GlobalVariable.player.gold -= price;
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("money_change", null), this);
                    GameEventHelper.dispatcher.dispatchEvent(new GameEvent("gold_change", null), this);
                }
                break;
            case MoneyType.Gold:
                // Gold purchases add the product's jewelNum rather than num. They also set
                // isPaymentComplete, which StoreUI checks before it lets the store close.
                GlobalVariable.player.gold += ProductConfig.Products[iabType].jewelNum;
                GameEventHelper.dispatcher.dispatchEvent(new GameEvent("gold_change", null), this);
                GlobalVariable.isPaymentComplete = true;
                break;
        }
    }

    private void BuySuccess(ProductName product)
    {
        GameEventHelper.dispatcher.dispatchEvent(new GameEvent("store_buy_success", MoneyType.Gold), this);
        isAnim = true;
        animTime = 1.1f;
    }
}
