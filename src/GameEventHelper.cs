/// <summary>
/// 全局事件派发器
/// </summary>
public class GameEventHelper
{
    public static EventDispatcher dispatcher = new EventDispatcher();
}
