/// <summary>
/// 商店里的金币商品
/// </summary>
public enum ProductName
{
    Gold100,
    Gold550
}
