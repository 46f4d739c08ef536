/*
 * Reports game events to MATSDK.MATBinding from a long-lived singleton. OnCreate fills in the
 * advertiser, key and package fields. OnInitialize then starts the SDK with them, sets the
 * delegate, measures a session and passes device identifiers and the currency code. Each Track_
 * method returns at once when bIsWorking is false. Otherwise it fills a MATEventParam, turns it
 * through Make_MATEvent and Make_MATItem into an event with one item, and hands it to
 * MATBinding.MeasureEvent.
 */
using System.Collections.Generic;
using UnityEngine;
using Net;
using Proud;

/// <summary>
/// Plain values for one tracked event, which Make_MATEvent maps onto an event with a single item.
/// Strings start empty and the currency starts at USD, so callers set only what they need.
/// </summary>
public class MATEventParam
{
	public string eventName = string.Empty;
	public string currencyCode = "USD";
	public string itemName = string.Empty;
	public double unitPrice = 0;
	public int quantity = 0;
	public double revenue = 0;
	public string itemAttr1 = string.Empty;
	public string itemAttr2 = string.Empty;
}

public class KTuneManager : KImmortalSingleton<KTuneManager>
{
	/// <summary>
	/// Filled by OnCreate and read by StartMatSDK, so OnCreate must have run before the SDK starts.
	/// </summary>
	private string 	MAT_ADVERTISER_ID;
	private string 	MAT_CONVERSION_KEY;
	private string 	MAT_PACKAGE_NAME;

	AndroidJavaObject mWiFiManager;
	
	bool bIsWorking = true;
    protected override void OnCreate()
    {
        base.OnCreate();

        MAT_ADVERTISER_ID = "YOUR_MAT_ADVERTISER_ID";
	    MAT_CONVERSION_KEY = "YOUR_MAT_CONVERSION_KEY";
	    MAT_PACKAGE_NAME = "com.example.game";
        if (KSystemInfo.IsLog)
        {
            print("Awake called: " + MAT_ADVERTISER_ID);
        }
    }

    /// <summary>
    /// Init with the OnCreate fields comes first, then the delegate and a session measurement; the
    /// identifier and currency setters therefore run after MeasureSession.
    /// </summary>
    protected override void OnInitialize()
    {
		base.OnInitialize();

        StartMatSDK();
        SetDelegate();
        MeasureSession();
        TestSetterMethods();
    }

    /// <summary>
    /// After Init it sets the package name, requests a deferred deeplink check and turns on
    /// automatic in-app purchase measurement.
    /// </summary>
    public void StartMatSDK()
    {
        print("Start MAT SDK clicked");

        MATSDK.MATBinding.Init(MAT_ADVERTISER_ID, MAT_CONVERSION_KEY);

        MATSDK.MATBinding.SetPackageName(MAT_PACKAGE_NAME);
        MATSDK.MATBinding.CheckForDeferredDeeplink();
        MATSDK.MATBinding.AutomateIapEventMeasurement(true);
    }

    public void SetDelegate()
    {
        print("Set Delegate clicked");

        MATSDK.MATBinding.SetDelegate(true);
    }

    public void AllowDuplicates()
    {
        print("Allow Duplicates clicked");

        MATSDK.MATBinding.SetAllowDuplicates(true);
    }

    public void MeasureSession()
    {
        print("Measure Session clicked");

        MATSDK.MATBinding.MeasureSession();
    }

    /// <summary>
    /// Passes Unity's deviceUniqueIdentifier as the Android ID, the telephony device ID unless it
    /// is an empty string, the Wi-Fi MAC address, and KDefine.USD as the currency, printing each
    /// identifier.
    /// </summary>
    public void TestSetterMethods()
    {
        print("Test Setter Methods clicked");

        MATSDK.MATBinding.SetAndroidId(SystemInfo.deviceUniqueIdentifier);
        print("SystemInfo.deviceUniqueIdentifier : " + SystemInfo.deviceUniqueIdentifier);

        AndroidJavaObject aM = new AndroidJavaObject("android.telephony.TelephonyManager");
        if (aM != null)
        {
            string deviceID = aM.Call<string>("getDeviceId");
            print("getDeviceID : " + deviceID);

            if (deviceID != string.Empty) {
                MATSDK.MATBinding.SetDeviceId(deviceID);
            }
        }

        string macAddress = ReturnMacAddress();
        print("macAddress : " + macAddress);
        MATSDK.MATBinding.SetMacAddress(macAddress);

        MATSDK.MATBinding.SetCurrencyCode(KDefine.USD);
    }

    /// <summary>
    /// The Wi-Fi service is fetched once through UnityPlayer.currentActivity and kept in
    /// mWiFiManager; each call then reads the MAC from a fresh getConnectionInfo().
    /// </summary>
    public string ReturnMacAddress()
    {
       string macAddress = string.Empty;

       if (mWiFiManager == null)
       {
           AndroidJavaClass UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
           using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
           {
               mWiFiManager = currentActivity.Call<AndroidJavaObject> ("getSystemService", "wifi"); 
           }
       }

       AndroidJavaObject info = mWiFiManager.Call<AndroidJavaObject> ("getConnectionInfo"); 

       macAddress = info.Call<string> ("getMacAddress");

	   return macAddress;
    }

