/// <summary>
/// 排行榜上的一条
/// </summary>
public class RankModel
{
    public string rank;
    public int score;
    public string user;
    public string icon;
}
