/// <summary>
/// 游戏事件：类型、参数，以及派发时填入的发送者
/// </summary>
public class GameEvent
{
    public string eventType;
    public object eventParams;
    /// <summary>
    /// dispatchEvent sets this on every dispatch, replacing any earlier value.
    /// </summary>
    public object target;

    public GameEvent(string eventType, object eventParams)
    {
        this.eventType = eventType;
        this.eventParams = eventParams;
    }
}
