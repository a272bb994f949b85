// Stand-in for the Ultimate Mobile and Android Native services: Google Analytics hits, local
// notifications, sharing and game-services sign-in. Each prints what it would send; sign-in is not
// available here, so it stays disconnected.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
	public static class Singleton<T> where T : new()
	{
		/// <summary>
		/// Made with new T() and kept in a dictionary, whereas the plugin's Singleton is a
		/// MonoBehaviour that puts its instance on a GameObject.
		/// </summary>
		public static T Instance => (T)(Singletons.All.TryGetValue(typeof(T), out object o) ? o : Singletons.All[typeof(T)] = new T());
	}

	static class Singletons
	{
		internal static Dictionary<Type, object> All = new Dictionary<Type, object>();
	}
}

namespace SA.Analytics.Google
{
	public class Manager
	{
		static string trackingId;
		public static Manager Client { get; } = new Manager();
		public static void SetTrackingId(string id) => trackingId = id;
		public static void StartTracking() => Debug.Log("Analytics: tracking " + trackingId);
		public void SendScreenHit(string screenName) => Debug.Log("Analytics: screen hit " + screenName);
		public void SendEventHit(string category, string action, string label) => Debug.Log("Analytics: event hit " + category + "/" + action + "/" + label);
		public void SendEventHit(string category, string action, string label, int value) => Debug.Log("Analytics: event hit " + category + "/" + action + "/" + label + "/" + value);
	}
}

public class AndroidNotificationBuilder
{
	internal int id, seconds;
	internal string title, message, icon, sound;
	internal bool vibration;

	public AndroidNotificationBuilder(int id, string title, string message, int seconds)
	{
		this.id = id;
		this.title = title;
		this.message = message;
		this.seconds = seconds;
	}

	public void SetIconName(string name) => icon = name;
	public void SetSoundName(string name) => sound = name;
	public void SetVibration(bool on) => vibration = on;
}

/// <summary>OnNotificationIdLoaded is raised only when the app was opened from a notification, which never happens here.</summary>
public class AndroidNotificationManager
{
	public event Action<int> OnNotificationIdLoaded;

	public void ScheduleLocalNotification(AndroidNotificationBuilder n) =>
		Debug.Log("Notifications: #" + n.id + " \"" + n.title + ": " + n.message + "\" in " + n.seconds + " s (" + n.icon + ", " + n.sound + (n.vibration ? ", vibrates)" : ")"));

	public void CancelAllLocalNotifications() => Debug.Log("Notifications: all cancelled");
	public void LocadAppLaunchNotificationId() => Debug.Log("Notifications: launch notification asked for, none");
}

public static class UM_ShareUtility
{
	static string Image(Texture2D t) => " with a " + t.width + "x" + t.height + " image";
	public static void FacebookShare(string text) => Debug.Log("Share: Facebook \"" + text + "\"");
	public static void FacebookShare(string text, Texture2D texture) => Debug.Log("Share: Facebook \"" + text + "\"" + Image(texture));
	public static void TwitterShare(string text) => Debug.Log("Share: Twitter \"" + text + "\"");
	public static void TwitterShare(string text, Texture2D texture) => Debug.Log("Share: Twitter \"" + text + "\"" + Image(texture));
	public static void WhatsappShare(string text, Texture2D texture) => Debug.Log("Share: WhatsApp \"" + text + "\"" + Image(texture));
	public static void ShareMedia(string caption, string text) => Debug.Log("Share: " + caption + " \"" + text + "\"");
	public static void ShareMedia(string caption, string text, Texture2D texture) => Debug.Log("Share: " + caption + " \"" + text + "\"" + Image(texture));
}

public enum UM_ConnectionState { DISCONNECTED, CONNECTED }

public class UM_GameServiceManager
{
	public static UM_GameServiceManager Instance { get; } = new UM_GameServiceManager();
	public UM_ConnectionState ConnectionSate { get; private set; }
	public void Connect() => Debug.Log("Game services: sign-in is not available here");
}
