using System;
using UnityEngine;
using Nettention.Proud;
using Shared;
using Network;

namespace Net
{
	/// <summary>
	/// ·Î±×ŔÎ Ľ­ąö (ŔÎą® Ŕ¸·ÎÁö¤Đ...)
	/// </summary>
	public class FrontServerSession : ServerSessionTemplate<FrontServerSession>
	{
		/// <summary>
		/// Session for the login (front) server.
		/// </summary>
		public FrontServerSession() : base()
		{
			AddServerEvent(TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.SharedInstance());
		}

		/// <summary>
		/// Front Connect
		/// </summary>
		/// <returns></returns>
		public bool Connect()
		{
			// The system info table is reloaded first, so the server IP and port reflect the
			// table's current values; the language picked on the title stays, as the title reads it.
			Singleton<TableLoader>.Ins.ReLoad(ETableID.SystemInfoTable);
			if (KSystemInfo.IsSelectLanguage && PlayerPrefs.GetInt(KDefine.Language_UserSelect) != (int)ELANGUAGE.None)
				KSystemInfo.currentLanguage = (ELANGUAGE)PlayerPrefs.GetInt(KDefine.Language_UserSelect);
			return Connect(KSystemInfo.ServerIP, KSystemInfo.ServerPort, true);
		}

		/// <summary>
		/// ĆŻÁ¤ Ľ­ąöżˇ Á˘ĽÓ
		/// </summary>
		/// <param name="IPAddress"></param>
		/// <param name="Port"></param>
		/// <param name="UseIPv6"></param>
		/// <returns></returns>
		public override bool Connect(string IPAddress, ushort Port, bool UseIPv6)
		{
			if(IsConnection)
			{
				return true;
			}

			// ¸ŐŔú Ç×»ó Á˘ĽÓÇŃ µÚ !
			KSingleton<KServerNetwork>.ins.AddConnectServerFlag(EConnectServerFlags.FrontServer);
			return base.Connect(IPAddress, Port, UseIPv6);
		}

		/// <summary>
		/// Á˘ĽÓ ´˝±â
		/// </summary>
		public override void Disconnect()
		{
			// Any exception from clearing the flag or disconnecting is swallowed, so this method
			// never throws.
			try
			{
				KSingleton<KServerNetwork>.ins.RemoveConnectServerFlag(EConnectServerFlags.FrontServer);

				base.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Event - Server Left
		/// </summary>
		/// <param name="ErrorInfo"></param>
		protected override void OnLeaveServer(ErrorInfo ErrorInfo)
		{
			base.OnLeaveServer(ErrorInfo);

			// ·śşńŔÇ ˝ĂŔŰŔ¸·Î ŔĚµżÇßŔ» ´ĚżˇŔÖ´Â Front Server ż¬°âŔÇ ÇŞ±×¸¦ »čā¦ÇŃ´Ů
			if (KSingleton<KServerNetwork>.ins.ContainsConnectServerFlag(EConnectServerFlags.FrontServer))
			{
				KSingleton<KServerNetwork>.ins.To_Title_ResetAndPlay();
			}
		}
	}
}
