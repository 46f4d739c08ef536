// Stand-in for the MAT ad-tracking SDK: it measures and records nothing.
namespace MATSDK
{
	public struct MATItem
	{
		public string name;
		public double unitPrice;
		public int quantity;
		public double revenue;
		public string attribute1;
		public string attribute2;
	}

	public class MATEvent
	{
		public string name;
		public string currencyCode;
		public MATItem[] eventItems;
		public int transactionState;

		public MATEvent(string name) { this.name = name; }
	}

	/// <summary>
	/// Each method here returns at once and ignores its arguments, while the real MATBinding hands
	/// its calls on to the native tracking SDK.
	/// </summary>
	public static class MATBinding
	{
		public static void Init(string advertiserId, string conversionKey) { }
		public static void SetPackageName(string packageName) { }
		public static void CheckForDeferredDeeplink() { }
		public static void AutomateIapEventMeasurement(bool automate) { }
		public static void SetDelegate(bool enable) { }
		public static void SetAllowDuplicates(bool allow) { }
		public static void MeasureSession() { }
		public static void MeasureEvent(MATEvent matEvent) { }
		public static void SetAndroidId(string androidId) { }
		public static void SetDeviceId(string deviceId) { }
		public static void SetMacAddress(string macAddress) { }
		public static void SetCurrencyCode(string currencyCode) { }
	}
}
