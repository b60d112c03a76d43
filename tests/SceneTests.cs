/*
 * Runs the game's scripts end to end. The constructor captures console output and starts a fresh
 * session through Program.Start, then each test feeds input lines through Type and compares what
 * was printed. Output goes through the shared Console and the engine's static state, so the
 * assembly attribute turns off parallel runs. Reward callbacks come from the PolyProxy stub, but
 * only after requestPermission has registered a listener.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the scripts do, through the example's scene and input lines, read off what the screen and plugin print.
/// </summary>
public class SceneTests
{
    /// <summary>
    /// The prefix is the name of the object holding AdManagero, so Bridge + "X" reaches
    /// Program.Handle's default case and sends message X to that object.
    /// </summary>
    private const string Bridge = "物体名字 ";
    private readonly StringWriter screen = new StringWriter();

    /// <summary>
    /// xUnit makes a new instance for each test. Engine.Start then drops every object, preference
    /// and pending Invoke left from the last test, and Program.Start's second of frames has already
    /// run Start and the banner's delayed call before the test body begins.
    /// </summary>
    public SceneTests()
    {
        Console.SetOut(screen);
        Program.Start();
    }

    /// <summary>
    /// Returns only what these lines printed, since each Handle also runs a second of frames.
    /// </summary>
    private string Type(params string[] lines)
    {
        int before = screen.GetStringBuilder().Length;
        foreach (string line in lines) Program.Handle(line);
        return screen.ToString().Substring(before).TrimEnd();
    }

    [Fact]
    public void TheLastBridgeToWakeIsTheInstanceWithThePluginAndActivityLoaded()
    {
        Type("load");
        AdManagero woken = GameObject.Find("物体名字").GetComponent<AdManagero>();
        Assert.Same(woken, AdManagero.instance);
        Assert.NotNull(woken.AdHandler);
        Assert.NotNull(woken.jo);
    }

    [Fact]
    public void TheBannerIsAskedForAfterPointThreeSecondsOnEachLoad()
    {
        // Both a fresh start and a plain reload must schedule the banner. Eight frames of 1/30 s
        // is about 0.27 s and ten is about 0.33 s, so the request must appear between them.
        foreach (Action load in new Action[] { () => Engine.Start(Scene.Build), () => Engine.LoadScene(Scene.Build) })
        {
            int before = screen.GetStringBuilder().Length;
            load();
            for (int i = 0; i < 8; i++) Engine.Frame(1f / 30);
            Assert.DoesNotContain("showBannerAd", screen.ToString().Substring(before));
            for (int i = 0; i < 2; i++) Engine.Frame(1f / 30);
            Assert.Contains("PolyProxy.showBannerAd YOUR_BANNER_AD_ID", screen.ToString().Substring(before));
        }
    }

    [Fact]
    public void InterstitialAdsShowTheGivenIdAndTheShops()
    {
        Assert.Equal("PolyProxy.showInterstitialAd ID\nPolyProxy.showInterstitialAd YOUR_INTERSTITIAL_BUY_AD_ID",
            Type(Bridge + "InterstitialAd ID", Bridge + "CallAdShop"));
    }

    [Theory]
    [InlineData(0, "CallMoneyAds", "PolyProxy.showRewardAd YOUR_REWARD_MONEY_AD_ID\nhide GameOverPanel")]
    [InlineData(0, "CallMoneyAd", "PolyProxy.showRewardAd YOUR_REWARD_AD_ID\ntext Money 1000\ntext Stars 1000\nToast 您获得了500星星\nhide NotEnoughStarsPanel")]
    [InlineData(3, "RewardAd ID", "PolyProxy.showRewardAd ID\nhide AdLock")]
    [InlineData(0, "TestSkin", "PolyProxy.showRewardAd YOUR_REWARD_SKIN_AD_ID\ntexture PlayerMat skin0\nhide StartPanel")]
    [InlineData(0, "RewardAd ID", "PolyProxy.showRewardAd ID")]
    public void RewardAdsGrantWhatAdVideoNamesOnceThePluginReportsOnReward(int adVideo, string click, string shown)
    {
        AdManagero.instance.AdVideo = adVideo;
        // requestPermission registers the bridge for the onReward callback, and Test adds 500
        // stars. That is why the money row expects 1000: 500 from Test plus the 500 reward.
        Type(Bridge + "requestPermission", Bridge + "Test");
        Assert.Equal(shown, Type(Bridge + click));
    }

    [Fact]
    public void WithoutThePluginOnlyRewardAdSaysSo()
    {
        // Makes AndroidJavaClass throw for the plugin class. The session is restarted so that the
        // bridge's Awake loads the class again and fails.
        Environment.SetEnvironmentVariable("JAVA_CLASS_MISSING", "com.iwolong.ads.unity.PolyProxy");
        try
        {
            Program.Start();
            Assert.Equal("Toast 暂无广告！", Type(Bridge + "RewardAd ID", Bridge + "InterstitialAd ID", Bridge + "CallAdShop",
                Bridge + "Banner ID", Bridge + "FullRewardAd ID", Bridge + "FullRewardFailedAd ID", Bridge + "SpalshAd ID",
                Bridge + "CallGaneCemtert", Bridge + "CallDobber"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("JAVA_CLASS_MISSING", null);
        }
    }

    [Fact]
    public void FullRewardSplashAndGameCentreCallThePluginByItsNames()
    {
        Assert.Equal("PolyProxy.fullRewardAdFailed A\nPolyProxy.fullRewardAd B\nPolyProxy.showSpalshAd C\nPolyProxy.gotoSubject",
            Type(Bridge + "FullRewardAd A", Bridge + "FullRewardFailedAd B", Bridge + "SpalshAd C", Bridge + "CallGaneCemtert"));
    }

    [Fact]
    public void RequestPermissionNamesTheBridgeAndOtherMessagesAreIgnored()
    {
        AdManagero.instance.AdVideo = 1;
        Assert.Equal("PolyProxy.requestPermission 物体名字 AndroidCallUnity", Type(Bridge + "requestPermission",
            Bridge + "AndroidCallUnity {\"function\":\"BannerClose\"}", Bridge + "AndroidCallUnity {\"function\":\"onAdFailed\"}",
            Bridge + "AndroidCallUnity {\"function\":\"onAdSuccess\",\"message\":\"ok\",\"position\":\"p\"}"));
    }

    [Fact]
    public void TheBackKeyAsksThePluginToExit()
    {
        Assert.Equal("PolyProxy.exitGame", Type("key Escape"));
    }

    [Fact]
    public void TestAddsFiveHundredStarsEachTimeWithoutAdOrToast()
    {
        Assert.Equal("text Money 500\ntext Stars 500\ntext Money 1000\ntext Stars 1000", Type(Bridge + "Test", Bridge + "Test"));
    }

    [Fact]
    public void TheDobberIsCalledOnceASession()
    {
        // The count runs over all output since the constructor's start, so three scene builds must
        // give a single call.
        Type("load", "load");
        Assert.Single(Regex.Matches(screen.ToString(), "showDobber"));
    }

    [Fact]
    public void ADragSnapsToTheNearestPageAndATieKeepsTheLower()
    {
        // With five pages at 0, 0.25, 0.5, 0.75 and 1, a drag to 0.3 snaps to 0.25. A drag to
        // 0.125 sits halfway and snaps to 0, which prints only because the position changed from
        // 0.25.
        Assert.Equal("scroll SkinPanels 0.25", Type("drag SkinPanels 0.3"));
        Assert.Equal("scroll SkinPanels 0.00", Type("drag SkinPanels 0.125"));
    }

    [Fact]
    public void LeftStopsAtTheFirstPageAndRightWrapsFromTheLast()
    {
        // Left on the first page leaves the position at 0.00, so it prints nothing. Four rights
        // reach 1.00, and the fifth wraps to 0.01 as printed.
        string right = "SkinPanels RightScrollButton";
        Assert.Equal("scroll SkinPanels 0.25\nscroll SkinPanels 0.50\nscroll SkinPanels 0.75\nscroll SkinPanels 1.00\nscroll SkinPanels 0.01",
            Type("SkinPanels LeftScrollButton", right, right, right, right, right));
    }

    [Fact]
    public void TheSkinOfTheShownPageGoesOntoThePlayer()
    {
        // A drag to 0.5 shows the third page, index 2, so TestSkin's reward applies skin2.
        Type(Bridge + "requestPermission", "drag SkinPanels 0.5");
        Assert.Contains("texture PlayerMat skin2", Type(Bridge + "TestSkin"));
    }
}
