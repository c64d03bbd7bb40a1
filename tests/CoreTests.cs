/*
 * Checks the event dispatcher and the back-key handler stack directly, without starting a game, by
 * recording in a list what each handler ran.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class CoreTests : GameTest
{
    [Fact]
    public void DispatcherCallsTheListenersOfTheTypeWithTheTarget()
    {
        EventDispatcher dispatcher = new EventDispatcher();
        List<string> heard = new List<string>();
        Action<GameEvent> second = e => heard.Add("second " + e.eventParams);
        Action<GameEvent> first = null;
        // The first listener unsubscribes itself and subscribes second to "x" during the first
        // dispatch. The expected list shows that second runs only on the next dispatch, and that
        // the "y" listener never fires.
        first = e =>
        {
            heard.Add("first " + e.target);
            dispatcher.removeEventListener("x", first);
            dispatcher.addEventListener("x", second);
        };
        dispatcher.addEventListener("x", first);
        dispatcher.addEventListener("y", second);
        dispatcher.dispatchEvent(new GameEvent("x", 1), "me");
        dispatcher.dispatchEvent(new GameEvent("x", 2), null);
        Assert.Equal(new[] { "first me", "second 2" }, heard);
    }

    static void Targetless()
    {
    }

    [Fact]
    public void BackRunsTheNewestHandler()
    {
        List<string> ran = new List<string>();
        Action a = () => ran.Add("a");
        Action b = () => ran.Add("b");
        BackEvent.Register(a);
        BackEvent.Register(b);
        BackEvent.Register(a);
        Assert.True(BackEvent.Back());
        BackEvent.UnRegister(a);
        Assert.True(BackEvent.Back());
        BackEvent.UnRegister(b);
        Assert.Equal(new[] { "a", "b" }, ran);

        // Targetless is static, so its delegate has no target; the test expects it to answer one
        // Back, after which the next Back finds nothing.
        BackEvent.Register(Targetless);
        Assert.True(BackEvent.Back());
        Assert.False(BackEvent.Back());

        BackEvent.Register(a);
        // Clear drops a, so Back returns false and a is not run a third time.
        BackEvent.Clear();
        Assert.False(BackEvent.Back());
        Assert.Equal(2, ran.Count);
    }
}
