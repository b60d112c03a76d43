// Stand-in for the Java side of Unity's Android player and for Android's Toast: the current activity
// runs what it is handed for its UI thread, UnitySendMessage reaches a scene object, and a toast
// prints its text when shown.
using System;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static readonly android.app.Activity currentActivity = new android.app.Activity();

        public static void UnitySendMessage(string gameObject, string methodName, string message) =>
            GameObject.Find(gameObject).SendMessage(methodName, message);
    }
}

namespace android.app
{
    public class Activity
    {
        public Activity getApplicationContext() => this;
        public void runOnUiThread(AndroidJavaRunnable runnable) => runnable();
    }
}

namespace android.widget
{
    public class Toast
    {
        public const int LENGTH_LONG = 1;
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        public static Toast makeText(object context, string text, int duration) => new Toast(text);
        public void show() => Console.WriteLine("Toast " + text);
    }
}
