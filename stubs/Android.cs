// Stand-ins for the two Java classes that PushNotification reaches through the Java bridge: the player's current
// activity, and the push plugin, which schedules on this machine's clock and sends one of the strings when the
// interval has passed.
using System;
using System.Threading;

namespace com.unity3d.player
{
    public class UnityPlayer { public static UnityPlayer currentActivity = new UnityPlayer(); }
}

namespace com.prilavo.pushnotifications
{
    public class PushNotifications
    {
        static readonly PushNotifications single = new PushNotifications();
        object context;
        Timer timer;
        volatile bool send;
        volatile string message = "";

        public static PushNotifications instance() => single;
        public void setContext(object context) => this.context = context;
        public bool getSend() => send;
        public string currentMessage() => message;

        public void SendNotification(string[] strings, int seconds)
        {
            timer?.Dispose();
            send = false;
            timer = new Timer(_ =>
            {
                message = strings[new Random().Next(strings.Length)];
                send = true;
                Console.WriteLine("[push] " + message);
            }, null, seconds * 1000, Timeout.Infinite);
        }
    }
}
