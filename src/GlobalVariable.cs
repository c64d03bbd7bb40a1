using System.Collections.Generic;

/// <summary>
/// 游戏的全局状态
/// </summary>
public class GlobalVariable
{
    //当前选择的车和上一次比赛用的车
    public static int carIndex;
    public static int lastCarIndex;
    //每辆车的存档，由 GameDataManger 在启动时读取
    public static CarModel[] carModels;
    public static PlayerModel player = new PlayerModel();
    public static int sceneIndex;
    public static GameModel currentModel;
    public static bool isNewbie;
    public static int multiModeValue;
    public static bool isQuickPlayFunny;
    public static bool isFront;
    public static bool isDialogShow;
    public static bool isTouch;
    public static bool isSound = true;
    public static bool isPaymentComplete = true;
    //比赛结束
    public static bool isCrash;
    public static int gameoverValue;
    //难度
    public static int carCountLevel;
    public static int carTurnDifficultyLevel;
    //多人模式四条车道的位置
    public static float[] multiplayerInitPositionX = new float[] { -3, -1, 1, 2.8f };
    //商店的价格，"paycode|price"
    public static List<string> productList = new List<string>();
    public static List<RankModel> oilMode = new List<RankModel>();
    public static RankModel meModel = new RankModel();

    /// <summary>
    /// The model of car carIndex, so choosing another car brings its levels and status.
    /// </summary>
    public static CarModel currentCarModel
    {
        get { return carModels[carIndex]; }
    }
}
