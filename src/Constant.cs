/// <summary>
/// 游戏中的时间常量（秒）
/// </summary>
public class Constant
{
    //难度提升的间隔
    public const float CAR_DENSITY_TIME = 20f;
    //道具刷新的间隔
    public const float ITEM_REFRESH_TIME = 4f;
    //金币刷新的间隔
    public const float GOLD_REFRESH_TIME = 3f;
}
