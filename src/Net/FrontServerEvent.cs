using System;
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;
using Shared;
using Network;
using LANLETEC;

namespace Net
{
	// Event - Front Server¶óµµ ´ëśäÇŇ ÇÔĽö...
	public class FrontServerEvent : TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>
	{
		/// <summary>
		/// Handles login, server list, end-of-data and user block replies from the front server.
		/// </summary>
		public FrontServerEvent() : base()
		{
			Stub.UserLoginRet = UserLoginRet;
			Stub.ServerListRet = ServerListRet;
			Stub.EndDataRet = EndDataRet;
			Stub.UserBlockNotify = UserBlockNotify;
		}

#region # Value 
		/// <summary> Ľ­ąöżˇĽ­ ąŢŔş °íŔŻąřČŁ (directortmp.saveuserfiledata.v0 ż¬µż) </summary>
		public string UserSerialID { get; set; }

		/// <summary> Ľ­ąöżˇĽ­ ąŢŔş °íŔŻąřČŁ </summary>
		public string SelectedSocialID { get; set; }

		/// <summary> »çżëŔÚ°ˇ ¶Ç ·Î±×ŔÎ API Type </summary>
		public E_LOGIN_TYPE SelectedSNSLoginType { get; set; }

		/// <summary> Ľ±ĹĂÇŃ ÇĂ·ˇÆűżˇ µű¶ó °č»ę °ć·Î°ˇ ŔŻŔĎ </summary>
		public eOSType SelectedPlatformType { get; private set; }

#endregion





#region # Proc
		/// <summary>
		/// Sends the login request using the Selected* properties, so those must be set first. The
		/// wait popup opened here is closed in UserLoginRet.
		/// </summary>
		public void UserLoginReq()
		{
			ServerSessionTemplate<FrontServerSession>.Ins.ServerSessionLog("UserLoginReq");

			LANLETEC.CUIHomeManager.Ins.OpenNetWaitPopup();

			string DeviceIV = string.Empty;

			DeviceIV = KSceneSystem._registrationId;

			UnityEngine.Debug.Log("UserLoginReq Proxy:" + Proxy + "  deviceID:" + DeviceIV);

			// A missing registration ID is sent as an empty string instead of null.
			if (DeviceIV == null || string.IsNullOrEmpty(DeviceIV)) DeviceIV = string.Empty;

			Proxy.UserLoginReq(ServerEvent.ServerHostID, ServerEvent.ReliableSend, SelectedSocialID, (byte)SelectedSNSLoginType, (byte)SelectedPlatformType, DeviceIV);
		}

		/// <summary>
		/// Token °ŞŔ» ±â¸¸ŔĚ łŻ·ÁĽ­ »ő·Î °č¸ÁŔ» »ýĽşÇŃ´Ů.. şĐľßąö·Î ŔĚµżÇŃ »çżëŔÚ şńąĐąřČŁ şŻ°ć ÇŇ¶§ »çżë
		/// </summary>
		public void UserLoginReq(string SocialID, E_LOGIN_TYPE SNSLoginType, eOSType PlatformType)
		{
			// The values are stored before sending so that later plain UserLoginReq calls reuse
			// them.
			SelectedSocialID = SocialID;
			SelectedSNSLoginType = SNSLoginType;
			SelectedPlatformType = PlatformType;

			UserLoginReq();
		}
#endregion




#region # Stub
		/// <summary>
		/// UserLost
		/// </summary>
		/// <param name="RemoteHostID"></param>
		/// <param name="RmiContext"></param>
		/// <param name="ErrorCode"></param>
		/// <returns></returns>
		private bool UserLoginRet(HostID RemoteHostID, RmiContext RmiContext, int ErrorCode, int AccountUID, byte MyServerNo, string SerialID)
		{
			ServerSessionTemplate<FrontServerSession>.Ins.ServerSessionLog("UserLoginRet");

			LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();

			KErrorCodeMgr.SetErrorLogName("UserLoginRet");
			KErrorCodeMgr.SetErrorCode(ErrorCode);

			//Ľ·°ř
			if (KErrorCodeMgr.IsSuccess())
			{
				// ·Î±×ŔÎ Ľş°ř˝Ă ±âĹ¸ µđąŮŔĚ˝şżÍ ŔÎ°ÔŔÓ ·Î˝ĂĆäŔĚÁö şńÁú¶§ µů Ć®·˘Ăł¸®ŔÇ ±â±Ű±îÁö ĆľŔ» Ŕ§ÇŘ Ć®·˘Ăł¸®żë ł»ÁŘĽ® ŔúŔĺ ąćÇâ Ĺ˝Ć®
				KGlobalData.Ins.LastSelectedAccountID = AccountUID;
				KGlobalData.Ins.LastSelectedLoginServerNo = (int)MyServerNo;
				UserSerialID = SerialID;

				UnityEngine.Debug.Log(" - Login Server No : " + KGlobalData.Ins.LastSelectedLoginServerNo);

				// A server number of 0 is treated as the first login, and only then are the login
				// type and OS type tracked. ServerListRet uses the same 0 to open server
				// selection.
				if (MyServerNo == 0)
				{
					// ĂßµÇ ŔúŔĺ ŔńľîłŞ±â...Â§Â§
					KSingleton<KTuneManager>.ins.Track_LoginType();
					KSingleton<KTuneManager>.ins.Track_OSType();
				}

				// The popup is opened again for the server list request and is closed in
				// ServerListRet.
				LANLETEC.CUIHomeManager.Ins.OpenNetWaitPopup();

				ServerSessionTemplate<FrontServerSession>.Ins.ServerSessionLog("ServerListReq");
				Proxy.ServerListReq(ServerEvent.ServerHostID, ServerEvent.ReliableSend);
			}
			else
			{
				// On failure the serial ID is cleared so a stale value does not carry over.
				UserSerialID = string.Empty;
				LANLETEC.UIToast.Show(KErrorCodeMgr.ParseMsg());
			}

			return true;
		}

