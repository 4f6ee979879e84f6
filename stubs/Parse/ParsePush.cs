// Stand-in for the Parse SDK push: ParsePush.ParsePushNotificationReceived, raised by SimulateReceived.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Parse
{
	public class ParsePushNotificationEventArgs : EventArgs
	{
		public string StringPayload { get; private set; }

		internal ParsePushNotificationEventArgs(string payload)
		{
			StringPayload = payload;
		}
	}

	public static class ParsePush
	{
		public static event EventHandler<ParsePushNotificationEventArgs> ParsePushNotificationReceived;

		// Stand-in only: delivers a notification with this payload, as the device would.
		public static void SimulateReceived(IDictionary<string, object> payload)
		{
			string json = JsonSerializer.Serialize(payload);
			Debug.Log("ParsePush received " + json);
			ParsePushNotificationReceived?.Invoke(null, new ParsePushNotificationEventArgs(json));
		}
	}
}
