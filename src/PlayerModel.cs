/// <summary>
/// 玩家的钱币（money）和金币（gold）
/// </summary>
public class PlayerModel
{
    public int money;
    public int gold;
}
