/// <summary>
/// 车库中的车：0 号车开局可用，1 号是可以看视频免费解锁的警车，2 号用金币解锁
/// </summary>
public class CarConfig
{
    /// <summary>
    /// Indexes match carIndex and GlobalVariable.carModels. Every price array has five entries
    /// except the N2O one, which has three. Unlocking costs 0 for car 0, 8000 Dollar for car 1 and
    /// 300 Gold for car 2, and car 2 pays for every upgrade in Gold.
    /// </summary>
    public static CarProperty[] carPropertys = new CarProperty[]
    {
        new CarProperty
        {
            // Example: at engine level 2, car 0's top speed is 15 + 2 × 2.5 = 20 and its
            // acceleration is 3 + 2 × 0.12 = 3.24, as CarControl computes them.
            maxSpeed = 15, acceleration = 3, deceleration = 4, oil = 100, hp = 1000,
            upGradeSpeed = 2.5f, upGradeAcceleration = 0.12f, upGradedeceleration = 0.15f, upGradeOil = 10, upGradeHp = 5,
            unlockMoney = MoneyType.Dollar, unlockPrice = 0,
            upGradeEngineInc = new int[] { 300, 600, 1000, 1500, 2200 }, upGradeEngineMoney = MoneyType.Dollar,
            upGradeTyreInc = new int[] { 200, 400, 700, 1000, 1500 }, upGradeTyreMoney = MoneyType.Dollar,
            upGradeOilInc = new int[] { 200, 400, 700, 1000, 1500 }, upGradeOilMoney = MoneyType.Dollar,
            upGradeHpInc = new int[] { 5, 10, 20, 30, 50 }, upGradeHpMoney = MoneyType.Gold,
            n2oComponentPrice = 500, upGradeN2oInc = new int[] { 5, 10, 20 }, upGradeN2oMoney = MoneyType.Gold,
            n2oDuration = 3, upGradeN2oDuration = 0.5f, n2oCD = 10, upGradeN2oCDtime = 1
        },
        new CarProperty
        {
            maxSpeed = 20, acceleration = 4, deceleration = 5, oil = 120, hp = 1100,
            upGradeSpeed = 2.5f, upGradeAcceleration = 0.12f, upGradedeceleration = 0.15f, upGradeOil = 10, upGradeHp = 5,
            unlockMoney = MoneyType.Dollar, unlockPrice = 8000,
            upGradeEngineInc = new int[] { 500, 900, 1400, 2000, 2800 }, upGradeEngineMoney = MoneyType.Dollar,
            upGradeTyreInc = new int[] { 300, 600, 900, 1300, 1800 }, upGradeTyreMoney = MoneyType.Dollar,
            upGradeOilInc = new int[] { 300, 600, 900, 1300, 1800 }, upGradeOilMoney = MoneyType.Dollar,
            upGradeHpInc = new int[] { 10, 20, 30, 40, 60 }, upGradeHpMoney = MoneyType.Gold,
            n2oComponentPrice = 800, upGradeN2oInc = new int[] { 10, 20, 30 }, upGradeN2oMoney = MoneyType.Gold,
            n2oDuration = 3, upGradeN2oDuration = 0.5f, n2oCD = 10, upGradeN2oCDtime = 1
        },
        new CarProperty
        {
            maxSpeed = 25, acceleration = 5, deceleration = 6, oil = 150, hp = 1200,
            upGradeSpeed = 3, upGradeAcceleration = 0.15f, upGradedeceleration = 0.2f, upGradeOil = 15, upGradeHp = 10,
            unlockMoney = MoneyType.Gold, unlockPrice = 300,
            upGradeEngineInc = new int[] { 20, 40, 60, 80, 100 }, upGradeEngineMoney = MoneyType.Gold,
            upGradeTyreInc = new int[] { 20, 40, 60, 80, 100 }, upGradeTyreMoney = MoneyType.Gold,
            upGradeOilInc = new int[] { 20, 40, 60, 80, 100 }, upGradeOilMoney = MoneyType.Gold,
            upGradeHpInc = new int[] { 20, 40, 60, 80, 100 }, upGradeHpMoney = MoneyType.Gold,
            n2oComponentPrice = 1000, upGradeN2oInc = new int[] { 20, 40, 60 }, upGradeN2oMoney = MoneyType.Gold,
            n2oDuration = 4, upGradeN2oDuration = 0.5f, n2oCD = 9, upGradeN2oCDtime = 1
        }
    };
}
