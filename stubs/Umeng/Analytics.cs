// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): each call prints one line; nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Umeng
{
    public class Analytics
    {
        protected static void Print(string line)
        {
            Console.WriteLine("Umeng: " + line);
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Print("Start " + appKey + " " + channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            // The flag is only printed; unlike the SDK's own setting, it changes no log output.
            Print("SetLogEnabled " + value);
        }

        public static void Event(string eventId, string label)
        {
            Print("Event " + eventId + " " + label);
        }

        public static void Event(string eventId, Dictionary<string, string> attributes)
        {
            Print("Event " + eventId + " " + string.Join(",", attributes.Select(a => a.Key + "=" + a.Value)));
        }

        public static void onPause()
        {
            Print("onPause");
        }

        public static void onResume()
        {
            Print("onResume");
        }

        public static void onKillProcess()
        {
            Print("onKillProcess");
        }
    }

    public class GA : Analytics
    {
        public static void ProfileSignIn(string userId)
        {
            Print("ProfileSignIn " + userId);
        }
    }
}
