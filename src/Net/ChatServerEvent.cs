/*
 * Handles chat-server replies through four stub callbacks bound in the constructor. Entering a
 * channel stores the channel number. Changing channel closes the channel popup; on success it
 * stores the new channel and refreshes the chat popup, and on failure it shows a toast. A failed
 * send and each notified message are pushed into the global chat data, errors into the error
 * display table. Every handler returns true.
 */
using UnityEngine;
using Network;
using Nettention.Proud;
using Shared;
using LANLETEC;
using System;

namespace Net
{
	public class ChatServerEvent : TemplateServerEvent<ChatServerEvent, ChattingS2C.Stub, ChattingC2S.Proxy>
	{
		public ChatServerEvent() : base()
		{
			// °ÔŔÓ ÁÂĆň ş¸ł»±â
			Stub.EnterChannelRet = EnterChannelRet;
			// These replies share one pattern: set the error log name and code, then IsSuccess and
			// ParseMsg read that stored code.
			Stub.ChangeChannelRet = ChangeChannelRet;
			Stub.SendChattingMsgRet = SendChattingMsgRet;
			Stub.NotifyChattingMsgRet = NotifyChattingMsgRet;
		}


#region # Value
		/// <summary> Ă±ĹĂ µČ ĂýŔÇ Number </summary>
		public int SelectChattingChannel { get; private set; }
#endregion








#region # Proc
		/// <summary>
		/// This reply carries no error code, so the channel is taken as given.
		/// </summary>
		private bool EnterChannelRet(HostID RemoteHostID, RmiContext RmiContext, int MyChannel)
		{
			// Ă±ł×...
			SelectChattingChannel = MyChannel;

			return true;
		}

		private bool ChangeChannelRet(HostID RemoteHostID, RmiContext RmiContext, int ErrorCode, int TargetChannel)
		{
			KErrorCodeMgr.SetErrorLogName("ChangeChannelRet");
			KErrorCodeMgr.SetErrorCode(ErrorCode);

			// ŔüĹő Ć˝»öˇ¶
			LANLETEC.UIChatSelectChannelPopup.Close();

			// The selected channel changes only on success; a failed change keeps the old channel.
			if(KErrorCodeMgr.IsSuccess())
			{
				SelectChattingChannel = TargetChannel;
				// On success the chat popup redraws its channel display with the new number.
				LANLETEC.UIDialog.Action<LANLETEC.UIChatPopup>((UI) =>
				{
					UI.Display_Channel();
				});
			}
			else
			{
				// The failure toast uses a localized string instead of the parsed error message.
				LANLETEC.UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_Server_ChangeChannelRet_Failed"));
			}

			return true;
		}

		/// <summary>
		/// ChatServer ErrorRet
		/// (Żą·ł ¸Ţ˝ĂÁö)
		/// </summary>
		/// <param name="RemoteHostID"></param>
		/// <param name="RmiContext"></param>
		/// <param name="ErrorCode"></param>
		private bool SendChattingMsgRet(HostID RemoteHostID, RmiContext RmiContext, int ErrorCode, byte ChatType)
		{
			KErrorCodeMgr.SetErrorLogName("SendChattingMsgRet");
			KErrorCodeMgr.SetErrorCode(ErrorCode);

			// ŔüĹőÁľ·á...
			if (KErrorCodeMgr.IsSuccess() == false)
			{
				string ErrorMsg = KErrorCodeMgr.ParseMsg();

				// Only the chat type and error text carry meaning here; grade and TID are 0 and
				// both names are empty.
				KGlobalData.Ins.ChatData.Push(EDisplayTableType.DisplayErrorTable, ChatType, 0, string.Empty, string.Empty, 0, ErrorMsg);
			}

			return true;
		}

		/// <summary>
		/// ĂßşŮÁČ ĂýŔÇ ¸Ţ˝ĂÁö¸¦ ąŢ˝Ŕ´Ď´Ů
		/// </summary>
		/// <param name="RemoteHostID"></param>
		/// <param name="RmiContext"></param>
		/// <param name="ChattingMsg"></param>
		/// <returns></returns>
		private bool NotifyChattingMsgRet(HostID RemoteHostID, RmiContext RmiContext, ChattingMsg ChattingMsg)
		{
			// Incoming messages use the same Push order as errors but target DisplayTable.
			KGlobalData.Ins.ChatData.Push(EDisplayTableType.DisplayTable, ChattingMsg.ChattingType, ChattingMsg.Grade, ChattingMsg.SenderName, ChattingMsg.ReceiverName, ChattingMsg.TID, ChattingMsg.Msg);

			return true;
		}
		#endregion
	}
}
