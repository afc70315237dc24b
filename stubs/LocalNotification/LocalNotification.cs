// Stand-in for the local-notification plug-in (LocalNotification): the device's notification
// service. The ids of scheduled reminders are kept (Scheduled) until cancelled; nothing is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	static readonly HashSet<int> scheduled = new HashSet<int>();

	/// <summary>The ids of the reminders now scheduled (for the host).</summary>
	public static IReadOnlyCollection<int> Scheduled { get { return scheduled; } }

	internal static void ResetStandIn() { scheduled.Clear(); }

	public static void RegisterforLocalNotification() { }

	public static int SendNotification(int id, TimeSpan delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		scheduled.Add(id);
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
