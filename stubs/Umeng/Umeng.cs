// Stand-in for the Umeng analytics SDK: Analytics and GA with the members the game calls. Nothing
// leaves the machine; each event is written to the log.
using System;

namespace Umeng
{
    public class Analytics
    {
        protected static void Write(string what) { Console.WriteLine("[umeng] " + what); }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { Write("start channel=" + channelId); }
        /// <summary>
        /// An empty body: the flag changes nothing here, whereas the Umeng SDK turns its own log
        /// output on or off.
        /// </summary>
        public static void SetLogEnabled(bool value) { }
        public static void Event(string eventId) { Write("event " + eventId); }
        public static void Event(string eventId, string label) { Write("event " + eventId + " " + label); }
        public static void EventBegin(string eventId) { Write("begin " + eventId); }
        public static void EventEnd(string eventId) { Write("end " + eventId); }
        public static void onPause() { Write("pause"); }
        public static void onResume() { Write("resume"); }
        public static void onKillProcess() { Write("kill process"); }
    }

    public class GA : Analytics
    {
        public static void ProfileSignIn(string userId) { Write("sign in " + userId); }
        public static void ProfileSignOff() { Write("sign off"); }
        public static void StartLevel(string level) { Write("start level " + level); }
        public static void FinishLevel(string level) { Write("finish level " + level); }
        public static void FailLevel(string level) { Write("fail level " + level); }
        public static void Pay(double cash, int source, double coin) { Write("pay " + cash + " source " + source + " coin " + coin); }
        public static void Use(string item, int amount, double price) { Write("use " + item + " x" + amount + " price " + price); }
    }
}