		private bool ServerListRet(HostID RemoteHostID, RmiContext RmiContext, List<ServerInfo> LoginServerList)
		{
			ServerSessionTemplate<FrontServerSession>.Ins.ServerSessionLog("ServerListRet");

			UnityEngine.Debug.Log(" - ServerList Count : " + LoginServerList.Count);
			KGlobalData.Ins.LoginServerList = LoginServerList;

			LANLETEC.CUIHomeManager.Ins.CloseNetWaitPopup();

			// The flag is cleared once the list arrives, so a front server disconnect after this
			// point no longer sends the player to the title.
			KSingleton<KServerNetwork>.ins.RemoveConnectServerFlag(EConnectServerFlags.FrontServer);

			if (KGlobalData.Ins.LastSelectedLoginServerNo == 0 || KSingleton<KServerNetwork>.ins.ReselectGameServer == true)
			{
				LANLETEC.CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_SELECTSERVER;
			}
			else
			{
				// Find returns null when the saved number is not in the list, and the balance
				// connect then starts with a null SelectedLoginServerInfo.
				KGlobalData.Ins.SelectedLoginServerInfo = KGlobalData.Ins.LoginServerList.Find((ServerInfo) =>
				{
					return ServerInfo.ServerNo == KGlobalData.Ins.LastSelectedLoginServerNo;
				});

				UnityEngine.Debug.Log(" - Selected Login Server Info : " + KGlobalData.Ins.SelectedLoginServerInfo);

				// BalanceServer ŔúŔĺµČ °čÁ¤·Î Á˘ĽÓ żäĂ»
				KSingleton<KServerNetwork>.ins.StartCoroutine("ConnectBalanceServer");
			}

			return true;
		}

		private bool EndDataRet(HostID RemoteHostID, RmiContext RmiContext)
		{
			ServerSessionTemplate<FrontServerSession>.Ins.ServerSessionLog("EndDataRet");

			return true;
		}

		/// <summary>
		/// »çżëŔÚ Á¤ÁöŔĚŔ¸¸é ľîµđżˇ Ăł¸®ŔĚŔçĽ­ °č»ę ĂäĽŇ¿ëŔĚşđ avn
		/// </summary>
		/// <param name="RemoteHostID"></param>
		/// <param name="RmiContext"></param>
		/// <param name="BlockType"></param>
		/// <param name="TicksStart"></param>
		/// <param name="TicksEnd"></param>
		/// <returns></returns>
		private bool UserBlockNotify(HostID RemoteHostID, RmiContext RmiContext, int BlockType, long TicksStart, long TicksEnd)
		{
			eBlockType Block = (eBlockType)BlockType;

			switch (Block)
			{
				case eBlockType.UserBlock:               // °č¸ÁÁ¤Áö
					{
						string infomessage = Singleton<KLangManager>.Ins.GetData("Client_UI_UserBlockNotify_UserBlock");
						// The server values are read as .NET DateTime ticks, which are
						// 100-nanosecond units since 0001-01-01.
						var dtStart = new DateTime(TicksStart);
						var dtEnd = new DateTime(TicksEnd);
						// The format string gets the block type as {0}, the start as {1} and the
						// end as {2}.
						KMessageBoxUI.ins.Show(string.Format(infomessage,  BlockType, dtStart, dtEnd));
						break;
					}
			}

			// ·Î±×żµżŞŔ¸·Î ˝şĹ©¸˛ ąŮĂß±â...
			LANLETEC.CUIHomeManager.Ins.CurrentUIRootAction<UILogin>((UI) => 
			{
				UI.ShowLoginSNSButtonAll(true);
			});

			return true;
		}

		 
		#endregion
	}
}
