/*
 * Loads the save into GlobalVariable once at start, and writes parts of it back to PlayerPrefs:
 * the current car with the balance, the balance alone, or the chosen scene. Keys are GameKey
 * names, with the car index appended for per-car values, such as "EngineLevel1". Each of the three
 * save methods ends in PlayerPrefs.Save, directly or through SetPlayerModel.
 */
using UnityEngine;

/// <summary>
/// 存档：车的等级和状态、钱币金币、选择的关卡。启动时读取一次，修改后保存到本地
/// </summary>
public class GameDataManger
{
    //新玩家的初始钱币和金币
    const int START_MONEY = 1000;
    const int START_GOLD = 10;

    //启动时读取存档，第一次启动时 0 号车和 0 号关卡已解锁
    public static void InitData()
    {
        GlobalVariable.player.money = PlayerPrefs.GetInt(GameKey.Money.ToString(), START_MONEY);
        GlobalVariable.player.gold = PlayerPrefs.GetInt(GameKey.Gold.ToString(), START_GOLD);
        GlobalVariable.sceneIndex = PlayerPrefs.GetInt(GameKey.SceneIndex.ToString(), 0);
        // The array size follows CarConfig, and each call replaces every model with a fresh one.
        GlobalVariable.carModels = new CarModel[CarConfig.carPropertys.Length];
        for (int i = 0; i < GlobalVariable.carModels.Length; i++)
        {
            CarModel model = new CarModel();
            // When no save exists, car 0 defaults to status 1 (unlocked) and every other car to 0.
            model.status = PlayerPrefs.GetInt(GameKey.CarStatus.ToString() + i, i == 0 ? 1 : 0);
            model.engineLevel = PlayerPrefs.GetInt(GameKey.EngineLevel.ToString() + i, 0);
            model.tyreLevel = PlayerPrefs.GetInt(GameKey.TyreLevel.ToString() + i, 0);
            model.oilLevel = PlayerPrefs.GetInt(GameKey.OilLevel.ToString() + i, 0);
            model.hpLevel = PlayerPrefs.GetInt(GameKey.HpLevel.ToString() + i, 0);
            model.n2oStatus = PlayerPrefs.GetInt(GameKey.N2oStatus.ToString() + i, 0);
            model.n2oLevel = PlayerPrefs.GetInt(GameKey.N2oLevel.ToString() + i, 0);
            GlobalVariable.carModels[i] = model;
        }
        // Scene 0 is marked unlocked on every start, under the key "SceneStatus0".
        GameData.SetBool(GameKey.SceneStatus.ToString() + 0, true);
    }

    //保存当前车的状态和等级，以及付过钱后的钱币金币
    public static void SetCurrentCarModel()
    {
        CarModel model = GlobalVariable.currentCarModel;
        // Writes under carIndex, so carIndex must still point at the car that was just changed.
        int i = GlobalVariable.carIndex;
        PlayerPrefs.SetInt(GameKey.CarStatus.ToString() + i, model.status);
        PlayerPrefs.SetInt(GameKey.EngineLevel.ToString() + i, model.engineLevel);
        PlayerPrefs.SetInt(GameKey.TyreLevel.ToString() + i, model.tyreLevel);
        PlayerPrefs.SetInt(GameKey.OilLevel.ToString() + i, model.oilLevel);
        PlayerPrefs.SetInt(GameKey.HpLevel.ToString() + i, model.hpLevel);
        PlayerPrefs.SetInt(GameKey.N2oStatus.ToString() + i, model.n2oStatus);
        PlayerPrefs.SetInt(GameKey.N2oLevel.ToString() + i, model.n2oLevel);
        SetPlayerModel();
    }

    //保存钱币和金币
    public static void SetPlayerModel()
    {
        PlayerPrefs.SetInt(GameKey.Money.ToString(), GlobalVariable.player.money);
        PlayerPrefs.SetInt(GameKey.Gold.ToString(), GlobalVariable.player.gold);
        PlayerPrefs.Save();
    }

    //保存选择的关卡
    public static void SetCurrentScene()
    {
        PlayerPrefs.SetInt(GameKey.SceneIndex.ToString(), GlobalVariable.sceneIndex);
        PlayerPrefs.Save();
    }
}
