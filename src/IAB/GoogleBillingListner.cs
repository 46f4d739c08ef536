using System;
using UnityEngine;

namespace IAB
{
	/// <summary>
	/// Google Play side of the billing listeners: hands the store's successful purchases to the
	/// shop through PurchaseSucceed.
	/// </summary>
	public class GoogleBillingListner : MonoBehaviour
	{
		public static Action<GooglePurchase> PurchaseSucceed;
	}
}
