// Stand-in for the Google Play billing and push plug-ins: no purchase is ever made or paid, and push never registers.
using System;
using UnityEngine;

// a Google Play purchase as the store reports it
public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased, Canceled, Refunded }

	public string originalJson;
	public string signature;
	public GooglePurchaseState purchaseState = GooglePurchaseState.Canceled;
}

public static class GoogleIAB
{
	// there is no store: the purchase is never made and nothing is owned
	public static void purchaseProduct(string sku, string developerPayload)
	{
		Debug.Log("GoogleIAB: no store, " + sku + " is not purchased");
	}

	public static void consumeProduct(string sku)
	{
	}
}

namespace Prime31
{
	public static class GoogleCloudMessagingManager
	{
		// there is no push service, so no registration id is ever handed out
#pragma warning disable 0067
		public static event Action<string> registrationSucceededEvent;
#pragma warning restore 0067
	}

	public static class GoogleCloudMessaging
	{
		public static void checkForNotifications()
		{
		}

		public static void register(string senderId)
		{
			Debug.Log("GoogleCloudMessaging: no push service, not registered");
		}
	}
}
