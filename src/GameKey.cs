/// <summary>
/// 本地存档的键；按车或关卡保存的键后面接上序号
/// </summary>
public enum GameKey
{
    /// <summary>
    /// Saved under the ToString names, so renaming a member loses the values stored under it.
    /// </summary>
    SceneStatus,
    SceneIndex,
    Money,
    Gold,
    CarStatus,
    EngineLevel,
    TyreLevel,
    OilLevel,
    HpLevel,
    N2oStatus,
    N2oLevel
}
