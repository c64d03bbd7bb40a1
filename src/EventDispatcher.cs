using System;
using System.Collections.Generic;

/// <summary>
/// Calls the listeners of an event type in the order they were added.
/// </summary>
public class EventDispatcher
{
    Dictionary<string, List<Action<GameEvent>>> listeners = new Dictionary<string, List<Action<GameEvent>>>();

    /// <summary>
    /// 添加监听
    /// </summary>
    public void addEventListener(string eventType, Action<GameEvent> listener)
    {
        if (!listeners.ContainsKey(eventType))
        {
            listeners[eventType] = new List<Action<GameEvent>>();
        }
        listeners[eventType].Add(listener);
    }

    /// <summary>
    /// 移除监听
    /// </summary>
    public void removeEventListener(string eventType, Action<GameEvent> listener)
    {
        if (listeners.ContainsKey(eventType))
        {
            listeners[eventType].Remove(listener);
        }
    }

    /// <summary>
    /// 派发事件：a listener may add or remove listeners while it runs, so a copy of the list is
    /// called.
    /// </summary>
    public void dispatchEvent(GameEvent gameEvent, object target)
    {
        gameEvent.target = target;
        if (listeners.ContainsKey(gameEvent.eventType))
        {
            foreach (Action<GameEvent> listener in listeners[gameEvent.eventType].ToArray())
            {
                listener(gameEvent);
            }
        }
    }
}
