// Stand-in for the native ad plugin (an ad service, not rebuilt): each call prints its name and
// arguments. requestPermission keeps the object and method for callbacks, and a reward ad, once
// shown, reports onReward to them as the plugin does when the player has watched it.
using System;
using com.unity3d.player;

namespace com.iwolong.ads.unity
{
    public class PolyProxy
    {
        private static string listener;
        private static string callback;

        public static void requestPermission(string gameObject, string methodName)
        {
            Print("requestPermission", gameObject, methodName);
            listener = gameObject;
            callback = methodName;
        }

        public static void showRewardAd(string id)
        {
            Print("showRewardAd", id);
            if (listener != null) UnityPlayer.UnitySendMessage(listener, callback, "{\"function\":\"onReward\"}");
        }

        public static void showBannerAd(string id) => Print("showBannerAd", id);
        public static void showInterstitialAd(string id) => Print("showInterstitialAd", id);
        public static void fullRewardAd(string id) => Print("fullRewardAd", id);
        public static void fullRewardAdFailed(string id) => Print("fullRewardAdFailed", id);
        public static void showSpalshAd(string id) => Print("showSpalshAd", id);
        public static void showDobber() => Print("showDobber");
        public static void gotoSubject() => Print("gotoSubject");
        public static void exitGame() => Print("exitGame");

        private static void Print(params string[] call) => Console.WriteLine("PolyProxy." + string.Join(" ", call));
    }
}
