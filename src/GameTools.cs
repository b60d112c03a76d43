/*
 * Static helpers for Android-side feedback: a UTC epoch timestamp in milliseconds and five toast
 * methods that share one pattern and differ only in their message text. Each toast method looks up
 * the current Unity activity, posts the Toast creation onto the Android UI thread with
 * runOnUiThread, and shows it with LENGTH_LONG.
 */
using UnityEngine;

public class GameTools
{
    //获取当前时间戳
    public static long timeInMillis()
    {

        //获取当前是时间到1970-01-01 00:00:00,000相差的毫秒数
        // DateTime.UtcNow keeps the result a UTC epoch time whatever the device's time zone.
        return (System.DateTime.UtcNow.Ticks - new System.DateTime(1970, 1, 1).Ticks) / System.TimeSpan.TicksPerMillisecond;
    }

    /// <summary>
    /// Wraps the given text inside a fixed message; RewardAds passes "500" after granting score.
    /// </summary>
    public static void AndroidToast(string text)
    {
        // Looked up on every call rather than cached, so the toast uses whichever activity is
        // current at the time.
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        // The application context, not the activity, is captured by the runnable and handed to
        // makeText.
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        // Android toasts must be created on a thread with a looper, so creation and show run in a
        // Runnable posted to the UI thread rather than on Unity's thread.
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            toast.CallStatic<AndroidJavaObject>(
                "makeText",
                context,
                "您获得了" + text + "星星" ,
                toast.GetStatic<int>("LENGTH_LONG")
            ).Call("show");
        }));
    }

    /// <summary>
    /// Fixed-message variant with the same lookup and UI-thread posting as AndroidToast.
    /// </summary>
    public static void AndroidToastAgain()
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            toast.CallStatic<AndroidJavaObject>(
                "makeText",
                context,
                 "您已经领取过该奖励!",
                toast.GetStatic<int>("LENGTH_LONG")
            ).Call("show");
        }));
    }


    /// <summary>
    /// Takes no parameter; shows one fixed text, built the same way.
    /// </summary>
    public static void AndroidToastReward()
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            toast.CallStatic<AndroidJavaObject>(
                "makeText",
                context,
                 "请上次领完24小时后再来领取！",
                toast.GetStatic<int>("LENGTH_LONG")
            ).Call("show");
        }));
    }

    /// <summary>
    /// Fixed-text toast using the same activity lookup and UI-thread pattern.
    /// </summary>
    public static void AndroidToastAdTips()
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            toast.CallStatic<AndroidJavaObject>(
                "makeText",
                context,
                 "解锁该物品！",
                toast.GetStatic<int>("LENGTH_LONG")
            ).Call("show");
        }));
    }

    /// <summary>
    /// Called by AdManagero.RewardAd when the ad handler is missing, so the player sees a message
    /// instead of nothing.
    /// </summary>
    public static void AndroidToastAdTipsAd()
    {
        AndroidJavaObject currentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toast = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            toast.CallStatic<AndroidJavaObject>(
                "makeText",
                context,
                 "暂无广告！",
                toast.GetStatic<int>("LENGTH_LONG")
            ).Call("show");
        }));
    }

}
