/*
 * Checks two parts of GameTools. timeInMillis must give Unix-epoch milliseconds within a second of
 * the UTC clock even when TZ names a zone offset from UTC. Each toast helper must print its text
 * through the Java bridge and Toast stubs, read back from the captured console.
 */
using System;
using System.IO;
using Xunit;

public class GameToolsTests
{
    [Fact]
    public void TimeInMillisCountsFrom1970InUtcWhateverTheDeviceZone()
    {
        Environment.SetEnvironmentVariable("TZ", "Asia/Shanghai");
        // Clears the cache so the changed TZ takes effect; the finally block undoes both steps so
        // other tests see the default zone.
        TimeZoneInfo.ClearCachedData();
        try
        {
            long clock = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            Assert.InRange(GameTools.timeInMillis(), clock - 1000, clock + 1000);
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", null);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void EachToastShowsItsTextThroughTheBridge()
    {
        StringWriter screen = new StringWriter();
        Console.SetOut(screen);
        GameTools.AndroidToast("500");
        GameTools.AndroidToastAgain();
        GameTools.AndroidToastReward();
        GameTools.AndroidToastAdTips();
        GameTools.AndroidToastAdTipsAd();
        Assert.Equal("Toast 您获得了500星星\nToast 您已经领取过该奖励!\nToast 请上次领完24小时后再来领取！\nToast 解锁该物品！\nToast 暂无广告！\n",
            screen.ToString());
    }
}