	/// <summary>
	/// Example: Track_Purchase("gem_100", "KRW", 1.99) yields a Purchase event in KRW with
	/// transactionState 1, whose one item is gem_100 at unit price 1.99, quantity 1 and revenue
	/// 1.99.
	/// </summary>
	public MATSDK.MATEvent Make_MATEvent(MATEventParam eventParam)
	{
		List<MATSDK.MATItem> kList = new List<MATSDK.MATItem>();
		Make_MATItem(ref kList,eventParam);

		MATSDK.MATEvent ret = new MATSDK.MATEvent(eventParam.eventName){
			currencyCode = eventParam.currencyCode,
			eventItems = kList.ToArray(),
			transactionState = 1
		};

		return ret;
	}

	/// <summary>
	/// Adds nothing when either argument is null. The attributes are copied only when non-empty, so
	/// they must not be null.
	/// </summary>
	public void Make_MATItem(ref List<MATSDK.MATItem> kList,MATEventParam eventParam)
	{
		if(eventParam != null && kList != null){
			MATSDK.MATItem kItem;

			kItem = new MATSDK.MATItem();		
			kItem.name = eventParam.itemName;
			kItem.unitPrice = eventParam.unitPrice;
			kItem.quantity = eventParam.quantity;
			kItem.revenue = eventParam.revenue;

			if(eventParam.itemAttr1.Length > 0){
				kItem.attribute1 = eventParam.itemAttr1;
			}

			if(eventParam.itemAttr2.Length > 0){
				kItem.attribute2 = eventParam.itemAttr2;
			}

			kList.Add(kItem);
		}
	}

	public void Track_LoginType()
	{
		if(!bIsWorking){
			return;
		}

		MATEventParam eventParam = new MATEventParam();
		eventParam.eventName = "LoginType";
		eventParam.itemName = FrontServerEvent.Ins.SelectedSNSLoginType.ToString();
		eventParam.itemAttr1 = FrontServerEvent.Ins.UserSerialID; //server's personal id

		MATSDK.MATEvent matEvent = Make_MATEvent(eventParam);
        MATSDK.MATBinding.MeasureEvent(matEvent);
	}

	public void Track_OSType()
	{
		if(!bIsWorking){
			return;
		}

		MATEventParam eventParam = new MATEventParam();
		eventParam.eventName = "OSType";
		eventParam.itemName = FrontServerEvent.Ins.SelectedPlatformType.ToString();
		eventParam.itemAttr1 = FrontServerEvent.Ins.UserSerialID; //server's personal id

		MATSDK.MATEvent matEvent = Make_MATEvent(eventParam);
        MATSDK.MATBinding.MeasureEvent(matEvent);
	}

	/// <summary>
	/// Track_GameResult("PVP", 3001, "Win") sends item PVP with attributes "3001" and "Win".
	/// </summary>
	public void Track_GameResult(string gameMode,long stageTID,string result)
	{
		if(!bIsWorking){
			return;
		}

		MATEventParam eventParam = new MATEventParam();
		eventParam.eventName = "GameResult";
		eventParam.itemName = gameMode;
		eventParam.itemAttr1 = stageTID.ToString();
		eventParam.itemAttr2 = result;

		MATSDK.MATEvent matEvent = Make_MATEvent(eventParam);
        MATSDK.MATBinding.MeasureEvent(matEvent);
	}

	public void Track_GameStart(string gameMode,int stageTID)
	{
		if(!bIsWorking){
			return;
		}

		MATEventParam eventParam = new MATEventParam();
		eventParam.eventName = "GameStart";
		eventParam.itemName = gameMode;
		eventParam.itemAttr1 = stageTID.ToString();

		MATSDK.MATEvent matEvent = Make_MATEvent(eventParam);
        MATSDK.MATBinding.MeasureEvent(matEvent);
	}

	public void Track_Purchase(string productId,string currencyCode,double productPrice)
	{
		if(!bIsWorking){
			return;
		}

		MATEventParam eventParam = new MATEventParam();
		eventParam.currencyCode = currencyCode;
		eventParam.eventName = "Purchase";
		eventParam.itemName = productId;
		eventParam.unitPrice = productPrice;
		eventParam.quantity = 1;
		eventParam.revenue = productPrice;

		MATSDK.MATEvent matEvent = Make_MATEvent(eventParam);
        MATSDK.MATBinding.MeasureEvent(matEvent);
	}

	public void Track_SelectedCharacter(string charClass,int charLevel)
	{
		if(!bIsWorking){
			return;
		}

		MATEventParam eventParam = new MATEventParam();
		eventParam.eventName = "SelectedCharacter";
		eventParam.itemName = charClass;
		eventParam.itemAttr1 = charLevel.ToString();

		MATSDK.MATEvent matEvent = Make_MATEvent(eventParam);
        MATSDK.MATBinding.MeasureEvent(matEvent);
	}

	/// <summary>
	/// The level becomes the item name: Track_CharLevelUp(12) sends LevelUp with item "12",
	/// currency USD, and zero price, quantity and revenue.
	/// </summary>
	public void Track_CharLevelUp(int charLevel)
	{
		if(!bIsWorking){
			return;
		}

		MATEventParam eventParam = new MATEventParam();
		eventParam.eventName = "LevelUp";
		eventParam.itemName = charLevel.ToString();

		MATSDK.MATEvent matEvent = Make_MATEvent(eventParam);
        MATSDK.MATBinding.MeasureEvent(matEvent);
	}
}
