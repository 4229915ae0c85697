// Stand-in for the Android side: the game's activity, reached as UnityPlayer's currentActivity.
// Not the real activity: no ads are shown; its answers come back as messages to the GameObject
// named "SDKManager" at the start of the next frame, as UnitySendMessage does. Any other class or
// call throws, as it does off Android.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // The ad mode that the host set, answered to GetAdNum.
        internal static string adNum = "0";
        internal bool activity;

        public void Call(string methodName, params object[] args)
        {
            object kind = args.Length == 1 ? args[0] : null;
            if (activity && methodName == "GetAdNum") Engine.messages.Enqueue(("SetAdNum", adNum));
            else if (activity && methodName == "ShowAd" && kind is 1) Console.WriteLine("activity: an interstitial ad is shown");
            else if (activity && methodName == "ShowAd" && (kind is 2 || kind is 3))
            {
                Console.WriteLine("activity: a rewarded video is watched to the end");
                Engine.messages.Enqueue((kind is 2 ? "AddMoney500" : "DoubleSigninCall", ""));
            }
            else if (activity && methodName == "QuitApp") Application.Quit();
            else throw new InvalidOperationException("no Java method " + methodName);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            if (className != "com.unity3d.player.UnityPlayer") throw new InvalidOperationException("no Java class " + className);
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            if (fieldName != "currentActivity") throw new InvalidOperationException("no Java field " + fieldName);
            return (T)new AndroidJavaObject { activity = true };
        }
    }
}
