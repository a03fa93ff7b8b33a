/*
 * Calls the native bridge classes directly, with no scene, and checks their answers. It covers
 * plain queries, one-shot and repeated listeners, promoted app data, actions posted from other
 * threads, and the EntryptInt value type. Events are fired by hand through
 * StandIn.Welvabex_StandIn_raise, and posted actions run only when Host.Frame is called.
 */
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using welvabex;
using Xunit;

public class WelvabexTests
{
    [Fact]
    public void GamesCallsAnswer()
    {
        LyGames.showToast("hi");
        LyGames.vibrate(200);
        LyGames.cancelVibrate();
        Assert.False(LyGames.isExitGame());
        Assert.True(LyGames.isBadWord("you idiot"));
        Assert.False(LyGames.isBadWord("nice drive"));
        Assert.True(LyGames.hasVibrator());
        Assert.StartsWith("standin-user-", LyGames.getUserId());
        var insets = LyGames.getSafeInsets();
        Assert.Equal(new float[4], new[] { insets.left, insets.top, insets.right, insets.bottom });
    }

    [Fact]
    public void OneShotListenersRunOnceAndEventListenersOnEachEvent()
    {
        // Both one-shot callbacks fire during the call. A confirmed exit adds 1 and a refusal adds
        // 100, so a total of 1 means exactly one confirmed answer.
        int splash = 0, confirmed = 0;
        LyGames.onSplashScreenFinish(() => splash++);
        LyGames.openExitGame(isConfirmExit => confirmed += isConfirmExit ? 1 : 100);
        Assert.Equal(1, splash);
        Assert.Equal(1, confirmed);

        int first = 0, second = 0, background = 0, awaken = 0;
        // Foreground is raised twice before the second listener is set and once after. The counts
        // of 2 and 1 show that setting a listener replaces the earlier one instead of adding
        // another.
        LyGames.setOnBecameForegroundListener(() => first++);
        LyGames.setOnBecameBackgroundListener(() => background++);
        LyGames.setOnAwakenListener(() => awaken++);
        StandIn.Welvabex_StandIn_raise("foreground");
        StandIn.Welvabex_StandIn_raise("foreground");
        StandIn.Welvabex_StandIn_raise("background");
        StandIn.Welvabex_StandIn_raise("awaken");
        LyGames.setOnBecameForegroundListener(() => second++);
        StandIn.Welvabex_StandIn_raise("foreground");
        Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { first, second, background, awaken });
    }

    [Fact]
    public void PromoteAppDataForAPositionOnly()
    {
        var app = LyGames.fetchPromoteAppData("main_menu");
        Assert.Equal("main_menu", app.getPosition());
        Assert.Contains("main_menu", app.getTitle());
        Assert.Contains("main_menu", app.getDesc());
        Assert.Contains("main_menu", app.getIconUrl());
        Assert.True(app.open());
        Assert.Null(LyGames.fetchPromoteAppData(""));
    }

    [Fact]
    public void PostsFromOtherThreadsRunAtTheNextFrameOnTheFrameThread()
    {
        SdkLoader.init();
        int ranOn = 0;
        // Waiting on the task means the post has been queued; ranOn still being 0 shows the action
        // waits for a frame, and after Host.Frame it has run on the test's own thread.
        Task.Run(() => LyThread.post(() => ranOn = Thread.CurrentThread.ManagedThreadId)).Wait();
        Assert.Equal(0, ranOn);
        Host.Frame();
        Assert.Equal(Thread.CurrentThread.ManagedThreadId, ranOn);

        ranOn = 0;
        // The throwing action runs on this frame; a later post still runs on the next frame, so
        // one failure is expected not to stop the queue.
        Task.Run(() => LyThread.post(() => throw new System.InvalidOperationException("posted action fails"))).Wait();
        Host.Frame();
        Task.Run(() => LyThread.post(() => ranOn = Thread.CurrentThread.ManagedThreadId)).Wait();
        Host.Frame();
        Assert.Equal(Thread.CurrentThread.ManagedThreadId, ranOn);
    }

    [Fact]
    public void EntryptIntActsAsAnInt()
    {
        EntryptInt a = 7;
        EntryptInt b = new EntryptInt(-3);
        Assert.Equal(7, (int)a);
        // Division truncates toward zero as with int: 7 / -3 is -2 and 7 / 2 is 3. 7 * 1.5f gives
        // 10.5, which is expected as 10.
        Assert.Equal(new[] { 4, 10, -21, -2, 9, 5, 14, 3, -4, 10 },
            new int[] { a + b, a - b, a * b, a / b, a + 2, a - 2, a * 2, a / 2, 3 - a, a * 1.5f });
        // ++ and -- move the value by one: 7 to 8, then down twice to 6.
        a++;
        Assert.Equal(8, a.v);
        a--;
        a--;
        Assert.Equal(6, a.v);
        Assert.True(a > b && b < a && a >= 6 && a <= 6 && !(a > 6) && !(b >= a));
        Assert.True(a.Equals(new EntryptInt(6)) && !a.Equals(b) && a.Equals((object)new EntryptInt(6)));
        Assert.True(a.verify());
    }
}
