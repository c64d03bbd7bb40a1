/// <summary>
/// 一个关卡的解锁价格
/// </summary>
public class SceneProperty
{
    public MoneyType unLockMoneyType;
    public int unLockPrice;
}
