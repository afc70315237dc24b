// Stand-in for the local-notification plug-in (LocalNotification): the device's notification
// service. Scheduled reminders are kept by id (Scheduled) until cancelled; nothing is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public class Reminder
	{
		public int id;
		public TimeSpan delay;
		public string title, message;
	}

	static readonly Dictionary<int, Reminder> scheduled = new Dictionary<int, Reminder>();

	/// <summary>The reminders now scheduled, by id (for the host).</summary>
	public static IReadOnlyDictionary<int, Reminder> Scheduled { get { return scheduled; } }

	internal static void ResetStandIn() { scheduled.Clear(); }

	public static void RegisterforLocalNotification() { }

	public static int SendNotification(int id, TimeSpan delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		scheduled[id] = new Reminder { id = id, delay = delay, title = title, message = message };
		Debug.Log("LocalNotification: scheduled " + id + " in " + delay + ": " + title + " - " + message);
		return id;
	}

	public static void CancelNotification(int id)
	{
		scheduled.Remove(id);
	}

	/// <summary>The time from now to the next midnight on the device's clock.</summary>
	public static TimeSpan GetMidNightTimeFromNow()
	{
		DateTime now = DateTime.Now;
		return now.Date.AddDays(1) - now;
	}
}
