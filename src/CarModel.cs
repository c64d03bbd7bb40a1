/// <summary>
/// 玩家的一辆车：status 0 为未解锁，以及各部件的等级
/// </summary>
public class CarModel
{
    /// <summary>
    /// Each field is loaded from and saved to PlayerPrefs per car by GameDataManger.
    /// </summary>
    public int status;
    public int engineLevel;
    public int tyreLevel;
    public int oilLevel;
    public int hpLevel;
    public int n2oStatus;
    public int n2oLevel;
}
