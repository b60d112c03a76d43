/*
 * Bridges the game to an Android ad SDK class through JNI. Awake loads the Java proxy and the
 * current activity, the show methods pass an ad position string to static Java calls, and the SDK
 * reports back by sending JSON to AndroidCallUnity. A rewarded flow needs its caller to set
 * AdVideo before calling RewardAd, because the later onReward callback dispatches on that field in
 * RewardAds to revive, grant score, unlock or apply a skin. Awake publishes the instance for other
 * scripts.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// Shape of the JSON message sent from Java; only function is read, to choose the callback branch.
/// </summary>
public class ADclass
{
    public string function;
    public string message;
    public string position;
}

public class AdManagero : MonoBehaviour
{
    private static AdManagero _instance;
    public static AdManagero instance => _instance;

    public AndroidJavaClass AdHandler;

    private ADclass aDclass;
    /// <summary>
    /// Selects the reward RewardAds grants: 1 revive, 2 score, 3 ad lock, 4 skin; it is not cleared
    /// afterward, so a later onReward repeats the last choice.
    /// </summary>
    public int AdVideo;


    #region 聚合的appid和广告id
    public const string TT_APPID = "YOUR_APP_ID";
    public const string TT_Channel = "搜狗";
    //Banner
    public const string BANNER_AD_POSTION = "YOUR_BANNER_AD_ID";

    //全屏
    public const string INTERSTITAL_AD_POSTION_QUITSW = "YOUR_INTERSTITIAL_QUIT_SW_AD_ID";
    public const string INTERTSTITAL_AD_POSTION = "YOUR_INTERSTITIAL_AD_ID";
    public const string INTERSTITIAL_AD_POSTION_SETTING = "YOUR_INTERSTITIAL_SETTING_AD_ID";

    public const string INTERSTITIAL_AD_POSTION_PAUSE = "YOUR_INTERSTITIAL_SHARED_AD_ID";
    public const string INTERSTITIAL_AD_POSTION_FAILED = "YOUR_INTERSTITIAL_SHARED_AD_ID";
    public const string INTERSTITIAL_AD_POSTION_SUCCESS = "YOUR_INTERSTITIAL_SHARED_AD_ID";
    public const string INTERSTITAL_AD_POSTION_HOME = "YOUR_INTERSTITIAL_SHARED_AD_ID";
    public const string INTERSTITAL_AD_POSTION_BUY = "YOUR_INTERSTITIAL_BUY_AD_ID";
    public const string INTERSTITAL_AD_POSTION_QUIT = "YOUR_INTERSTITIAL_SHARED_AD_ID";

    //视频
    public const string REWARDS_AD_POSTIONSW = "YOUR_REWARD_SW_AD_ID";
    public const string REWARDS_AD_POSTION = "YOUR_REWARD_AD_ID";
    public const string REWARDS_MOENY_AD_POSTION = "YOUR_REWARD_MONEY_AD_ID";
    public const string REWARDS_AD_POSTIOSGAMEOVER = "YOUR_REWARD_GAMEOVER_AD_ID";
    public const string REWARDS_AD_POSTIONSUCCESS = "YOUR_REWARD_SUCCESS_AD_ID";
    public const string REWARDS_AD_POSTIONPAUSE = "YOUR_REWARD_PAUSE_AD_ID";
    #endregion

    public AndroidJavaClass jc;
    public AndroidJavaObject jo;
    private void Awake()
    {
        _instance = this;
        AdHandler = new AndroidJavaClass("com.iwolong.ads.unity.PolyProxy");
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // jo holds the running Unity activity, read from UnityPlayer's static currentActivity
        // field.
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

    }
    private void Update()
    {
       if(Application.platform == RuntimePlatform.Android)
        {
            // Android's back button arrives as Escape, so pressing it asks the SDK to exit the
            // game.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameQuit();
            }
        }
    }

    public void AndroidCallUnity(string msg)
    {
        // Unknown function names fall through the switch with no effect, and onAdFailed and
        // onAdSuccess are deliberately ignored.
        aDclass = JsonMapper.ToObject<ADclass>(msg);
        switch (aDclass.function)
        {
            case "onAdFailed":
            case "onAdSuccess":
                break;
            case "onReward":
                RewardAds();
                break;
            case "BannerClose":
                // Banner sets this true when a banner is requested; this resets it once the SDK
                // reports the banner closed.
                BannerIsClose = false;
                break;
        }
    }

    public void requestPermission()
    {
        AdHandler.CallStatic("requestPermission", "物体名字", "AndroidCallUnity");
    }


    private static int FailedNum;
    float CallBannerTime;
    bool BannerIsClose;
    public void Banner(string InteAdCodeId)
    {
        CallBannerTime = 0;
        BannerIsClose = true;
        if (null == AdHandler) { return; }
        AdHandler.CallStatic("showBannerAd", InteAdCodeId);
    }

    public void InterstitialAd(string InteAdCodeId)
    {
        if (null == AdHandler) { return; }
        AdHandler.CallStatic("showInterstitialAd", InteAdCodeId);
    }

    public void RewardAd(string InteAdCodeId)
    {
        // Without the handler the player gets a no-ad toast, unlike the other show methods, which
        // return silently.
        if (null == AdHandler)
        {
            GameTools.AndroidToastAdTipsAd();
            return;
        }
        AdHandler.CallStatic("showRewardAd", InteAdCodeId);
    }


    public void FullRewardAd(string InteAdCodeId)
    {
        if (null == AdHandler) { return; }
        AdHandler.CallStatic("fullRewardAdFailed", InteAdCodeId);
    }
    public void FullRewardFailedAd(string InteAdCodeId)
    {
        if (null == AdHandler) { return; }
        AdHandler.CallStatic("fullRewardAd", InteAdCodeId);
    }

    public void SpalshAd(string InteAdCodeId)
    {
        if (null == AdHandler) { return; }
        AdHandler.CallStatic("showSpalshAd", InteAdCodeId);
    }

    public void CallDobber()
    {
        if (null == AdHandler) { return; }
        AdHandler.CallStatic("showDobber");
    }

    public void CallGaneCemtert()
    {
        if (null == AdHandler) { return; }
        AdHandler.CallStatic("gotoSubject");
    }
    public void Login()
    {
    }
    public void GameQuit()
    {
        AdHandler.CallStatic("exitGame");
    }

    public void CallAdShop()
    {
        InterstitialAd(INTERSTITAL_AD_POSTION_BUY);
    }

    public void RewardAds()
    {
        switch(AdVideo)
        {
            case 1:
                Singleton<GameManager>.Instance.Revive();
                break;
            case 2:
                // Adds 500 to the saved score, then reads it back into Score: a score of 1200 is
                // stored and shown as 1700, with a toast built from "500".
                PlayerPrefs.SetInt("score", GameManager.instance.score + 500);
                Singleton<ShopManager>.Instance.UpdateMoney();
                GameManager.instance.Score = PlayerPrefs.GetInt("score", 0);
                GameTools.AndroidToast("500");
                GameManager.instance.NotCionClosePanel();
                break;
            case 3:   
                AdLocks.instances.AdLockReward();
                break;
            case 4:
                SelectSkins.Instances.SetSkin();
                GameManager.instance.StartGame();
                break;
        }
    }

    public void CallMoneyAd()
    {
        // AdVideo must be set before the ad starts so the later onReward callback grants money
        // here, and a revive in CallMoneyAds.
        AdVideo = 2;
        RewardAd(REWARDS_AD_POSTION);
    }
    public void CallMoneyAds()
    {
        AdVideo = 1;
        RewardAd(REWARDS_MOENY_AD_POSTION);
    }

    public void getReward(string rewardCode)
    {
    }

    public void Test()
    {
        PlayerPrefs.SetInt("score", GameManager.instance.score + 500);
        Singleton<ShopManager>.Instance.UpdateMoney();
        GameManager.instance.Score = PlayerPrefs.GetInt("score", 0);
    }

    public void TestSkin()
    {
        AdVideo = 4;
        RewardAd("YOUR_REWARD_SKIN_AD_ID");
    }
}
