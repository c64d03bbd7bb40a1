/// <summary>
/// 一辆车的配置：基础属性、每级提升，以及各部件每一级的价格（数组长度即等级上限）
/// </summary>
public class CarProperty
{
    public float maxSpeed;
    public float acceleration;
    public float deceleration;
    public float oil;
    public float hp;
    /// <summary>
    /// Per-level increments added to the base values. CarControl multiplies upGradeSpeed and
    /// upGradeAcceleration by engineLevel.
    /// </summary>
    public float upGradeSpeed;
    public float upGradeAcceleration;
    public float upGradedeceleration;
    public float upGradeOil;
    public float upGradeHp;
    /// <summary>
    /// The currency and price of unlocking the car; car 0's price is 0.
    /// </summary>
    public MoneyType unlockMoney;
    public int unlockPrice;
    public int[] upGradeEngineInc;
    public MoneyType upGradeEngineMoney;
    public int[] upGradeTyreInc;
    public MoneyType upGradeTyreMoney;
    public int[] upGradeOilInc;
    public MoneyType upGradeOilMoney;
    public int[] upGradeHpInc;
    public MoneyType upGradeHpMoney;
    public int n2oComponentPrice;
    public int[] upGradeN2oInc;
    public MoneyType upGradeN2oMoney;
    /// <summary>
    /// N2O base duration and cooldown, each with a per-level change.
    /// </summary>
    public float n2oDuration;
    public float upGradeN2oDuration;
    public float n2oCD;
    public float upGradeN2oCDtime;
}
