/*
 * Wraps a Java push-notification singleton reached through Unity's Android bridge. The
 * constructor, on Android only, hands that object the current activity and passes
 * notificationStrings and timeIntervalSeconds to its SendNotification; on any other platform it
 * does nothing. getSend and currentMessage repeat the same lookup of activity and Java instance on
 * every call, then return the Java side's send flag or current message.
 */
using System;
using UnityEngine;

public class PushNotification
{
	public String[] strings;
	AndroidJavaObject playerActivityContext = null;
	AndroidJavaObject notificationObject = null;

	public PushNotification(String[] notificationStrings, int timeIntervalSeconds)
	{
		if (UnityEngine.Application.platform == RuntimePlatform.Android)
		{
			// UnityPlayer.currentActivity is the usual way to reach the running Android Activity,
			// which is then passed to the Java side as its context.
			using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				playerActivityContext = unity.GetStatic<AndroidJavaObject>("currentActivity");
			}
			
			using (AndroidJavaClass jc = new AndroidJavaClass("com.prilavo.pushnotifications.PushNotifications"))
			{
				if(jc != null)
				{
					// The Java class exposes its single object through a static instance method,
					// and setContext is called on it before each request.
					notificationObject = jc.CallStatic<AndroidJavaObject>("instance");
					notificationObject.Call("setContext", playerActivityContext);
					notificationObject.Call("SendNotification", notificationStrings, timeIntervalSeconds);
				}
				
			}
		}
	
	}

	public bool getSend()
	{
		bool send = false;
		using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = unity.GetStatic<AndroidJavaObject>("currentActivity");
		}
		
		using (AndroidJavaClass jc = new AndroidJavaClass("com.prilavo.pushnotifications.PushNotifications"))
		{
			if(jc != null)
			{
				notificationObject = jc.CallStatic<AndroidJavaObject>("instance");
				notificationObject.Call("setContext", playerActivityContext);
				// Stays false unless the Java call returns true.
				send = notificationObject.Call<bool>("getSend");
			}
			
		}
		return send;
	}

	public string currentMessage()
	{
		string message = String.Empty;
		using (AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			playerActivityContext = unity.GetStatic<AndroidJavaObject>("currentActivity");
		}
		
		using (AndroidJavaClass jc = new AndroidJavaClass("com.prilavo.pushnotifications.PushNotifications"))
		{
			if(jc != null)
			{
				notificationObject = jc.CallStatic<AndroidJavaObject>("instance");
				notificationObject.Call("setContext", playerActivityContext);
				message = notificationObject.Call<string>("currentMessage");
			}
			
		}
		return message;
	}
}
