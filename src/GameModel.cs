/// <summary>
/// 游戏模式
/// </summary>
public enum GameModel
{
    Newbie,
    Casual,
    DoubleLine,
    Multiplayer
}
