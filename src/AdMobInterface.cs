/// <summary>
/// 激励视频：看完后按 key 发放奖励
/// </summary>
public class AdMobInterface
{
    //看完视频得到的钱币
    public const int FREE_COINS = 500;

    public static void ShowVideoAD(string key)
    {
        // Passes the key through to RewardedVideo with VideoWatched as the callback that receives
        // it.
        RewardedVideo.Show(key, VideoWatched);
    }

    static void VideoWatched(string key)
    {
        switch (key)
        {
            case "FreeCar":
                //解锁警车并选中它
                GlobalVariable.carIndex = 1;
                // currentCarModel reads carIndex, so setting carIndex first makes this unlock car
                // 1.
                GlobalVariable.currentCarModel.status = 1;
                // Saving the current car also saves money and gold through SetPlayerModel.
                GameDataManger.SetCurrentCarModel();
                GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_buy_copcar", null), null);
                GameEventHelper.dispatcher.dispatchEvent(new GameEvent("carport_upgrade", null), null);
                break;
            case "FreeCoinsForStore":
            case "FreeCoinsForSplash":
                // Both free-coin keys give the same 500 coins. Any other key does nothing.
                GlobalVariable.player.money += FREE_COINS;
                GameDataManger.SetPlayerModel();
                GameEventHelper.dispatcher.dispatchEvent(new GameEvent("money_change", null), null);
                break;
        }
    }
}
