/// <summary>
/// 价格的币种：钱币、金币或看视频免费
/// </summary>
public enum MoneyType
{
    Dollar,
    Gold,
    FREE
}
