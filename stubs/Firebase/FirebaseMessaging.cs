// Stand-in for Firebase Cloud Messaging (Firebase.Messaging): no push service. Subscribed topics
// are kept (Topics) and printed; no message or token ever arrives.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Firebase.Messaging
{
	public static class FirebaseMessaging
	{
		static readonly List<string> topics = new List<string>();

		/// <summary>The topics now subscribed (for the host).</summary>
		public static IReadOnlyList<string> Topics { get { return topics; } }

		public static event EventHandler<MessageReceivedEventArgs> MessageReceived { add { } remove { } }
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived { add { } remove { } }

		internal static void ResetStandIn()
		{
			topics.Clear();
		}

		public static void Subscribe(string topic)
		{
			if (!topics.Contains(topic)) topics.Add(topic);
			Debug.Log("Firebase: subscribed to " + topic);
		}

		public static void Unsubscribe(string topic)
		{
			topics.Remove(topic);
			Debug.Log("Firebase: unsubscribed from " + topic);
		}
	}

	public class FirebaseNotification
	{
	}

	public class FirebaseMessage
	{
		public FirebaseNotification Notification { get; set; }
		public string From { get; set; }
		public IDictionary<string, string> Data { get; set; }
	}

	public class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; set; }
	}

	public class TokenReceivedEventArgs : EventArgs
	{
	}
}
