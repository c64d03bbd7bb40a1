/// <summary>
/// 关卡选择中的四个关卡，0 号开局已解锁
/// </summary>
public class SceneConfig
{
    /// <summary>
    /// Indexed by scene number: scene 0 costs 0 Dollar, scenes 1 and 3 cost 2000 and 5000 Dollar,
    /// and scene 2 costs 50 Gold.
    /// </summary>
    public static SceneProperty[] scenePropertys = new SceneProperty[]
    {
        new SceneProperty { unLockMoneyType = MoneyType.Dollar, unLockPrice = 0 },
        new SceneProperty { unLockMoneyType = MoneyType.Dollar, unLockPrice = 2000 },
        new SceneProperty { unLockMoneyType = MoneyType.Gold, unLockPrice = 50 },
        new SceneProperty { unLockMoneyType = MoneyType.Dollar, unLockPrice = 5000 }
    };
}
