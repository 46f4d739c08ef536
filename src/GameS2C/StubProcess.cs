/*
 * Decodes server-to-client RMI messages and dispatches each one to the matching handler method on
 * this stub. The method reads a leading RMI ID from the received message and switches on it. Each
 * case reads its fields in a fixed order, with Nettention.Proud.Marshaler for primitives, strings
 * and HostID and with Shared.DataMarshaler for lists, dictionaries and Shared types. It then calls
 * core.PostCheckReadMessage, optionally builds a log string for NotifyCallFromStub, optionally
 * wraps the call in BeforeRmiInvocation and AfterRmiInvocation summaries, and invokes the handler.
 * Every listed ID returns true. An unreadable or unlisted ID rewinds the read position and returns
 * false.
 */
using System;
using Nettention.Proud;

namespace GameS2C
{
	public partial class Stub : Nettention.Proud.RmiStub
	{
		/// <summary>
		/// Reads the RMI ID, then the fields of that message in the order the proxy wrote them, and
		/// hands them to the handler field of the same name. Returns false, with the read position
		/// put back, for an ID that is not in this stub's list.
		/// </summary>
		public override bool ProcessReceivedMessage(Nettention.Proud.ReceivedMessage pa, object hostTag)
		{
			// The sender's host ID is captured once here and reused for every summary and handler
			// call below, so all of them report the same sender.
			Nettention.Proud.HostID remote = pa.RemoteHostID;
			// HostID_None only triggers a warning. Processing does not stop: a message with no
			// known sender still reaches its handler, with HostID_None passed as the remote.
			if (remote == Nettention.Proud.HostID.HostID_None)
				ShowUnknownHostIDWarning(remote);

			// The received message is read in place. Every field read below advances this same
			// packet's ReadOffset.
			Nettention.Proud.Message packet = pa.ReadOnlyMessage;
			// The starting offset is remembered so both failure exits can rewind. The caller then
			// sees the message exactly as it was handed in.
			int messageOriginalOffset = packet.ReadOffset;

			Nettention.Proud.RmiID rmiID = 0;
			// If even the RMI ID cannot be read, nothing has been consumed that matters. The
			// offset is put back and false is returned before any context is built.
			if (!packet.Read(out rmiID))
			{
				packet.ReadOffset = messageOriginalOffset;
				return false;
			}
			// One RmiContext is built per message, before the switch, so every case passes the
			// same object to its handler. It carries the sender, whether the message was relayed,
			// the caller's host tag, and the encryption and compression modes the message arrived
			// with.
			Nettention.Proud.RmiContext rmiContext = new Nettention.Proud.RmiContext();
			rmiContext.sentFrom = pa.RemoteHostID;
			rmiContext.relayed = pa.IsRelayed;
			rmiContext.hostTag = hostTag;
			rmiContext.encryptMode = pa.EncryptMode;
			rmiContext.compressMode = pa.CompressMode;

			// The ID is compared as a ushort, and each case label casts its Common constant the
			// same way. An ID that matches no label falls to default, which rewinds and returns
			// false.
			switch ((ushort)rmiID)
			{
			// The message carries two ints, cmdName then cmdValue. Both are read in the order the
			// sender wrote them, and the same read-then-check-then-log-then-profile-then-call
			// sequence repeats in every case below.
			case (ushort)Common.ClientCommandConfigNotify:
				{
					int cmdName;
					// Each Marshaler.Read consumes exactly one field and fills the out local.
					// Swapping these two reads would hand cmdValue's bytes to cmdName without any
					// error.
					Nettention.Proud.Marshaler.Read(packet, out cmdName);
					int cmdValue;
					Nettention.Proud.Marshaler.Read(packet, out cmdValue);

					// PostCheckReadMessage is called once all fields of this message have been
					// read and before any logging or handler call. It receives the packet, now
					// positioned after the last field, together with the RMI name.
					core.PostCheckReadMessage(packet, RmiName_ClientCommandConfigNotify);
					// With enableNotifyCallFromStub on, the arguments are joined into one string,
					// each value followed by a comma. For cmdName 3 and cmdValue 7 the text passed
					// on is "3,7,".
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += cmdName + ",";
						strLog += cmdValue + ",";
						NotifyCallFromStub(Common.ClientCommandConfigNotify, RmiName_ClientCommandConfigNotify, strLog);
					}

					// With enableStubProfiling on, a BeforeRmiSummary with the ID, name, sender
					// and host tag goes to BeforeRmiInvocation ahead of the handler. The
					// after-summary further down repeats these fields and adds the elapsed time.
					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ClientCommandConfigNotify;
						summary.rmiName = RmiName_ClientCommandConfigNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					// The start time is read whether or not profiling is on. Because it is taken
					// after the before-summary, BeforeRmiInvocation's own cost is not counted in
					// the elapsed time.
					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler receives the sender, the shared context and the decoded fields.
					// Its bool result only decides whether the not-implemented warning is shown.
					bool __ret = ClientCommandConfigNotify(remote, rmiContext, cmdName, cmdValue);
					// A false result produces a warning through core. The case still returns true,
					// so the message counts as consumed either way.
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ClientCommandConfigNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ClientCommandConfigNotify;
						summary.rmiName = RmiName_ClientCommandConfigNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						// Elapsed time is the difference of two GetTimeMs readings. A start of
						// 5000 and an end of 5004 give 4. The span covers the handler and any
						// not-implemented warning.
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				// Returning true tells the caller this ID was recognised. The read position is
				// left after the last field; it is not rewound as it is in the failure paths.
				return true;
			// The only argument is a List of Shared.MailInfo. It is decoded by
			// Shared.DataMarshaler, which is the reader this file uses for every list, dictionary
			// and Shared type.
			case (ushort)Common.MailInfoListRet:
				{
					System.Collections.Generic.List<Shared.MailInfo> MailList;
					// The whole list, including however many entries it holds, is consumed by this
					// one call. A zero-length list still leaves the offset after its encoding.
					Shared.DataMarshaler.Read(packet, out MailList);

					core.PostCheckReadMessage(packet, RmiName_MailInfoListRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// Concatenating a List calls List<T>.ToString, which returns the type
						// name. The log therefore holds that name plus a comma, not the mail
						// entries themselves.
						strLog += MailList + ",";
						NotifyCallFromStub(Common.MailInfoListRet, RmiName_MailInfoListRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.MailInfoListRet;
						summary.rmiName = RmiName_MailInfoListRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The decoded list is passed straight through to the handler. This stub does
					// not copy it or hold on to it afterwards.
					bool __ret = MailInfoListRet(remote, rmiContext, MailList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_MailInfoListRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.MailInfoListRet;
						summary.rmiName = RmiName_MailInfoListRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The wire shape here is the same as MailInfoListRet: one List of Shared.MailInfo.
			// Only the ID differs, and the ID alone routes the message to AddMailInfoNotify
			// instead.
			case (ushort)Common.AddMailInfoNotify:
				{
					System.Collections.Generic.List<Shared.MailInfo> MailList;
					// The local name MailList repeats the one in the previous case. Each case body
					// sits in its own braces, so same-named locals in different cases do not
					// clash.
					Shared.DataMarshaler.Read(packet, out MailList);

					core.PostCheckReadMessage(packet, RmiName_AddMailInfoNotify);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += MailList + ",";
						NotifyCallFromStub(Common.AddMailInfoNotify, RmiName_AddMailInfoNotify, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.AddMailInfoNotify;
						summary.rmiName = RmiName_AddMailInfoNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// Like every handler call here, this one receives the same rmiContext built
					// before the switch, carrying the relayed flag and the encryption and
					// compression modes.
					bool __ret = AddMailInfoNotify(remote, rmiContext, MailList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AddMailInfoNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.AddMailInfoNotify;
						summary.rmiName = RmiName_AddMailInfoNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the whole payload. The handler gets only that code, plus
			// the sender and the context.
			case (ushort)Common.SendMailRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_SendMailRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// For an errorCode of 0 the notify string becomes "0,". A negative code
						// keeps its minus sign, so -2 becomes "-2,".
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.SendMailRet, RmiName_SendMailRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SendMailRet;
						summary.rmiName = RmiName_SendMailRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler's return value is checked only to decide on the warning. It does
					// not change what this case returns.
					bool __ret = SendMailRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SendMailRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SendMailRet;
						summary.rmiName = RmiName_SendMailRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The fields are errorCode then mailUID, both ints. In the log, errorCode 0 with
			// mailUID 42 becomes "0,42,".
			case (ushort)Common.DeleteMailRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int mailUID;
					Nettention.Proud.Marshaler.Read(packet, out mailUID);

					// The post-read check comes after both ints have been consumed. It uses
					// RmiName_DeleteMailRet, the same name that labels the summaries and the
					// warning for this case.
					core.PostCheckReadMessage(packet, RmiName_DeleteMailRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += mailUID + ",";
						NotifyCallFromStub(Common.DeleteMailRet, RmiName_DeleteMailRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.DeleteMailRet;
						summary.rmiName = RmiName_DeleteMailRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The arguments are passed in wire order. The handler's signature must accept
					// errorCode before mailUID for this call to compile.
					bool __ret = DeleteMailRet(remote, rmiContext, errorCode, mailUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_DeleteMailRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.DeleteMailRet;
						summary.rmiName = RmiName_DeleteMailRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Two ints come first, errorCode and mailUID, read by the Proud Marshaler. They are
			// followed by a List of Shared.GambleItemOutput read by Shared.DataMarshaler. Both
			// readers advance the same packet, so the order fixes where each one starts.
			case (ushort)Common.DetachMailItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int mailUID;
					Nettention.Proud.Marshaler.Read(packet, out mailUID);
					System.Collections.Generic.List<Shared.GambleItemOutput> outputList;
					// This list read starts right after the second int. If the sender wrote the
					// list before mailUID, this read would start in the wrong place.
					Shared.DataMarshaler.Read(packet, out outputList);

					core.PostCheckReadMessage(packet, RmiName_DetachMailItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += mailUID + ",";
						// The list shows up in the log as its type name, while the two ints show
						// their numeric values.
						strLog += outputList + ",";
						NotifyCallFromStub(Common.DetachMailItemRet, RmiName_DetachMailItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.DetachMailItemRet;
						summary.rmiName = RmiName_DetachMailItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The three decoded values reach the handler in wire order: errorCode,
					// mailUID, outputList.
					bool __ret = DetachMailItemRet(remote, rmiContext, errorCode, mailUID, outputList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_DetachMailItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.DetachMailItemRet;
						summary.rmiName = RmiName_DetachMailItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, then a List<int> removeMailList, then a List of
			// Shared.GambleItemOutput. The two lists are read back to back by
			// Shared.DataMarshaler.
			case (ushort)Common.AllDetachMailItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<int> removeMailList;
					// Even a plain List<int> goes through Shared.DataMarshaler here, not through
					// the Proud Marshaler used for single ints.
					Shared.DataMarshaler.Read(packet, out removeMailList);
					System.Collections.Generic.List<Shared.GambleItemOutput> outputList;
					Shared.DataMarshaler.Read(packet, out outputList);

					core.PostCheckReadMessage(packet, RmiName_AllDetachMailItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						// Both lists appear in the log only as type names, so this line carries no
						// element counts.
						strLog += removeMailList + ",";
						strLog += outputList + ",";
						NotifyCallFromStub(Common.AllDetachMailItemRet, RmiName_AllDetachMailItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.AllDetachMailItemRet;
						summary.rmiName = RmiName_AllDetachMailItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler gets both lists and the code. The before and after summaries
					// bracket this call when profiling is on.
					bool __ret = AllDetachMailItemRet(remote, rmiContext, errorCode, removeMailList, outputList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AllDetachMailItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.AllDetachMailItemRet;
						summary.rmiName = RmiName_AllDetachMailItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.UpdateItemStack. There is no error code in this
			// message.
			case (ushort)Common.UpdateItemRet:
				{
					System.Collections.Generic.List<Shared.UpdateItemStack> UpdateItemList;
					Shared.DataMarshaler.Read(packet, out UpdateItemList);

					core.PostCheckReadMessage(packet, RmiName_UpdateItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// The log holds the List type name for UpdateItemList, followed by a
						// comma.
						strLog += UpdateItemList + ",";
						NotifyCallFromStub(Common.UpdateItemRet, RmiName_UpdateItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateItemRet;
						summary.rmiName = RmiName_UpdateItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// If UpdateItemRet returns false, core.ShowNotImplementedRmiWarning is called
					// with RmiName_UpdateItemRet, and the case still returns true.
					bool __ret = UpdateItemRet(remote, rmiContext, UpdateItemList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateItemRet;
						summary.rmiName = RmiName_UpdateItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then tableId. In the log, errorCode 0 with
			// tableId 1001 becomes "0,1001,".
			case (ushort)Common.BuyItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int tableId;
					Nettention.Proud.Marshaler.Read(packet, out tableId);

					// The check runs only after tableId has been read, so the packet position it
					// sees is the end of this message's fields.
					core.PostCheckReadMessage(packet, RmiName_BuyItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += tableId + ",";
						NotifyCallFromStub(Common.BuyItemRet, RmiName_BuyItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.BuyItemRet;
						summary.rmiName = RmiName_BuyItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// errorCode and tableId are handed over unchanged. No value is checked or
					// clamped in this stub.
					bool __ret = BuyItemRet(remote, rmiContext, errorCode, tableId);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BuyItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.BuyItemRet;
						summary.rmiName = RmiName_BuyItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then sellTotalGold. As an int, sellTotalGold lies
			// between -2,147,483,648 and 2,147,483,647.
			case (ushort)Common.SellItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int sellTotalGold;
					Nettention.Proud.Marshaler.Read(packet, out sellTotalGold);

					core.PostCheckReadMessage(packet, RmiName_SellItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						// The total is written with int's default formatting, so 150000 appears as
						// "150000," with no grouping separators.
						strLog += sellTotalGold + ",";
						NotifyCallFromStub(Common.SellItemRet, RmiName_SellItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SellItemRet;
						summary.rmiName = RmiName_SellItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler receives the code and the total in wire order.
					bool __ret = SellItemRet(remote, rmiContext, errorCode, sellTotalGold);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SellItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SellItemRet;
						summary.rmiName = RmiName_SellItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three ints are read, errorCode, equitItemUID and unringItemUID, followed by a byte
			// equipPos. The names are used as they stand, and the byte limits equipPos to 0
			// through 255.
			case (ushort)Common.EquipItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int equitItemUID;
					Nettention.Proud.Marshaler.Read(packet, out equitItemUID);
					int unringItemUID;
					Nettention.Proud.Marshaler.Read(packet, out unringItemUID);
					byte equipPos;
					// The byte is the last field, so a different byte width or position on the
					// sending side would shift only this read.
					Nettention.Proud.Marshaler.Read(packet, out equipPos);

					core.PostCheckReadMessage(packet, RmiName_EquipItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += equitItemUID + ",";
						strLog += unringItemUID + ",";
						// A byte concatenates as its decimal value, so equipPos 3 adds "3," to the
						// log.
						strLog += equipPos + ",";
						NotifyCallFromStub(Common.EquipItemRet, RmiName_EquipItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.EquipItemRet;
						summary.rmiName = RmiName_EquipItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// Four values go to EquipItemRet in wire order, with the byte passed as a
					// byte.
					bool __ret = EquipItemRet(remote, rmiContext, errorCode, equitItemUID, unringItemUID, equipPos);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EquipItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.EquipItemRet;
						summary.rmiName = RmiName_EquipItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is errorCode and equipItemUID as ints, then a byte equipPos in the range
			// 0 to 255. It is one int shorter than EquipItemRet's payload.
			case (ushort)Common.EquipCostumeItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int equipItemUID;
					Nettention.Proud.Marshaler.Read(packet, out equipItemUID);
					byte equipPos;
					Nettention.Proud.Marshaler.Read(packet, out equipPos);

					core.PostCheckReadMessage(packet, RmiName_EquipCostumeItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += equipItemUID + ",";
						// For errorCode 0, equipItemUID 12 and equipPos 2, the complete log string
						// is "0,12,2,".
						strLog += equipPos + ",";
						NotifyCallFromStub(Common.EquipCostumeItemRet, RmiName_EquipCostumeItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.EquipCostumeItemRet;
						summary.rmiName = RmiName_EquipCostumeItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler gets the same kind of byte equipPos as EquipItemRet, with one
					// fewer UID.
					bool __ret = EquipCostumeItemRet(remote, rmiContext, errorCode, equipItemUID, equipPos);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EquipCostumeItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.EquipCostumeItemRet;
						summary.rmiName = RmiName_EquipCostumeItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int totalGold is the entire message. Its range is that of int,
			// -2,147,483,648 to 2,147,483,647.
			case (ushort)Common.UpdateGoldRet:
				{
					int totalGold;
					Nettention.Proud.Marshaler.Read(packet, out totalGold);

					core.PostCheckReadMessage(packet, RmiName_UpdateGoldRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// totalGold 2500 yields the log string "2500,".
						strLog += totalGold + ",";
						NotifyCallFromStub(Common.UpdateGoldRet, RmiName_UpdateGoldRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateGoldRet;
						summary.rmiName = RmiName_UpdateGoldRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdateGoldRet receives the total as sent, with no comparison to any earlier
					// value here.
					bool __ret = UpdateGoldRet(remote, rmiContext, totalGold);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateGoldRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateGoldRet;
						summary.rmiName = RmiName_UpdateGoldRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is errorCode and itemUID as ints, then a bool isCostume read by the same
			// Proud Marshaler.
			case (ushort)Common.TakeOffEquipitemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int itemUID;
					Nettention.Proud.Marshaler.Read(packet, out itemUID);
					bool isCostume;
					Nettention.Proud.Marshaler.Read(packet, out isCostume);

					core.PostCheckReadMessage(packet, RmiName_TakeOffEquipitemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += itemUID + ",";
						// Concatenating a bool uses Boolean.ToString, so the log shows "True," or
						// "False,".
						strLog += isCostume + ",";
						NotifyCallFromStub(Common.TakeOffEquipitemRet, RmiName_TakeOffEquipitemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.TakeOffEquipitemRet;
						summary.rmiName = RmiName_TakeOffEquipitemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The three values reach TakeOffEquipitemRet in wire order, with isCostume
					// last.
					bool __ret = TakeOffEquipitemRet(remote, rmiContext, errorCode, itemUID, isCostume);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_TakeOffEquipitemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.TakeOffEquipitemRet;
						summary.rmiName = RmiName_TakeOffEquipitemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three ints, errorCode, itemUID and curExp, are followed by a byte curLv, so curLv
			// lies in 0 to 255.
			case (ushort)Common.BuildUpItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int itemUID;
					Nettention.Proud.Marshaler.Read(packet, out itemUID);
					int curExp;
					Nettention.Proud.Marshaler.Read(packet, out curExp);
					byte curLv;
					// curLv is read last and as a byte. A level above 255 could not be represented
					// by this field.
					Nettention.Proud.Marshaler.Read(packet, out curLv);

					core.PostCheckReadMessage(packet, RmiName_BuildUpItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += itemUID + ",";
						strLog += curExp + ",";
						strLog += curLv + ",";
						NotifyCallFromStub(Common.BuildUpItemRet, RmiName_BuildUpItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.BuildUpItemRet;
						summary.rmiName = RmiName_BuildUpItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// BuildUpItemRet is passed the level as a byte and the experience as an int.
					bool __ret = BuildUpItemRet(remote, rmiContext, errorCode, itemUID, curExp, curLv);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BuildUpItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.BuildUpItemRet;
						summary.rmiName = RmiName_BuildUpItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is the int errorCode. The message carries no item or pet data.
			case (ushort)Common.InsertJemOnSocketRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_InsertJemOnSocketRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.InsertJemOnSocketRet, RmiName_InsertJemOnSocketRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.InsertJemOnSocketRet;
						summary.rmiName = RmiName_InsertJemOnSocketRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// On a false return the warning names RmiName_InsertJemOnSocketRet, and true
					// is still returned.
					bool __ret = InsertJemOnSocketRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_InsertJemOnSocketRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.InsertJemOnSocketRet;
						summary.rmiName = RmiName_InsertJemOnSocketRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Although the name ends in Req, this is handled exactly like the other incoming
			// messages: one int errorCode is read, checked, logged and passed on.
			case (ushort)Common.JoinedItemReq:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_JoinedItemReq);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.JoinedItemReq, RmiName_JoinedItemReq, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.JoinedItemReq;
						summary.rmiName = RmiName_JoinedItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// JoinedItemReq receives the sender, the context and errorCode.
					bool __ret = JoinedItemReq(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_JoinedItemReq);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.JoinedItemReq;
						summary.rmiName = RmiName_JoinedItemReq;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.JemStoneComposeRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_JemStoneComposeRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.JemStoneComposeRet, RmiName_JemStoneComposeRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.JemStoneComposeRet;
						summary.rmiName = RmiName_JemStoneComposeRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler result affects only the warning. The return value of this case
					// stays true.
					bool __ret = JemStoneComposeRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_JemStoneComposeRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.JemStoneComposeRet;
						summary.rmiName = RmiName_JemStoneComposeRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload, so the decoded part of the log is just that
			// number and a comma.
			case (ushort)Common.ExtractJemStoneRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_ExtractJemStoneRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.ExtractJemStoneRet, RmiName_ExtractJemStoneRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ExtractJemStoneRet;
						summary.rmiName = RmiName_ExtractJemStoneRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ExtractJemStoneRet is called with the code alone.
					bool __ret = ExtractJemStoneRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ExtractJemStoneRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ExtractJemStoneRet;
						summary.rmiName = RmiName_ExtractJemStoneRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int totalRuby is the payload. As with UpdateGoldRet, a total rather than a
			// difference is sent.
			case (ushort)Common.UpdateRubyRet:
				{
					int totalRuby;
					Nettention.Proud.Marshaler.Read(packet, out totalRuby);

					core.PostCheckReadMessage(packet, RmiName_UpdateRubyRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// totalRuby 120 yields the log string "120,".
						strLog += totalRuby + ",";
						NotifyCallFromStub(Common.UpdateRubyRet, RmiName_UpdateRubyRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateRubyRet;
						summary.rmiName = RmiName_UpdateRubyRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler receives the value unchanged.
					bool __ret = UpdateRubyRet(remote, rmiContext, totalRuby);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateRubyRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateRubyRet;
						summary.rmiName = RmiName_UpdateRubyRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, then a List of Shared.GambleItemOutput.
			case (ushort)Common.BuyShopItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.GambleItemOutput> outputList;
					// The list read follows the int directly. Both fields must be written in this
					// order by the sender.
					Shared.DataMarshaler.Read(packet, out outputList);

					core.PostCheckReadMessage(packet, RmiName_BuyShopItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += outputList + ",";
						NotifyCallFromStub(Common.BuyShopItemRet, RmiName_BuyShopItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.BuyShopItemRet;
						summary.rmiName = RmiName_BuyShopItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// BuyShopItemRet gets the code and the list object produced by DataMarshaler.
					bool __ret = BuyShopItemRet(remote, rmiContext, errorCode, outputList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BuyShopItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.BuyShopItemRet;
						summary.rmiName = RmiName_BuyShopItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// This has the same wire shape as BuyShopItemRet, an int then a GambleItemOutput list.
			// The ID alone separates the two.
			case (ushort)Common.PresentShopItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.GambleItemOutput> outputList;
					Shared.DataMarshaler.Read(packet, out outputList);

					core.PostCheckReadMessage(packet, RmiName_PresentShopItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						// Here too the list is logged only as its type name.
						strLog += outputList + ",";
						NotifyCallFromStub(Common.PresentShopItemRet, RmiName_PresentShopItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.PresentShopItemRet;
						summary.rmiName = RmiName_PresentShopItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler is PresentShopItemRet, not BuyShopItemRet, even though the
					// decoded data has the same shape.
					bool __ret = PresentShopItemRet(remote, rmiContext, errorCode, outputList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PresentShopItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.PresentShopItemRet;
						summary.rmiName = RmiName_PresentShopItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int totalRewardPoint is the payload.
			case (ushort)Common.UpdateRewardPointRet:
				{
					int totalRewardPoint;
					Nettention.Proud.Marshaler.Read(packet, out totalRewardPoint);

					core.PostCheckReadMessage(packet, RmiName_UpdateRewardPointRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += totalRewardPoint + ",";
						NotifyCallFromStub(Common.UpdateRewardPointRet, RmiName_UpdateRewardPointRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateRewardPointRet;
						summary.rmiName = RmiName_UpdateRewardPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdateRewardPointRet receives the total.
					bool __ret = UpdateRewardPointRet(remote, rmiContext, totalRewardPoint);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateRewardPointRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateRewardPointRet;
						summary.rmiName = RmiName_UpdateRewardPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int totalFriendship is the payload.
			case (ushort)Common.UpdateFriendshipRet:
				{
					int totalFriendship;
					Nettention.Proud.Marshaler.Read(packet, out totalFriendship);

					core.PostCheckReadMessage(packet, RmiName_UpdateFriendshipRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// totalFriendship 0 yields "0,", so an empty-looking total still produces
						// one entry in the log.
						strLog += totalFriendship + ",";
						NotifyCallFromStub(Common.UpdateFriendshipRet, RmiName_UpdateFriendshipRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateFriendshipRet;
						summary.rmiName = RmiName_UpdateFriendshipRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler receives the total with no other fields.
					bool __ret = UpdateFriendshipRet(remote, rmiContext, totalFriendship);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateFriendshipRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateFriendshipRet;
						summary.rmiName = RmiName_UpdateFriendshipRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int totalPetUpgradeStone is the payload.
			case (ushort)Common.UpdatePetUpgradeStoneRet:
				{
					int totalPetUpgradeStone;
					Nettention.Proud.Marshaler.Read(packet, out totalPetUpgradeStone);

					core.PostCheckReadMessage(packet, RmiName_UpdatePetUpgradeStoneRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += totalPetUpgradeStone + ",";
						NotifyCallFromStub(Common.UpdatePetUpgradeStoneRet, RmiName_UpdatePetUpgradeStoneRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdatePetUpgradeStoneRet;
						summary.rmiName = RmiName_UpdatePetUpgradeStoneRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdatePetUpgradeStoneRet receives the count as sent.
					bool __ret = UpdatePetUpgradeStoneRet(remote, rmiContext, totalPetUpgradeStone);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdatePetUpgradeStoneRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdatePetUpgradeStoneRet;
						summary.rmiName = RmiName_UpdatePetUpgradeStoneRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, activePoint and bonusActivePoint, then a long
			// latelyUpdateTick. The long is read as a 64-bit value, so it can hold values beyond
			// the int range.
			case (ushort)Common.UpdateActivityPointRet:
				{
					int activePoint;
					Nettention.Proud.Marshaler.Read(packet, out activePoint);
					int bonusActivePoint;
					Nettention.Proud.Marshaler.Read(packet, out bonusActivePoint);
					long latelyUpdateTick;
					// This is a long, not an int. Reading it with an int-typed local would consume
					// fewer bytes and leave the offset short.
					Nettention.Proud.Marshaler.Read(packet, out latelyUpdateTick);

					core.PostCheckReadMessage(packet, RmiName_UpdateActivityPointRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += activePoint + ",";
						strLog += bonusActivePoint + ",";
						// A long concatenates as its full decimal value, so 638000000000000000
						// appears in full before its comma.
						strLog += latelyUpdateTick + ",";
						NotifyCallFromStub(Common.UpdateActivityPointRet, RmiName_UpdateActivityPointRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateActivityPointRet;
						summary.rmiName = RmiName_UpdateActivityPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The three values go to UpdateActivityPointRet in wire order.
					bool __ret = UpdateActivityPointRet(remote, rmiContext, activePoint, bonusActivePoint, latelyUpdateTick);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateActivityPointRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateActivityPointRet;
						summary.rmiName = RmiName_UpdateActivityPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is errorCode and itemUID, then useCount. Int32 and Byte are the same
			// types as int and byte, so useCount lies in 0 to 255.
			case (ushort)Common.UseItemRet:
				{
					Int32 errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					Int32 itemUID;
					Nettention.Proud.Marshaler.Read(packet, out itemUID);
					Byte useCount;
					// Byte here resolves to System.Byte. The read consumes the same width as the
					// byte fields in other cases.
					Nettention.Proud.Marshaler.Read(packet, out useCount);

					core.PostCheckReadMessage(packet, RmiName_UseItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += itemUID + ",";
						strLog += useCount + ",";
						NotifyCallFromStub(Common.UseItemRet, RmiName_UseItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UseItemRet;
						summary.rmiName = RmiName_UseItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler receives useCount as a byte.
					bool __ret = UseItemRet(remote, rmiContext, errorCode, itemUID, useCount);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UseItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UseItemRet;
						summary.rmiName = RmiName_UseItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Four ints are read: errorCode, itemUID_1, itemUID_2 and resultItemTID.
			case (ushort)Common.ItemComposeRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int itemUID_1;
					Nettention.Proud.Marshaler.Read(packet, out itemUID_1);
					int itemUID_2;
					Nettention.Proud.Marshaler.Read(packet, out itemUID_2);
					int resultItemTID;
					Nettention.Proud.Marshaler.Read(packet, out resultItemTID);

					core.PostCheckReadMessage(packet, RmiName_ItemComposeRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += itemUID_1 + ",";
						strLog += itemUID_2 + ",";
						// For errorCode 0, UIDs 5 and 9 and resultItemTID 300, the log string is
						// "0,5,9,300,".
						strLog += resultItemTID + ",";
						NotifyCallFromStub(Common.ItemComposeRet, RmiName_ItemComposeRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ItemComposeRet;
						summary.rmiName = RmiName_ItemComposeRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ItemComposeRet receives all four ints in wire order.
					bool __ret = ItemComposeRet(remote, rmiContext, errorCode, itemUID_1, itemUID_2, resultItemTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ItemComposeRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ItemComposeRet;
						summary.rmiName = RmiName_ItemComposeRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.CheckSameEmailRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_CheckSameEmailRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.CheckSameEmailRet, RmiName_CheckSameEmailRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CheckSameEmailRet;
						summary.rmiName = RmiName_CheckSameEmailRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CheckSameEmailRet receives only the code. Any meaning of the code is left to
					// the handler.
					bool __ret = CheckSameEmailRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CheckSameEmailRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CheckSameEmailRet;
						summary.rmiName = RmiName_CheckSameEmailRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.CheckSameNickNameRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_CheckSameNickNameRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.CheckSameNickNameRet, RmiName_CheckSameNickNameRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CheckSameNickNameRet;
						summary.rmiName = RmiName_CheckSameNickNameRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler result affects only whether the warning is shown.
					bool __ret = CheckSameNickNameRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CheckSameNickNameRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CheckSameNickNameRet;
						summary.rmiName = RmiName_CheckSameNickNameRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.CreateAccountIdRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_CreateAccountIdRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.CreateAccountIdRet, RmiName_CreateAccountIdRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CreateAccountIdRet;
						summary.rmiName = RmiName_CreateAccountIdRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CreateAccountIdRet is called with the code.
					bool __ret = CreateAccountIdRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateAccountIdRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CreateAccountIdRet;
						summary.rmiName = RmiName_CreateAccountIdRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.CreateNickNameRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_CreateNickNameRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.CreateNickNameRet, RmiName_CreateNickNameRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CreateNickNameRet;
						summary.rmiName = RmiName_CreateNickNameRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler receives the sender and context along with the code.
					bool __ret = CreateNickNameRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateNickNameRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CreateNickNameRet;
						summary.rmiName = RmiName_CreateNickNameRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is errorCode then accountUID, declared with the Int32 alias, which is
			// the same type as int.
			case (ushort)Common.UserLoginRet:
				{
					Int32 errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					Int32 accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_UserLoginRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						// errorCode 0 with accountUID 77 gives the log string "0,77,".
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.UserLoginRet, RmiName_UserLoginRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UserLoginRet;
						summary.rmiName = RmiName_UserLoginRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UserLoginRet receives both values in wire order.
					bool __ret = UserLoginRet(remote, rmiContext, errorCode, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UserLoginRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UserLoginRet;
						summary.rmiName = RmiName_UserLoginRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.DisplayCharInfo.
			case (ushort)Common.DisplayCharsDataRet:
				{
					System.Collections.Generic.List<Shared.DisplayCharInfo> displayInfo;
					Shared.DataMarshaler.Read(packet, out displayInfo);

					core.PostCheckReadMessage(packet, RmiName_DisplayCharsDataRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// The log records only the List type name for displayInfo.
						strLog += displayInfo + ",";
						NotifyCallFromStub(Common.DisplayCharsDataRet, RmiName_DisplayCharsDataRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.DisplayCharsDataRet;
						summary.rmiName = RmiName_DisplayCharsDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// DisplayCharsDataRet receives the list as decoded.
					bool __ret = DisplayCharsDataRet(remote, rmiContext, displayInfo);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_DisplayCharsDataRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.DisplayCharsDataRet;
						summary.rmiName = RmiName_DisplayCharsDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// This message has no fields after the ID. The post-read check therefore runs with the
			// packet positioned directly after the RMI ID.
			case (ushort)Common.RequestCreateCharRet:
				{

					core.PostCheckReadMessage(packet, RmiName_RequestCreateCharRet);
					if (enableNotifyCallFromStub)
					{
						// With no arguments, the log string stays empty, and NotifyCallFromStub is
						// called with an empty text.
						string strLog = string.Empty;
						NotifyCallFromStub(Common.RequestCreateCharRet, RmiName_RequestCreateCharRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestCreateCharRet;
						summary.rmiName = RmiName_RequestCreateCharRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler is called with only the sender and the context.
					bool __ret = RequestCreateCharRet(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RequestCreateCharRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestCreateCharRet;
						summary.rmiName = RmiName_RequestCreateCharRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.CreateCharacterRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_CreateCharacterRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.CreateCharacterRet, RmiName_CreateCharacterRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CreateCharacterRet;
						summary.rmiName = RmiName_CreateCharacterRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CreateCharacterRet receives the code.
					bool __ret = CreateCharacterRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateCharacterRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CreateCharacterRet;
						summary.rmiName = RmiName_CreateCharacterRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is errorCode then accountUID, both ints. This is the same shape as
			// UserLoginRet, with a different ID and handler.
			case (ushort)Common.SelectCharRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_SelectCharRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.SelectCharRet, RmiName_SelectCharRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SelectCharRet;
						summary.rmiName = RmiName_SelectCharRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// SelectCharRet receives both ints in wire order.
					bool __ret = SelectCharRet(remote, rmiContext, errorCode, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SelectCharRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SelectCharRet;
						summary.rmiName = RmiName_SelectCharRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.ChangeStateSelectCharRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_ChangeStateSelectCharRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.ChangeStateSelectCharRet, RmiName_ChangeStateSelectCharRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ChangeStateSelectCharRet;
						summary.rmiName = RmiName_ChangeStateSelectCharRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler receives only the code.
					bool __ret = ChangeStateSelectCharRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeStateSelectCharRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ChangeStateSelectCharRet;
						summary.rmiName = RmiName_ChangeStateSelectCharRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single Shared.CharacterInfo is read, not a list. DataMarshaler decodes the whole
			// object in one call.
			case (ushort)Common.SelectedCharDataRet:
				{
					Shared.CharacterInfo info;
					Shared.DataMarshaler.Read(packet, out info);

					core.PostCheckReadMessage(packet, RmiName_SelectedCharDataRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// The logged text for info is whatever Shared.CharacterInfo's ToString
						// returns, followed by a comma.
						strLog += info + ",";
						NotifyCallFromStub(Common.SelectedCharDataRet, RmiName_SelectedCharDataRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SelectedCharDataRet;
						summary.rmiName = RmiName_SelectedCharDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// SelectedCharDataRet receives the decoded object.
					bool __ret = SelectedCharDataRet(remote, rmiContext, info);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SelectedCharDataRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SelectedCharDataRet;
						summary.rmiName = RmiName_SelectedCharDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.ItemInfo.
			case (ushort)Common.InvenDataRet:
				{
					System.Collections.Generic.List<Shared.ItemInfo> InvenDataList;
					Shared.DataMarshaler.Read(packet, out InvenDataList);

					core.PostCheckReadMessage(packet, RmiName_InvenDataRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += InvenDataList + ",";
						NotifyCallFromStub(Common.InvenDataRet, RmiName_InvenDataRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.InvenDataRet;
						summary.rmiName = RmiName_InvenDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// InvenDataRet receives the list.
					bool __ret = InvenDataRet(remote, rmiContext, InvenDataList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_InvenDataRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.InvenDataRet;
						summary.rmiName = RmiName_InvenDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// This has the same wire shape as InvenDataRet: one List of Shared.ItemInfo, even down
			// to the local name InvenDataList. The ID sends it to CostumeDataRet instead.
			case (ushort)Common.CostumeDataRet:
				{
					System.Collections.Generic.List<Shared.ItemInfo> InvenDataList;
					Shared.DataMarshaler.Read(packet, out InvenDataList);

					core.PostCheckReadMessage(packet, RmiName_CostumeDataRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += InvenDataList + ",";
						NotifyCallFromStub(Common.CostumeDataRet, RmiName_CostumeDataRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CostumeDataRet;
						summary.rmiName = RmiName_CostumeDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler is CostumeDataRet. The list passed here is the one just decoded
					// for this message.
					bool __ret = CostumeDataRet(remote, rmiContext, InvenDataList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CostumeDataRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CostumeDataRet;
						summary.rmiName = RmiName_CostumeDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single Shared.Wallet object is read by DataMarshaler.
			case (ushort)Common.WalletDataRet:
				{
					Shared.Wallet wallet;
					Shared.DataMarshaler.Read(packet, out wallet);

					core.PostCheckReadMessage(packet, RmiName_WalletDataRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// The wallet's log text comes from Shared.Wallet's ToString.
						strLog += wallet + ",";
						NotifyCallFromStub(Common.WalletDataRet, RmiName_WalletDataRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.WalletDataRet;
						summary.rmiName = RmiName_WalletDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// WalletDataRet receives the wallet.
					bool __ret = WalletDataRet(remote, rmiContext, wallet);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_WalletDataRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.WalletDataRet;
						summary.rmiName = RmiName_WalletDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.LearnSkillInfo.
			case (ushort)Common.SkillDataRet:
				{
					System.Collections.Generic.List<Shared.LearnSkillInfo> SkillList;
					Shared.DataMarshaler.Read(packet, out SkillList);

					core.PostCheckReadMessage(packet, RmiName_SkillDataRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += SkillList + ",";
						NotifyCallFromStub(Common.SkillDataRet, RmiName_SkillDataRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SkillDataRet;
						summary.rmiName = RmiName_SkillDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// SkillDataRet receives the list.
					bool __ret = SkillDataRet(remote, rmiContext, SkillList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SkillDataRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SkillDataRet;
						summary.rmiName = RmiName_SkillDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.DbPetData.
			case (ushort)Common.PetDataRet:
				{
					System.Collections.Generic.List<Shared.DbPetData> petDataList;
					Shared.DataMarshaler.Read(packet, out petDataList);

					core.PostCheckReadMessage(packet, RmiName_PetDataRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += petDataList + ",";
						NotifyCallFromStub(Common.PetDataRet, RmiName_PetDataRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.PetDataRet;
						summary.rmiName = RmiName_PetDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// PetDataRet receives the list.
					bool __ret = PetDataRet(remote, rmiContext, petDataList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PetDataRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.PetDataRet;
						summary.rmiName = RmiName_PetDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List<int> ClearMagicBookList.
			case (ushort)Common.MagicBookRet:
				{
					System.Collections.Generic.List<int> ClearMagicBookList;
					Shared.DataMarshaler.Read(packet, out ClearMagicBookList);

					core.PostCheckReadMessage(packet, RmiName_MagicBookRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// A List<int> logs as its type name, so individual IDs do not appear.
						strLog += ClearMagicBookList + ",";
						NotifyCallFromStub(Common.MagicBookRet, RmiName_MagicBookRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.MagicBookRet;
						summary.rmiName = RmiName_MagicBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// MagicBookRet receives the list.
					bool __ret = MagicBookRet(remote, rmiContext, ClearMagicBookList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_MagicBookRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.MagicBookRet;
						summary.rmiName = RmiName_MagicBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List<int> ClearRaidBookList. The shape matches MagicBookRet.
			case (ushort)Common.RaidBookRet:
				{
					System.Collections.Generic.List<int> ClearRaidBookList;
					Shared.DataMarshaler.Read(packet, out ClearRaidBookList);

					core.PostCheckReadMessage(packet, RmiName_RaidBookRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += ClearRaidBookList + ",";
						NotifyCallFromStub(Common.RaidBookRet, RmiName_RaidBookRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RaidBookRet;
						summary.rmiName = RmiName_RaidBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// RaidBookRet receives its own list, separate from the magic book list.
					bool __ret = RaidBookRet(remote, rmiContext, ClearRaidBookList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RaidBookRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RaidBookRet;
						summary.rmiName = RmiName_RaidBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int clearTutorialTID is the payload, with no error code.
			case (ushort)Common.CompleteTutorialRet:
				{
					int clearTutorialTID;
					Nettention.Proud.Marshaler.Read(packet, out clearTutorialTID);

					core.PostCheckReadMessage(packet, RmiName_CompleteTutorialRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += clearTutorialTID + ",";
						NotifyCallFromStub(Common.CompleteTutorialRet, RmiName_CompleteTutorialRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CompleteTutorialRet;
						summary.rmiName = RmiName_CompleteTutorialRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CompleteTutorialRet receives the ID.
					bool __ret = CompleteTutorialRet(remote, rmiContext, clearTutorialTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CompleteTutorialRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CompleteTutorialRet;
						summary.rmiName = RmiName_CompleteTutorialRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is a string guildName followed by a 64-bit requestTicks. String and
			// Int64 are the same types as string and long.
			case (ushort)Common.WaitJoinedGuildRet:
				{
					String guildName;
					// Strings go through the Proud Marshaler like the numbers do. The next read
					// starts wherever the string's encoding ends.
					Nettention.Proud.Marshaler.Read(packet, out guildName);
					Int64 requestTicks;
					Nettention.Proud.Marshaler.Read(packet, out requestTicks);

					core.PostCheckReadMessage(packet, RmiName_WaitJoinedGuildRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// A null guildName would concatenate as empty text, giving a log that
						// starts with ",".
						strLog += guildName + ",";
						strLog += requestTicks + ",";
						NotifyCallFromStub(Common.WaitJoinedGuildRet, RmiName_WaitJoinedGuildRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.WaitJoinedGuildRet;
						summary.rmiName = RmiName_WaitJoinedGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// WaitJoinedGuildRet receives the name and the tick count.
					bool __ret = WaitJoinedGuildRet(remote, rmiContext, guildName, requestTicks);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_WaitJoinedGuildRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.WaitJoinedGuildRet;
						summary.rmiName = RmiName_WaitJoinedGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is a byte selectedDeckNo, then three List<int> values. The names
			// Dec1List, Deck2List and Deck3List are used as they stand.
			case (ushort)Common.PetPvPDeckRet:
				{
					byte selectedDeckNo;
					// selectedDeckNo is a byte, so it lies in 0 to 255.
					Nettention.Proud.Marshaler.Read(packet, out selectedDeckNo);
					System.Collections.Generic.List<int> Dec1List;
					// The three lists are read one after another. Each starts where the previous
					// one ends, so their order is part of the message format.
					Shared.DataMarshaler.Read(packet, out Dec1List);
					System.Collections.Generic.List<int> Deck2List;
					Shared.DataMarshaler.Read(packet, out Deck2List);
					System.Collections.Generic.List<int> Deck3List;
					Shared.DataMarshaler.Read(packet, out Deck3List);

					core.PostCheckReadMessage(packet, RmiName_PetPvPDeckRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += selectedDeckNo + ",";
						strLog += Dec1List + ",";
						strLog += Deck2List + ",";
						strLog += Deck3List + ",";
						NotifyCallFromStub(Common.PetPvPDeckRet, RmiName_PetPvPDeckRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.PetPvPDeckRet;
						summary.rmiName = RmiName_PetPvPDeckRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// PetPvPDeckRet receives the deck number and all three lists in wire order.
					bool __ret = PetPvPDeckRet(remote, rmiContext, selectedDeckNo, Dec1List, Deck2List, Deck3List);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PetPvPDeckRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.PetPvPDeckRet;
						summary.rmiName = RmiName_PetPvPDeckRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single Shared.PetPvPRanking object is read.
			case (ushort)Common.NotifyPetPvPRankingRet:
				{
					Shared.PetPvPRanking ranking;
					Shared.DataMarshaler.Read(packet, out ranking);

					core.PostCheckReadMessage(packet, RmiName_NotifyPetPvPRankingRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += ranking + ",";
						NotifyCallFromStub(Common.NotifyPetPvPRankingRet, RmiName_NotifyPetPvPRankingRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyPetPvPRankingRet;
						summary.rmiName = RmiName_NotifyPetPvPRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyPetPvPRankingRet receives the ranking object.
					bool __ret = NotifyPetPvPRankingRet(remote, rmiContext, ranking);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyPetPvPRankingRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyPetPvPRankingRet;
						summary.rmiName = RmiName_NotifyPetPvPRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, a string chattingIP and a ushort chattingPort. The
			// ushort limits the port to 0 through 65535.
			case (ushort)Common.EndLoadingDataRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					string chattingIP;
					Nettention.Proud.Marshaler.Read(packet, out chattingIP);
					ushort chattingPort;
					// The port is read as an unsigned 16-bit value, so it is never negative.
					Nettention.Proud.Marshaler.Read(packet, out chattingPort);

					core.PostCheckReadMessage(packet, RmiName_EndLoadingDataRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += chattingIP + ",";
						strLog += chattingPort + ",";
						NotifyCallFromStub(Common.EndLoadingDataRet, RmiName_EndLoadingDataRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.EndLoadingDataRet;
						summary.rmiName = RmiName_EndLoadingDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// EndLoadingDataRet receives the code, address string and port.
					bool __ret = EndLoadingDataRet(remote, rmiContext, errorCode, chattingIP, chattingPort);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EndLoadingDataRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.EndLoadingDataRet;
						summary.rmiName = RmiName_EndLoadingDataRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// This has the same shape as EndLoadingDataRet: int errorCode, string ip, ushort port.
			// The ID decides between the two handlers.
			case (ushort)Common.ChangeChannelRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					string ip;
					Nettention.Proud.Marshaler.Read(packet, out ip);
					ushort port;
					Nettention.Proud.Marshaler.Read(packet, out port);

					core.PostCheckReadMessage(packet, RmiName_ChangeChannelRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += ip + ",";
						strLog += port + ",";
						NotifyCallFromStub(Common.ChangeChannelRet, RmiName_ChangeChannelRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ChangeChannelRet;
						summary.rmiName = RmiName_ChangeChannelRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ChangeChannelRet receives the three values in wire order.
					bool __ret = ChangeChannelRet(remote, rmiContext, errorCode, ip, port);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeChannelRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ChangeChannelRet;
						summary.rmiName = RmiName_ChangeChannelRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.NotifyDoubleLoginRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_NotifyDoubleLoginRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.NotifyDoubleLoginRet, RmiName_NotifyDoubleLoginRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyDoubleLoginRet;
						summary.rmiName = RmiName_NotifyDoubleLoginRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyDoubleLoginRet receives the code.
					bool __ret = NotifyDoubleLoginRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyDoubleLoginRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyDoubleLoginRet;
						summary.rmiName = RmiName_NotifyDoubleLoginRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// There are no fields after the ID. The post-read check sees the packet positioned
			// right after it.
			case (ushort)Common.UserSanctionDisconnectNotify:
				{

					core.PostCheckReadMessage(packet, RmiName_UserSanctionDisconnectNotify);
					if (enableNotifyCallFromStub)
					{
						// The notify text is empty because there is nothing to log.
						string strLog = string.Empty;
						NotifyCallFromStub(Common.UserSanctionDisconnectNotify, RmiName_UserSanctionDisconnectNotify, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UserSanctionDisconnectNotify;
						summary.rmiName = RmiName_UserSanctionDisconnectNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler receives only the sender and the context.
					bool __ret = UserSanctionDisconnectNotify(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UserSanctionDisconnectNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UserSanctionDisconnectNotify;
						summary.rmiName = RmiName_UserSanctionDisconnectNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is errorCode and togetherPetUID as ints, a byte equipPos, then an int
			// leavePetUID. The byte sits between ints, so the last int starts one byte after the
			// byte's own position.
			case (ushort)Common.PetTogetherRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int togetherPetUID;
					Nettention.Proud.Marshaler.Read(packet, out togetherPetUID);
					byte equipPos;
					// equipPos is a byte, limiting it to 0 through 255.
					Nettention.Proud.Marshaler.Read(packet, out equipPos);
					int leavePetUID;
					Nettention.Proud.Marshaler.Read(packet, out leavePetUID);

					core.PostCheckReadMessage(packet, RmiName_PetTogetherRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += togetherPetUID + ",";
						strLog += equipPos + ",";
						strLog += leavePetUID + ",";
						NotifyCallFromStub(Common.PetTogetherRet, RmiName_PetTogetherRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.PetTogetherRet;
						summary.rmiName = RmiName_PetTogetherRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// PetTogetherRet receives all four values in wire order.
					bool __ret = PetTogetherRet(remote, rmiContext, errorCode, togetherPetUID, equipPos, leavePetUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PetTogetherRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.PetTogetherRet;
						summary.rmiName = RmiName_PetTogetherRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode then a byte equipPos.
			case (ushort)Common.TakeOffSubPetRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					byte equipPos;
					Nettention.Proud.Marshaler.Read(packet, out equipPos);

					core.PostCheckReadMessage(packet, RmiName_TakeOffSubPetRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += equipPos + ",";
						NotifyCallFromStub(Common.TakeOffSubPetRet, RmiName_TakeOffSubPetRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.TakeOffSubPetRet;
						summary.rmiName = RmiName_TakeOffSubPetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// TakeOffSubPetRet receives the code and the byte.
					bool __ret = TakeOffSubPetRet(remote, rmiContext, errorCode, equipPos);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_TakeOffSubPetRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.TakeOffSubPetRet;
						summary.rmiName = RmiName_TakeOffSubPetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is errorCode and outPutPetUID, both Int32, which is the same type as
			// int.
			case (ushort)Common.UpgradePetRet:
				{
					Int32 errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					Int32 outPutPetUID;
					Nettention.Proud.Marshaler.Read(packet, out outPutPetUID);

					core.PostCheckReadMessage(packet, RmiName_UpgradePetRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += outPutPetUID + ",";
						NotifyCallFromStub(Common.UpgradePetRet, RmiName_UpgradePetRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpgradePetRet;
						summary.rmiName = RmiName_UpgradePetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpgradePetRet receives both ints.
					bool __ret = UpgradePetRet(remote, rmiContext, errorCode, outPutPetUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpgradePetRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpgradePetRet;
						summary.rmiName = RmiName_UpgradePetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode and gradeStoneCnt, then a List<int>
			// srcPetUIDList.
			case (ushort)Common.ReturnPetToStoryRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int gradeStoneCnt;
					Nettention.Proud.Marshaler.Read(packet, out gradeStoneCnt);
					System.Collections.Generic.List<int> srcPetUIDList;
					Shared.DataMarshaler.Read(packet, out srcPetUIDList);

					core.PostCheckReadMessage(packet, RmiName_ReturnPetToStoryRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += gradeStoneCnt + ",";
						// The list part of the log is its type name only.
						strLog += srcPetUIDList + ",";
						NotifyCallFromStub(Common.ReturnPetToStoryRet, RmiName_ReturnPetToStoryRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReturnPetToStoryRet;
						summary.rmiName = RmiName_ReturnPetToStoryRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ReturnPetToStoryRet receives the code, count and list.
					bool __ret = ReturnPetToStoryRet(remote, rmiContext, errorCode, gradeStoneCnt, srcPetUIDList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ReturnPetToStoryRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReturnPetToStoryRet;
						summary.rmiName = RmiName_ReturnPetToStoryRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode then one Shared.DbPetData object.
			case (ushort)Common.InsertJemOnSocketToPetRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					Shared.DbPetData petData;
					Shared.DataMarshaler.Read(packet, out petData);

					core.PostCheckReadMessage(packet, RmiName_InsertJemOnSocketToPetRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						// petData is logged through Shared.DbPetData's ToString.
						strLog += petData + ",";
						NotifyCallFromStub(Common.InsertJemOnSocketToPetRet, RmiName_InsertJemOnSocketToPetRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.InsertJemOnSocketToPetRet;
						summary.rmiName = RmiName_InsertJemOnSocketToPetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// InsertJemOnSocketToPetRet receives the code and the pet object.
					bool __ret = InsertJemOnSocketToPetRet(remote, rmiContext, errorCode, petData);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_InsertJemOnSocketToPetRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.InsertJemOnSocketToPetRet;
						summary.rmiName = RmiName_InsertJemOnSocketToPetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// This has the same shape as InsertJemOnSocketToPetRet: an int then a DbPetData. The
			// ID alone selects ExtractJemStoneToPetRet.
			case (ushort)Common.ExtractJemStoneToPetRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					Shared.DbPetData petData;
					Shared.DataMarshaler.Read(packet, out petData);

					core.PostCheckReadMessage(packet, RmiName_ExtractJemStoneToPetRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += petData + ",";
						NotifyCallFromStub(Common.ExtractJemStoneToPetRet, RmiName_ExtractJemStoneToPetRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ExtractJemStoneToPetRet;
						summary.rmiName = RmiName_ExtractJemStoneToPetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// The handler receives the code and the decoded pet.
					bool __ret = ExtractJemStoneToPetRet(remote, rmiContext, errorCode, petData);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ExtractJemStoneToPetRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ExtractJemStoneToPetRet;
						summary.rmiName = RmiName_ExtractJemStoneToPetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// This has the same shape again, an int errorCode and a DbPetData, routed by ID to
			// StrengthenPetRet.
			case (ushort)Common.StrengthenPetRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					Shared.DbPetData petData;
					Shared.DataMarshaler.Read(packet, out petData);

					core.PostCheckReadMessage(packet, RmiName_StrengthenPetRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += petData + ",";
						NotifyCallFromStub(Common.StrengthenPetRet, RmiName_StrengthenPetRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.StrengthenPetRet;
						summary.rmiName = RmiName_StrengthenPetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// StrengthenPetRet receives both values.
					bool __ret = StrengthenPetRet(remote, rmiContext, errorCode, petData);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StrengthenPetRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.StrengthenPetRet;
						summary.rmiName = RmiName_StrengthenPetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Four ints are read: errorCode, srcPetUID_1, srcPetUID_2 and createdPetTID.
			case (ushort)Common.PetCompositeRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int srcPetUID_1;
					Nettention.Proud.Marshaler.Read(packet, out srcPetUID_1);
					int srcPetUID_2;
					Nettention.Proud.Marshaler.Read(packet, out srcPetUID_2);
					int createdPetTID;
					Nettention.Proud.Marshaler.Read(packet, out createdPetTID);

					core.PostCheckReadMessage(packet, RmiName_PetCompositeRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += srcPetUID_1 + ",";
						strLog += srcPetUID_2 + ",";
						// errorCode 0, UIDs 4 and 8 and createdPetTID 20 give the log string
						// "0,4,8,20,".
						strLog += createdPetTID + ",";
						NotifyCallFromStub(Common.PetCompositeRet, RmiName_PetCompositeRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.PetCompositeRet;
						summary.rmiName = RmiName_PetCompositeRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// PetCompositeRet receives the four ints in wire order.
					bool __ret = PetCompositeRet(remote, rmiContext, errorCode, srcPetUID_1, srcPetUID_2, createdPetTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PetCompositeRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.PetCompositeRet;
						summary.rmiName = RmiName_PetCompositeRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is Int32 errorCode and srcPetUID, a Byte currentLevel in 0 to 255, then
			// an Int32 currentExp.
			case (ushort)Common.UsePetItemRet:
				{
					Int32 errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					Int32 srcPetUID;
					Nettention.Proud.Marshaler.Read(packet, out srcPetUID);
					Byte currentLevel;
					// The byte sits between two ints. currentExp therefore begins one byte after
					// currentLevel starts.
					Nettention.Proud.Marshaler.Read(packet, out currentLevel);
					Int32 currentExp;
					Nettention.Proud.Marshaler.Read(packet, out currentExp);

					core.PostCheckReadMessage(packet, RmiName_UsePetItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += srcPetUID + ",";
						strLog += currentLevel + ",";
						strLog += currentExp + ",";
						NotifyCallFromStub(Common.UsePetItemRet, RmiName_UsePetItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UsePetItemRet;
						summary.rmiName = RmiName_UsePetItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UsePetItemRet receives the level as a byte and the experience as an int.
					bool __ret = UsePetItemRet(remote, rmiContext, errorCode, srcPetUID, currentLevel, currentExp);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UsePetItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UsePetItemRet;
						summary.rmiName = RmiName_UsePetItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode and outPetItemTID, then a List of
			// Shared.CommodityItem.
			case (ushort)Common.CombinePetItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int outPetItemTID;
					Nettention.Proud.Marshaler.Read(packet, out outPetItemTID);
					System.Collections.Generic.List<Shared.CommodityItem> commodityItems;
					Shared.DataMarshaler.Read(packet, out commodityItems);

					core.PostCheckReadMessage(packet, RmiName_CombinePetItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += outPetItemTID + ",";
						strLog += commodityItems + ",";
						NotifyCallFromStub(Common.CombinePetItemRet, RmiName_CombinePetItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CombinePetItemRet;
						summary.rmiName = RmiName_CombinePetItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CombinePetItemRet receives the code, the ID and the list.
					bool __ret = CombinePetItemRet(remote, rmiContext, errorCode, outPetItemTID, commodityItems);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CombinePetItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CombinePetItemRet;
						summary.rmiName = RmiName_CombinePetItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is int errorCode, int outPetTID and a List of Shared.CommodityItem, the
			// same shape as CombinePetItemRet.
			case (ushort)Common.CreatePetByCollectionRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int outPetTID;
					Nettention.Proud.Marshaler.Read(packet, out outPetTID);
					System.Collections.Generic.List<Shared.CommodityItem> commodityItems;
					Shared.DataMarshaler.Read(packet, out commodityItems);

					core.PostCheckReadMessage(packet, RmiName_CreatePetByCollectionRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += outPetTID + ",";
						strLog += commodityItems + ",";
						NotifyCallFromStub(Common.CreatePetByCollectionRet, RmiName_CreatePetByCollectionRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CreatePetByCollectionRet;
						summary.rmiName = RmiName_CreatePetByCollectionRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CreatePetByCollectionRet receives the three values in wire order.
					bool __ret = CreatePetByCollectionRet(remote, rmiContext, errorCode, outPetTID, commodityItems);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreatePetByCollectionRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CreatePetByCollectionRet;
						summary.rmiName = RmiName_CreatePetByCollectionRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode and outPetTID, with no list.
			case (ushort)Common.CreatePetByRubyRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int outPetTID;
					Nettention.Proud.Marshaler.Read(packet, out outPetTID);

					core.PostCheckReadMessage(packet, RmiName_CreatePetByRubyRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += outPetTID + ",";
						NotifyCallFromStub(Common.CreatePetByRubyRet, RmiName_CreatePetByRubyRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CreatePetByRubyRet;
						summary.rmiName = RmiName_CreatePetByRubyRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CreatePetByRubyRet receives both ints.
					bool __ret = CreatePetByRubyRet(remote, rmiContext, errorCode, outPetTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreatePetByRubyRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CreatePetByRubyRet;
						summary.rmiName = RmiName_CreatePetByRubyRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List<int> petCollectionTIDList.
			case (ushort)Common.PetCollectionNotify:
				{
					System.Collections.Generic.List<int> petCollectionTIDList;
					Shared.DataMarshaler.Read(packet, out petCollectionTIDList);

					core.PostCheckReadMessage(packet, RmiName_PetCollectionNotify);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += petCollectionTIDList + ",";
						NotifyCallFromStub(Common.PetCollectionNotify, RmiName_PetCollectionNotify, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.PetCollectionNotify;
						summary.rmiName = RmiName_PetCollectionNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// PetCollectionNotify receives the list.
					bool __ret = PetCollectionNotify(remote, rmiContext, petCollectionTIDList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PetCollectionNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.PetCollectionNotify;
						summary.rmiName = RmiName_PetCollectionNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// This has the same wire shape and even the same local name as PetCollectionNotify:
			// one List<int>. The ID routes it to AddPetNotify.
			case (ushort)Common.AddPetNotify:
				{
					System.Collections.Generic.List<int> petCollectionTIDList;
					Shared.DataMarshaler.Read(packet, out petCollectionTIDList);

					core.PostCheckReadMessage(packet, RmiName_AddPetNotify);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += petCollectionTIDList + ",";
						NotifyCallFromStub(Common.AddPetNotify, RmiName_AddPetNotify, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.AddPetNotify;
						summary.rmiName = RmiName_AddPetNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// AddPetNotify receives the list under the local name petCollectionTIDList.
					bool __ret = AddPetNotify(remote, rmiContext, petCollectionTIDList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AddPetNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.AddPetNotify;
						summary.rmiName = RmiName_AddPetNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, then a List<int> with the local name petUIDLIst,
			// used as it stands.
			case (ushort)Common.SetPetPvPDeckRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<int> petUIDLIst;
					Shared.DataMarshaler.Read(packet, out petUIDLIst);

					core.PostCheckReadMessage(packet, RmiName_SetPetPvPDeckRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += petUIDLIst + ",";
						NotifyCallFromStub(Common.SetPetPvPDeckRet, RmiName_SetPetPvPDeckRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SetPetPvPDeckRet;
						summary.rmiName = RmiName_SetPetPvPDeckRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// SetPetPvPDeckRet receives the code and the list.
					bool __ret = SetPetPvPDeckRet(remote, rmiContext, errorCode, petUIDLIst);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SetPetPvPDeckRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SetPetPvPDeckRet;
						summary.rmiName = RmiName_SetPetPvPDeckRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two shorts, StraightWin and gainPoint, then an int totalPoint. Shorts
			// limit the first two to -32768 through 32767.
			case (ushort)Common.NotifyPetPvPBattleRet:
				{
					short StraightWin;
					// Each short read consumes 16 bits. Reading these as int would shift
					// totalPoint.
					Nettention.Proud.Marshaler.Read(packet, out StraightWin);
					short gainPoint;
					Nettention.Proud.Marshaler.Read(packet, out gainPoint);
					int totalPoint;
					Nettention.Proud.Marshaler.Read(packet, out totalPoint);

					core.PostCheckReadMessage(packet, RmiName_NotifyPetPvPBattleRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += StraightWin + ",";
						strLog += gainPoint + ",";
						strLog += totalPoint + ",";
						NotifyCallFromStub(Common.NotifyPetPvPBattleRet, RmiName_NotifyPetPvPBattleRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyPetPvPBattleRet;
						summary.rmiName = RmiName_NotifyPetPvPBattleRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyPetPvPBattleRet receives the shorts and the int in wire order.
					bool __ret = NotifyPetPvPBattleRet(remote, rmiContext, StraightWin, gainPoint, totalPoint);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyPetPvPBattleRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyPetPvPBattleRet;
						summary.rmiName = RmiName_NotifyPetPvPBattleRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.PetPvPRanking.
			case (ushort)Common.GetFriendPetRankingRet:
				{
					System.Collections.Generic.List<Shared.PetPvPRanking> friendPetRanking;
					Shared.DataMarshaler.Read(packet, out friendPetRanking);

					core.PostCheckReadMessage(packet, RmiName_GetFriendPetRankingRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += friendPetRanking + ",";
						NotifyCallFromStub(Common.GetFriendPetRankingRet, RmiName_GetFriendPetRankingRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetFriendPetRankingRet;
						summary.rmiName = RmiName_GetFriendPetRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetFriendPetRankingRet receives the list.
					bool __ret = GetFriendPetRankingRet(remote, rmiContext, friendPetRanking);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetFriendPetRankingRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetFriendPetRankingRet;
						summary.rmiName = RmiName_GetFriendPetRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.PetPvPRanking, the same element type as the
			// friend ranking.
			case (ushort)Common.GetPetPvPFiftyRankingRet:
				{
					System.Collections.Generic.List<Shared.PetPvPRanking> PetfiftyRanking;
					Shared.DataMarshaler.Read(packet, out PetfiftyRanking);

					core.PostCheckReadMessage(packet, RmiName_GetPetPvPFiftyRankingRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += PetfiftyRanking + ",";
						NotifyCallFromStub(Common.GetPetPvPFiftyRankingRet, RmiName_GetPetPvPFiftyRankingRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetPetPvPFiftyRankingRet;
						summary.rmiName = RmiName_GetPetPvPFiftyRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetPetPvPFiftyRankingRet receives the list. No size limit is enforced here.
					bool __ret = GetPetPvPFiftyRankingRet(remote, rmiContext, PetfiftyRanking);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetPetPvPFiftyRankingRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetPetPvPFiftyRankingRet;
						summary.rmiName = RmiName_GetPetPvPFiftyRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Five fields are read: int errorCode, a PetPvPRanking, a DbPetData list, a second
			// PetPvPRanking and a second DbPetData list. The two ranking-and-list pairs are read
			// in that alternating order.
			case (ushort)Common.StartPetPvPMatchingRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					Shared.PetPvPRanking myRanking;
					Shared.DataMarshaler.Read(packet, out myRanking);
					System.Collections.Generic.List<Shared.DbPetData> myPetEntryList;
					Shared.DataMarshaler.Read(packet, out myPetEntryList);
					Shared.PetPvPRanking tarRanking;
					Shared.DataMarshaler.Read(packet, out tarRanking);
					System.Collections.Generic.List<Shared.DbPetData> tarPetEntryList;
					// The second list is read last. Any change in how many fields come earlier
					// would move its starting point.
					Shared.DataMarshaler.Read(packet, out tarPetEntryList);

					core.PostCheckReadMessage(packet, RmiName_StartPetPvPMatchingRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += myRanking + ",";
						strLog += myPetEntryList + ",";
						strLog += tarRanking + ",";
						// Both lists log as type names. The rankings log through their own
						// ToString.
						strLog += tarPetEntryList + ",";
						NotifyCallFromStub(Common.StartPetPvPMatchingRet, RmiName_StartPetPvPMatchingRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.StartPetPvPMatchingRet;
						summary.rmiName = RmiName_StartPetPvPMatchingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// StartPetPvPMatchingRet receives all five values in wire order.
					bool __ret = StartPetPvPMatchingRet(remote, rmiContext, errorCode, myRanking, myPetEntryList, tarRanking, tarPetEntryList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StartPetPvPMatchingRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.StartPetPvPMatchingRet;
						summary.rmiName = RmiName_StartPetPvPMatchingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// There are no fields after the ID, so nothing is decoded before the post-read check.
			case (ushort)Common.NotifyFinishGameRet:
				{

					core.PostCheckReadMessage(packet, RmiName_NotifyFinishGameRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.NotifyFinishGameRet, RmiName_NotifyFinishGameRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyFinishGameRet;
						summary.rmiName = RmiName_NotifyFinishGameRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyFinishGameRet receives only the sender and the context.
					bool __ret = NotifyFinishGameRet(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyFinishGameRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyFinishGameRet;
						summary.rmiName = RmiName_NotifyFinishGameRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Four ints are read: straightWin, gainPoint, totalPoint and petPvPResult. Unlike
			// NotifyPetPvPBattleRet, straightWin and gainPoint are ints here, not shorts.
			case (ushort)Common.NotifyGameResultRet:
				{
					int straightWin;
					Nettention.Proud.Marshaler.Read(packet, out straightWin);
					int gainPoint;
					Nettention.Proud.Marshaler.Read(packet, out gainPoint);
					int totalPoint;
					Nettention.Proud.Marshaler.Read(packet, out totalPoint);
					int petPvPResult;
					Nettention.Proud.Marshaler.Read(packet, out petPvPResult);

					core.PostCheckReadMessage(packet, RmiName_NotifyGameResultRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += straightWin + ",";
						strLog += gainPoint + ",";
						strLog += totalPoint + ",";
						// For 3, 10, 1500 and 1 the log string is "3,10,1500,1,".
						strLog += petPvPResult + ",";
						NotifyCallFromStub(Common.NotifyGameResultRet, RmiName_NotifyGameResultRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyGameResultRet;
						summary.rmiName = RmiName_NotifyGameResultRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyGameResultRet receives the four ints.
					bool __ret = NotifyGameResultRet(remote, rmiContext, straightWin, gainPoint, totalPoint, petPvPResult);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyGameResultRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyGameResultRet;
						summary.rmiName = RmiName_NotifyGameResultRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single short totalSkillPoint is the payload, range -32768 through 32767.
			case (ushort)Common.ResetSkillRet:
				{
					short totalSkillPoint;
					Nettention.Proud.Marshaler.Read(packet, out totalSkillPoint);

					core.PostCheckReadMessage(packet, RmiName_ResetSkillRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += totalSkillPoint + ",";
						NotifyCallFromStub(Common.ResetSkillRet, RmiName_ResetSkillRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ResetSkillRet;
						summary.rmiName = RmiName_ResetSkillRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ResetSkillRet receives the short.
					bool __ret = ResetSkillRet(remote, rmiContext, totalSkillPoint);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ResetSkillRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ResetSkillRet;
						summary.rmiName = RmiName_ResetSkillRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, then a List of Shared.LearnSkillInfo.
			case (ushort)Common.LearnSkillRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.LearnSkillInfo> skillInfoList;
					Shared.DataMarshaler.Read(packet, out skillInfoList);

					core.PostCheckReadMessage(packet, RmiName_LearnSkillRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += skillInfoList + ",";
						NotifyCallFromStub(Common.LearnSkillRet, RmiName_LearnSkillRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.LearnSkillRet;
						summary.rmiName = RmiName_LearnSkillRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// LearnSkillRet receives the code and the list.
					bool __ret = LearnSkillRet(remote, rmiContext, errorCode, skillInfoList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LearnSkillRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.LearnSkillRet;
						summary.rmiName = RmiName_LearnSkillRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single Int16 skillPoint is the payload. Int16 is the same type as short.
			case (ushort)Common.UpdateSkillPointRet:
				{
					Int16 skillPoint;
					Nettention.Proud.Marshaler.Read(packet, out skillPoint);

					core.PostCheckReadMessage(packet, RmiName_UpdateSkillPointRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += skillPoint + ",";
						NotifyCallFromStub(Common.UpdateSkillPointRet, RmiName_UpdateSkillPointRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateSkillPointRet;
						summary.rmiName = RmiName_UpdateSkillPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdateSkillPointRet receives the short.
					bool __ret = UpdateSkillPointRet(remote, rmiContext, skillPoint);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateSkillPointRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateSkillPointRet;
						summary.rmiName = RmiName_UpdateSkillPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode and a List of Shared.LearnSkillInfo, the same shape
			// as LearnSkillRet.
			case (ushort)Common.EquipSkillRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.LearnSkillInfo> skillInfoList;
					Shared.DataMarshaler.Read(packet, out skillInfoList);

					core.PostCheckReadMessage(packet, RmiName_EquipSkillRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += skillInfoList + ",";
						NotifyCallFromStub(Common.EquipSkillRet, RmiName_EquipSkillRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.EquipSkillRet;
						summary.rmiName = RmiName_EquipSkillRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// EquipSkillRet receives the code and the list.
					bool __ret = EquipSkillRet(remote, rmiContext, errorCode, skillInfoList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EquipSkillRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.EquipSkillRet;
						summary.rmiName = RmiName_EquipSkillRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single Int16 totalSkillPoint is the payload, the same shape as UpdateSkillPointRet
			// under a different ID.
			case (ushort)Common.UpdateSkillPointNotify:
				{
					Int16 totalSkillPoint;
					Nettention.Proud.Marshaler.Read(packet, out totalSkillPoint);

					core.PostCheckReadMessage(packet, RmiName_UpdateSkillPointNotify);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += totalSkillPoint + ",";
						NotifyCallFromStub(Common.UpdateSkillPointNotify, RmiName_UpdateSkillPointNotify, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateSkillPointNotify;
						summary.rmiName = RmiName_UpdateSkillPointNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdateSkillPointNotify receives the short.
					bool __ret = UpdateSkillPointNotify(remote, rmiContext, totalSkillPoint);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateSkillPointNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateSkillPointNotify;
						summary.rmiName = RmiName_UpdateSkillPointNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then missionTID.
			case (ushort)Common.ProgressMissionRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int missionTID;
					Nettention.Proud.Marshaler.Read(packet, out missionTID);

					core.PostCheckReadMessage(packet, RmiName_ProgressMissionRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += missionTID + ",";
						NotifyCallFromStub(Common.ProgressMissionRet, RmiName_ProgressMissionRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ProgressMissionRet;
						summary.rmiName = RmiName_ProgressMissionRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ProgressMissionRet receives both ints.
					bool __ret = ProgressMissionRet(remote, rmiContext, errorCode, missionTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ProgressMissionRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ProgressMissionRet;
						summary.rmiName = RmiName_ProgressMissionRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three ints are read: errorCode, questTID and aimTID.
			case (ushort)Common.ProgressQuestRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int questTID;
					Nettention.Proud.Marshaler.Read(packet, out questTID);
					int aimTID;
					Nettention.Proud.Marshaler.Read(packet, out aimTID);

					core.PostCheckReadMessage(packet, RmiName_ProgressQuestRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += questTID + ",";
						strLog += aimTID + ",";
						NotifyCallFromStub(Common.ProgressQuestRet, RmiName_ProgressQuestRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ProgressQuestRet;
						summary.rmiName = RmiName_ProgressQuestRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ProgressQuestRet receives the three ints in wire order.
					bool __ret = ProgressQuestRet(remote, rmiContext, errorCode, questTID, aimTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ProgressQuestRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ProgressQuestRet;
						summary.rmiName = RmiName_ProgressQuestRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then questTID, with no aimTID, unlike
			// ProgressQuestRet.
			case (ushort)Common.ProgressQuest_MultiAndRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int questTID;
					Nettention.Proud.Marshaler.Read(packet, out questTID);

					core.PostCheckReadMessage(packet, RmiName_ProgressQuest_MultiAndRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += questTID + ",";
						NotifyCallFromStub(Common.ProgressQuest_MultiAndRet, RmiName_ProgressQuest_MultiAndRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ProgressQuest_MultiAndRet;
						summary.rmiName = RmiName_ProgressQuest_MultiAndRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ProgressQuest_MultiAndRet receives both ints.
					bool __ret = ProgressQuest_MultiAndRet(remote, rmiContext, errorCode, questTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ProgressQuest_MultiAndRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ProgressQuest_MultiAndRet;
						summary.rmiName = RmiName_ProgressQuest_MultiAndRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode and missionTID, then a byte clearCount, which is
			// limited to 0 through 255.
			case (ushort)Common.FinishMissionRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int missionTID;
					Nettention.Proud.Marshaler.Read(packet, out missionTID);
					byte clearCount;
					Nettention.Proud.Marshaler.Read(packet, out clearCount);

					core.PostCheckReadMessage(packet, RmiName_FinishMissionRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += missionTID + ",";
						strLog += clearCount + ",";
						NotifyCallFromStub(Common.FinishMissionRet, RmiName_FinishMissionRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.FinishMissionRet;
						summary.rmiName = RmiName_FinishMissionRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// FinishMissionRet receives the count as a byte.
					bool __ret = FinishMissionRet(remote, rmiContext, errorCode, missionTID, clearCount);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_FinishMissionRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.FinishMissionRet;
						summary.rmiName = RmiName_FinishMissionRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then questTID.
			case (ushort)Common.FinishQuestRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int questTID;
					Nettention.Proud.Marshaler.Read(packet, out questTID);

					core.PostCheckReadMessage(packet, RmiName_FinishQuestRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += questTID + ",";
						NotifyCallFromStub(Common.FinishQuestRet, RmiName_FinishQuestRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.FinishQuestRet;
						summary.rmiName = RmiName_FinishQuestRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// FinishQuestRet receives both ints.
					bool __ret = FinishQuestRet(remote, rmiContext, errorCode, questTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_FinishQuestRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.FinishQuestRet;
						summary.rmiName = RmiName_FinishQuestRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a Dictionary from int to Shared.BookMissionCleared. DataMarshaler
			// reads the whole dictionary in one call.
			case (ushort)Common.MissionClearedSend:
				{
					System.Collections.Generic.Dictionary<int,Shared.BookMissionCleared> bookMissionClearedDic;
					Shared.DataMarshaler.Read(packet, out bookMissionClearedDic);

					core.PostCheckReadMessage(packet, RmiName_MissionClearedSend);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// Dictionary's ToString returns its type name, so no keys or values reach
						// the log.
						strLog += bookMissionClearedDic + ",";
						NotifyCallFromStub(Common.MissionClearedSend, RmiName_MissionClearedSend, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.MissionClearedSend;
						summary.rmiName = RmiName_MissionClearedSend;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// MissionClearedSend receives the dictionary.
					bool __ret = MissionClearedSend(remote, rmiContext, bookMissionClearedDic);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_MissionClearedSend);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.MissionClearedSend;
						summary.rmiName = RmiName_MissionClearedSend;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.QuestProgressData. The name QusetClearedSend is
			// used as it stands.
			case (ushort)Common.QusetClearedSend:
				{
					System.Collections.Generic.List<Shared.QuestProgressData> questProgressList;
					Shared.DataMarshaler.Read(packet, out questProgressList);

					core.PostCheckReadMessage(packet, RmiName_QusetClearedSend);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += questProgressList + ",";
						NotifyCallFromStub(Common.QusetClearedSend, RmiName_QusetClearedSend, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.QusetClearedSend;
						summary.rmiName = RmiName_QusetClearedSend;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// QusetClearedSend receives the list.
					bool __ret = QusetClearedSend(remote, rmiContext, questProgressList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_QusetClearedSend);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.QusetClearedSend;
						summary.rmiName = RmiName_QusetClearedSend;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then bookDetailTID.
			case (ushort)Common.CompleteAllMissionRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int bookDetailTID;
					Nettention.Proud.Marshaler.Read(packet, out bookDetailTID);

					core.PostCheckReadMessage(packet, RmiName_CompleteAllMissionRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += bookDetailTID + ",";
						NotifyCallFromStub(Common.CompleteAllMissionRet, RmiName_CompleteAllMissionRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CompleteAllMissionRet;
						summary.rmiName = RmiName_CompleteAllMissionRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CompleteAllMissionRet receives both ints.
					bool __ret = CompleteAllMissionRet(remote, rmiContext, errorCode, bookDetailTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CompleteAllMissionRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CompleteAllMissionRet;
						summary.rmiName = RmiName_CompleteAllMissionRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is int errorCode, int totalActivityPoint, a long lastUpdateTicks and a
			// double timePassSecond.
			case (ushort)Common.ConsumeActivityPointRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int totalActivityPoint;
					Nettention.Proud.Marshaler.Read(packet, out totalActivityPoint);
					long lastUpdateTicks;
					Nettention.Proud.Marshaler.Read(packet, out lastUpdateTicks);
					double timePassSecond;
					// The double is read last, at its full 64-bit width.
					Nettention.Proud.Marshaler.Read(packet, out timePassSecond);

					core.PostCheckReadMessage(packet, RmiName_ConsumeActivityPointRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += totalActivityPoint + ",";
						strLog += lastUpdateTicks + ",";
						// A double is formatted with the current culture. In a culture that uses a
						// decimal comma, 1.5 prints as "1,5", which cannot be told apart from the
						// comma separators around it.
						strLog += timePassSecond + ",";
						NotifyCallFromStub(Common.ConsumeActivityPointRet, RmiName_ConsumeActivityPointRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ConsumeActivityPointRet;
						summary.rmiName = RmiName_ConsumeActivityPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ConsumeActivityPointRet receives all four values in wire order.
					bool __ret = ConsumeActivityPointRet(remote, rmiContext, errorCode, totalActivityPoint, lastUpdateTicks, timePassSecond);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ConsumeActivityPointRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ConsumeActivityPointRet;
						summary.rmiName = RmiName_ConsumeActivityPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is a byte level in 0 to 255, then an int curExp. Here the byte comes
			// first.
			case (ushort)Common.UpdatePcLevelRet:
				{
					byte level;
					Nettention.Proud.Marshaler.Read(packet, out level);
					int curExp;
					Nettention.Proud.Marshaler.Read(packet, out curExp);

					core.PostCheckReadMessage(packet, RmiName_UpdatePcLevelRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += level + ",";
						strLog += curExp + ",";
						NotifyCallFromStub(Common.UpdatePcLevelRet, RmiName_UpdatePcLevelRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdatePcLevelRet;
						summary.rmiName = RmiName_UpdatePcLevelRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdatePcLevelRet receives the level and the experience.
					bool __ret = UpdatePcLevelRet(remote, rmiContext, level, curExp);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdatePcLevelRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdatePcLevelRet;
						summary.rmiName = RmiName_UpdatePcLevelRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int petUID, a byte level and an int curExp.
			case (ushort)Common.UpdatePetLevelRet:
				{
					int petUID;
					Nettention.Proud.Marshaler.Read(packet, out petUID);
					byte level;
					Nettention.Proud.Marshaler.Read(packet, out level);
					int curExp;
					Nettention.Proud.Marshaler.Read(packet, out curExp);

					core.PostCheckReadMessage(packet, RmiName_UpdatePetLevelRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += petUID + ",";
						strLog += level + ",";
						strLog += curExp + ",";
						NotifyCallFromStub(Common.UpdatePetLevelRet, RmiName_UpdatePetLevelRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdatePetLevelRet;
						summary.rmiName = RmiName_UpdatePetLevelRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdatePetLevelRet receives the three values in wire order.
					bool __ret = UpdatePetLevelRet(remote, rmiContext, petUID, level, curExp);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdatePetLevelRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdatePetLevelRet;
						summary.rmiName = RmiName_UpdatePetLevelRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int bookDetailTID is the payload.
			case (ushort)Common.UpdateMagicbook:
				{
					int bookDetailTID;
					Nettention.Proud.Marshaler.Read(packet, out bookDetailTID);

					core.PostCheckReadMessage(packet, RmiName_UpdateMagicbook);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += bookDetailTID + ",";
						NotifyCallFromStub(Common.UpdateMagicbook, RmiName_UpdateMagicbook, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateMagicbook;
						summary.rmiName = RmiName_UpdateMagicbook;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdateMagicbook receives the ID.
					bool __ret = UpdateMagicbook(remote, rmiContext, bookDetailTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateMagicbook);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateMagicbook;
						summary.rmiName = RmiName_UpdateMagicbook;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int bookDetailTID is the payload, the same shape as UpdateMagicbook.
			case (ushort)Common.UpdateRaidbook:
				{
					int bookDetailTID;
					Nettention.Proud.Marshaler.Read(packet, out bookDetailTID);

					core.PostCheckReadMessage(packet, RmiName_UpdateRaidbook);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += bookDetailTID + ",";
						NotifyCallFromStub(Common.UpdateRaidbook, RmiName_UpdateRaidbook, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateRaidbook;
						summary.rmiName = RmiName_UpdateRaidbook;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdateRaidbook receives the ID.
					bool __ret = UpdateRaidbook(remote, rmiContext, bookDetailTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateRaidbook);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateRaidbook;
						summary.rmiName = RmiName_UpdateRaidbook;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, then a List of Shared.DbPetData named createPet.
			case (ushort)Common.CreatePetRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.DbPetData> createPet;
					Shared.DataMarshaler.Read(packet, out createPet);

					core.PostCheckReadMessage(packet, RmiName_CreatePetRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += createPet + ",";
						NotifyCallFromStub(Common.CreatePetRet, RmiName_CreatePetRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CreatePetRet;
						summary.rmiName = RmiName_CreatePetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CreatePetRet receives the code and the list.
					bool __ret = CreatePetRet(remote, rmiContext, errorCode, createPet);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreatePetRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CreatePetRet;
						summary.rmiName = RmiName_CreatePetRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single Shared.DbPetData is read. Despite the local name createPet, it is one
			// object here, not the list used by CreatePetRet.
			case (ushort)Common.UpdatePetInfo:
				{
					Shared.DbPetData createPet;
					Shared.DataMarshaler.Read(packet, out createPet);

					core.PostCheckReadMessage(packet, RmiName_UpdatePetInfo);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += createPet + ",";
						NotifyCallFromStub(Common.UpdatePetInfo, RmiName_UpdatePetInfo, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdatePetInfo;
						summary.rmiName = RmiName_UpdatePetInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdatePetInfo receives the decoded object.
					bool __ret = UpdatePetInfo(remote, rmiContext, createPet);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdatePetInfo);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdatePetInfo;
						summary.rmiName = RmiName_UpdatePetInfo;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is int errorCode, int pvpType, a string ip and a ushort port in 0 to
			// 65535.
			case (ushort)Common.StartPvPRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int pvpType;
					Nettention.Proud.Marshaler.Read(packet, out pvpType);
					string ip;
					Nettention.Proud.Marshaler.Read(packet, out ip);
					ushort port;
					Nettention.Proud.Marshaler.Read(packet, out port);

					core.PostCheckReadMessage(packet, RmiName_StartPvPRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += pvpType + ",";
						strLog += ip + ",";
						strLog += port + ",";
						NotifyCallFromStub(Common.StartPvPRet, RmiName_StartPvPRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.StartPvPRet;
						summary.rmiName = RmiName_StartPvPRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// StartPvPRet receives all four values in wire order.
					bool __ret = StartPvPRet(remote, rmiContext, errorCode, pvpType, ip, port);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StartPvPRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.StartPvPRet;
						summary.rmiName = RmiName_StartPvPRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.CharacterData named top50Ranking. Nothing here
			// checks how many entries it holds.
			case (ushort)Common.GetPvPRankingRet:
				{
					System.Collections.Generic.List<Shared.CharacterData> top50Ranking;
					Shared.DataMarshaler.Read(packet, out top50Ranking);

					core.PostCheckReadMessage(packet, RmiName_GetPvPRankingRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += top50Ranking + ",";
						NotifyCallFromStub(Common.GetPvPRankingRet, RmiName_GetPvPRankingRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetPvPRankingRet;
						summary.rmiName = RmiName_GetPvPRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetPvPRankingRet receives the list.
					bool __ret = GetPvPRankingRet(remote, rmiContext, top50Ranking);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetPvPRankingRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetPvPRankingRet;
						summary.rmiName = RmiName_GetPvPRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single Shared.CharacterData is read.
			case (ushort)Common.GetMyPvPRankingRet:
				{
					Shared.CharacterData myRanking;
					Shared.DataMarshaler.Read(packet, out myRanking);

					core.PostCheckReadMessage(packet, RmiName_GetMyPvPRankingRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += myRanking + ",";
						NotifyCallFromStub(Common.GetMyPvPRankingRet, RmiName_GetMyPvPRankingRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetMyPvPRankingRet;
						summary.rmiName = RmiName_GetMyPvPRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetMyPvPRankingRet receives the object.
					bool __ret = GetMyPvPRankingRet(remote, rmiContext, myRanking);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetMyPvPRankingRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetMyPvPRankingRet;
						summary.rmiName = RmiName_GetMyPvPRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, a bool isInvate (name as it stands), an int
			// inviteAccountUID and an int reason.
			case (ushort)Common.PvPInviteFriendOrGuildRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					bool isInvate;
					Nettention.Proud.Marshaler.Read(packet, out isInvate);
					int inviteAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out inviteAccountUID);
					int reason;
					Nettention.Proud.Marshaler.Read(packet, out reason);

					core.PostCheckReadMessage(packet, RmiName_PvPInviteFriendOrGuildRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						// The bool logs as "True," or "False,".
						strLog += isInvate + ",";
						strLog += inviteAccountUID + ",";
						strLog += reason + ",";
						NotifyCallFromStub(Common.PvPInviteFriendOrGuildRet, RmiName_PvPInviteFriendOrGuildRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.PvPInviteFriendOrGuildRet;
						summary.rmiName = RmiName_PvPInviteFriendOrGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// PvPInviteFriendOrGuildRet receives the four values in wire order.
					bool __ret = PvPInviteFriendOrGuildRet(remote, rmiContext, errorCode, isInvate, inviteAccountUID, reason);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_PvPInviteFriendOrGuildRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.PvPInviteFriendOrGuildRet;
						summary.rmiName = RmiName_PvPInviteFriendOrGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two shorts, medalPoint and bonusMedalPoint, in -32768 through 32767,
			// then a long lastlyUpdateTick.
			case (ushort)Common.UpdateMedalPointRet:
				{
					short medalPoint;
					Nettention.Proud.Marshaler.Read(packet, out medalPoint);
					short bonusMedalPoint;
					Nettention.Proud.Marshaler.Read(packet, out bonusMedalPoint);
					long lastlyUpdateTick;
					Nettention.Proud.Marshaler.Read(packet, out lastlyUpdateTick);

					core.PostCheckReadMessage(packet, RmiName_UpdateMedalPointRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += medalPoint + ",";
						strLog += bonusMedalPoint + ",";
						strLog += lastlyUpdateTick + ",";
						NotifyCallFromStub(Common.UpdateMedalPointRet, RmiName_UpdateMedalPointRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdateMedalPointRet;
						summary.rmiName = RmiName_UpdateMedalPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdateMedalPointRet receives both shorts and the long.
					bool __ret = UpdateMedalPointRet(remote, rmiContext, medalPoint, bonusMedalPoint, lastlyUpdateTick);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdateMedalPointRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdateMedalPointRet;
						summary.rmiName = RmiName_UpdateMedalPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Six fields are read: four ints, errorCode, pvpRewardItemTID, pvpRanking and
			// pvpParticipateItemTID, then a short pvpParticipateCnt and a long calPvPTicks.
			case (ushort)Common.GetPvPRewardRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int pvpRewardItemTID;
					Nettention.Proud.Marshaler.Read(packet, out pvpRewardItemTID);
					int pvpRanking;
					Nettention.Proud.Marshaler.Read(packet, out pvpRanking);
					int pvpParticipateItemTID;
					Nettention.Proud.Marshaler.Read(packet, out pvpParticipateItemTID);
					short pvpParticipateCnt;
					// This short sits between an int and a long, so its 16-bit width decides where
					// calPvPTicks starts.
					Nettention.Proud.Marshaler.Read(packet, out pvpParticipateCnt);
					long calPvPTicks;
					Nettention.Proud.Marshaler.Read(packet, out calPvPTicks);

					core.PostCheckReadMessage(packet, RmiName_GetPvPRewardRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += pvpRewardItemTID + ",";
						strLog += pvpRanking + ",";
						strLog += pvpParticipateItemTID + ",";
						strLog += pvpParticipateCnt + ",";
						strLog += calPvPTicks + ",";
						NotifyCallFromStub(Common.GetPvPRewardRet, RmiName_GetPvPRewardRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetPvPRewardRet;
						summary.rmiName = RmiName_GetPvPRewardRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetPvPRewardRet receives all six values in wire order.
					bool __ret = GetPvPRewardRet(remote, rmiContext, errorCode, pvpRewardItemTID, pvpRanking, pvpParticipateItemTID, pvpParticipateCnt, calPvPTicks);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetPvPRewardRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetPvPRewardRet;
						summary.rmiName = RmiName_GetPvPRewardRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single long clearPvPRankingTicks is the payload.
			case (ushort)Common.NotifyClearPvPRankingTicksRet:
				{
					long clearPvPRankingTicks;
					Nettention.Proud.Marshaler.Read(packet, out clearPvPRankingTicks);

					core.PostCheckReadMessage(packet, RmiName_NotifyClearPvPRankingTicksRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += clearPvPRankingTicks + ",";
						NotifyCallFromStub(Common.NotifyClearPvPRankingTicksRet, RmiName_NotifyClearPvPRankingTicksRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyClearPvPRankingTicksRet;
						summary.rmiName = RmiName_NotifyClearPvPRankingTicksRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyClearPvPRankingTicksRet receives the long.
					bool __ret = NotifyClearPvPRankingTicksRet(remote, rmiContext, clearPvPRankingTicks);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyClearPvPRankingTicksRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyClearPvPRankingTicksRet;
						summary.rmiName = RmiName_NotifyClearPvPRankingTicksRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.RestartPvPRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_RestartPvPRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.RestartPvPRet, RmiName_RestartPvPRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RestartPvPRet;
						summary.rmiName = RmiName_RestartPvPRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// RestartPvPRet receives the code.
					bool __ret = RestartPvPRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RestartPvPRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RestartPvPRet;
						summary.rmiName = RmiName_RestartPvPRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is a HostID roomGroupId read by the Proud Marshaler, an int
			// invitorAccountUID, then three strings: invitorNick, invitorRedisChannel and
			// playPvPChannel.
			case (ushort)Common.RequestPvPInviteAsk:
				{
					Nettention.Proud.HostID roomGroupId;
					// roomGroupId is a value taken from the message body. It is separate from
					// remote, which the library reports as the sender.
					Nettention.Proud.Marshaler.Read(packet, out roomGroupId);
					int invitorAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out invitorAccountUID);
					string invitorNick;
					Nettention.Proud.Marshaler.Read(packet, out invitorNick);
					string invitorRedisChannel;
					Nettention.Proud.Marshaler.Read(packet, out invitorRedisChannel);
					string playPvPChannel;
					Nettention.Proud.Marshaler.Read(packet, out playPvPChannel);

					core.PostCheckReadMessage(packet, RmiName_RequestPvPInviteAsk);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						// The HostID is concatenated through its own ToString.
						strLog += roomGroupId + ",";
						strLog += invitorAccountUID + ",";
						strLog += invitorNick + ",";
						strLog += invitorRedisChannel + ",";
						strLog += playPvPChannel + ",";
						NotifyCallFromStub(Common.RequestPvPInviteAsk, RmiName_RequestPvPInviteAsk, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestPvPInviteAsk;
						summary.rmiName = RmiName_RequestPvPInviteAsk;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// RequestPvPInviteAsk receives all five fields in wire order.
					bool __ret = RequestPvPInviteAsk(remote, rmiContext, roomGroupId, invitorAccountUID, invitorNick, invitorRedisChannel, playPvPChannel);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RequestPvPInviteAsk);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestPvPInviteAsk;
						summary.rmiName = RmiName_RequestPvPInviteAsk;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then accountUID.
			case (ushort)Common.RequestFriendRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_RequestFriendRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RequestFriendRet, RmiName_RequestFriendRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RequestFriendRet;
						summary.rmiName = RmiName_RequestFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// RequestFriendRet receives both ints.
					bool __ret = RequestFriendRet(remote, rmiContext, errorCode, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RequestFriendRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RequestFriendRet;
						summary.rmiName = RmiName_RequestFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then accountUID, the same shape as
			// RequestFriendRet.
			case (ushort)Common.AcceptFriendRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_AcceptFriendRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.AcceptFriendRet, RmiName_AcceptFriendRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.AcceptFriendRet;
						summary.rmiName = RmiName_AcceptFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// AcceptFriendRet receives both ints.
					bool __ret = AcceptFriendRet(remote, rmiContext, errorCode, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AcceptFriendRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.AcceptFriendRet;
						summary.rmiName = RmiName_AcceptFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then accountUID.
			case (ushort)Common.DeleteFriendRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_DeleteFriendRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.DeleteFriendRet, RmiName_DeleteFriendRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.DeleteFriendRet;
						summary.rmiName = RmiName_DeleteFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// DeleteFriendRet receives both ints.
					bool __ret = DeleteFriendRet(remote, rmiContext, errorCode, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_DeleteFriendRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.DeleteFriendRet;
						summary.rmiName = RmiName_DeleteFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then accountUID.
			case (ushort)Common.SendFriendShipPointRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_SendFriendShipPointRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.SendFriendShipPointRet, RmiName_SendFriendShipPointRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SendFriendShipPointRet;
						summary.rmiName = RmiName_SendFriendShipPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// SendFriendShipPointRet receives both ints.
					bool __ret = SendFriendShipPointRet(remote, rmiContext, errorCode, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SendFriendShipPointRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SendFriendShipPointRet;
						summary.rmiName = RmiName_SendFriendShipPointRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Six fields are read: an int errorCode, three List<Shared.FriendData> (friends,
			// requests, recommendations), a List<Shared.CharacterData> and a List<int>. The name
			// FrinedListRet is used as it stands.
			case (ushort)Common.FrinedListRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.FriendData> friendList;
					Shared.DataMarshaler.Read(packet, out friendList);
					System.Collections.Generic.List<Shared.FriendData> requestList;
					Shared.DataMarshaler.Read(packet, out requestList);
					System.Collections.Generic.List<Shared.FriendData> recommendList;
					Shared.DataMarshaler.Read(packet, out recommendList);
					System.Collections.Generic.List<Shared.CharacterData> FriendRankingList;
					// The CharacterData list comes after the three FriendData lists and before the
					// int list. Its element type differs from its neighbours, so order mismatches
					// would misdecode rather than merely swap.
					Shared.DataMarshaler.Read(packet, out FriendRankingList);
					System.Collections.Generic.List<int> myRequestFriendList;
					Shared.DataMarshaler.Read(packet, out myRequestFriendList);

					core.PostCheckReadMessage(packet, RmiName_FrinedListRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += friendList + ",";
						strLog += requestList + ",";
						strLog += recommendList + ",";
						strLog += FriendRankingList + ",";
						// All five lists log as type names, so the log text has the same length
						// whether the lists are empty or full.
						strLog += myRequestFriendList + ",";
						NotifyCallFromStub(Common.FrinedListRet, RmiName_FrinedListRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.FrinedListRet;
						summary.rmiName = RmiName_FrinedListRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// FrinedListRet receives all six values in wire order.
					bool __ret = FrinedListRet(remote, rmiContext, errorCode, friendList, requestList, recommendList, FriendRankingList, myRequestFriendList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_FrinedListRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.FrinedListRet;
						summary.rmiName = RmiName_FrinedListRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode and a List of Shared.FriendData.
			case (ushort)Common.SearchFriendRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.FriendData> friendDataList;
					Shared.DataMarshaler.Read(packet, out friendDataList);

					core.PostCheckReadMessage(packet, RmiName_SearchFriendRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += friendDataList + ",";
						NotifyCallFromStub(Common.SearchFriendRet, RmiName_SearchFriendRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SearchFriendRet;
						summary.rmiName = RmiName_SearchFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// SearchFriendRet receives the code and the list.
					bool __ret = SearchFriendRet(remote, rmiContext, errorCode, friendDataList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SearchFriendRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SearchFriendRet;
						summary.rmiName = RmiName_SearchFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then accountUID.
			case (ushort)Common.RejectRequestedFriendRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_RejectRequestedFriendRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RejectRequestedFriendRet, RmiName_RejectRequestedFriendRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RejectRequestedFriendRet;
						summary.rmiName = RmiName_RejectRequestedFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// RejectRequestedFriendRet receives both ints.
					bool __ret = RejectRequestedFriendRet(remote, rmiContext, errorCode, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RejectRequestedFriendRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RejectRequestedFriendRet;
						summary.rmiName = RmiName_RejectRequestedFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int accountUID is the payload, with no error code.
			case (ushort)Common.NotifyRejectFriendRet:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_NotifyRejectFriendRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.NotifyRejectFriendRet, RmiName_NotifyRejectFriendRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyRejectFriendRet;
						summary.rmiName = RmiName_NotifyRejectFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyRejectFriendRet receives the account value.
					bool __ret = NotifyRejectFriendRet(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyRejectFriendRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyRejectFriendRet;
						summary.rmiName = RmiName_NotifyRejectFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.CheatRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_CheatRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.CheatRet, RmiName_CheatRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CheatRet;
						summary.rmiName = RmiName_CheatRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CheatRet receives the code.
					bool __ret = CheatRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CheatRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CheatRet;
						summary.rmiName = RmiName_CheatRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.TryReconnectRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_TryReconnectRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.TryReconnectRet, RmiName_TryReconnectRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.TryReconnectRet;
						summary.rmiName = RmiName_TryReconnectRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// TryReconnectRet receives the code.
					bool __ret = TryReconnectRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_TryReconnectRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.TryReconnectRet;
						summary.rmiName = RmiName_TryReconnectRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload. The name EntarInfiniteTowerRet is used as it
			// stands.
			case (ushort)Common.EntarInfiniteTowerRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_EntarInfiniteTowerRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.EntarInfiniteTowerRet, RmiName_EntarInfiniteTowerRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.EntarInfiniteTowerRet;
						summary.rmiName = RmiName_EntarInfiniteTowerRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// EntarInfiniteTowerRet receives the code.
					bool __ret = EntarInfiniteTowerRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EntarInfiniteTowerRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.EntarInfiniteTowerRet;
						summary.rmiName = RmiName_EntarInfiniteTowerRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// There are no fields after the ID. The post-read check runs directly after the ID
			// read.
			case (ushort)Common.LeaveInfiniteTowerRet:
				{

					core.PostCheckReadMessage(packet, RmiName_LeaveInfiniteTowerRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						NotifyCallFromStub(Common.LeaveInfiniteTowerRet, RmiName_LeaveInfiniteTowerRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.LeaveInfiniteTowerRet;
						summary.rmiName = RmiName_LeaveInfiniteTowerRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// LeaveInfiniteTowerRet receives only the sender and the context.
					bool __ret = LeaveInfiniteTowerRet(remote, rmiContext);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LeaveInfiniteTowerRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.LeaveInfiniteTowerRet;
						summary.rmiName = RmiName_LeaveInfiniteTowerRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three ints are read: legendaryStage, difficultStage and normalStage.
			case (ushort)Common.ClearInfiniteTowerStage:
				{
					int legendaryStage;
					Nettention.Proud.Marshaler.Read(packet, out legendaryStage);
					int difficultStage;
					Nettention.Proud.Marshaler.Read(packet, out difficultStage);
					int normalStage;
					Nettention.Proud.Marshaler.Read(packet, out normalStage);

					core.PostCheckReadMessage(packet, RmiName_ClearInfiniteTowerStage);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += legendaryStage + ",";
						strLog += difficultStage + ",";
						strLog += normalStage + ",";
						NotifyCallFromStub(Common.ClearInfiniteTowerStage, RmiName_ClearInfiniteTowerStage, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ClearInfiniteTowerStage;
						summary.rmiName = RmiName_ClearInfiniteTowerStage;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ClearInfiniteTowerStage receives the three ints in wire order.
					bool __ret = ClearInfiniteTowerStage(remote, rmiContext, legendaryStage, difficultStage, normalStage);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ClearInfiniteTowerStage);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ClearInfiniteTowerStage;
						summary.rmiName = RmiName_ClearInfiniteTowerStage;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Four ints are read: gaintExp (name as it stands), gainGold, clearStage and
			// clearMilliSecond. As an int, clearMilliSecond tops out at 2,147,483,647 ms, about
			// 24.8 days.
			case (ushort)Common.GameOverInfiniteTowerRet:
				{
					int gaintExp;
					Nettention.Proud.Marshaler.Read(packet, out gaintExp);
					int gainGold;
					Nettention.Proud.Marshaler.Read(packet, out gainGold);
					int clearStage;
					Nettention.Proud.Marshaler.Read(packet, out clearStage);
					int clearMilliSecond;
					Nettention.Proud.Marshaler.Read(packet, out clearMilliSecond);

					core.PostCheckReadMessage(packet, RmiName_GameOverInfiniteTowerRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += gaintExp + ",";
						strLog += gainGold + ",";
						strLog += clearStage + ",";
						strLog += clearMilliSecond + ",";
						NotifyCallFromStub(Common.GameOverInfiniteTowerRet, RmiName_GameOverInfiniteTowerRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GameOverInfiniteTowerRet;
						summary.rmiName = RmiName_GameOverInfiniteTowerRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GameOverInfiniteTowerRet receives the four ints.
					bool __ret = GameOverInfiniteTowerRet(remote, rmiContext, gaintExp, gainGold, clearStage, clearMilliSecond);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GameOverInfiniteTowerRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GameOverInfiniteTowerRet;
						summary.rmiName = RmiName_GameOverInfiniteTowerRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.CheckGuildNameRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_CheckGuildNameRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.CheckGuildNameRet, RmiName_CheckGuildNameRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CheckGuildNameRet;
						summary.rmiName = RmiName_CheckGuildNameRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CheckGuildNameRet receives the code.
					bool __ret = CheckGuildNameRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CheckGuildNameRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CheckGuildNameRet;
						summary.rmiName = RmiName_CheckGuildNameRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, then one Shared.GuildInfo object.
			case (ushort)Common.CreateGuildRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					Shared.GuildInfo guildInfo;
					Shared.DataMarshaler.Read(packet, out guildInfo);

					core.PostCheckReadMessage(packet, RmiName_CreateGuildRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += guildInfo + ",";
						NotifyCallFromStub(Common.CreateGuildRet, RmiName_CreateGuildRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CreateGuildRet;
						summary.rmiName = RmiName_CreateGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CreateGuildRet receives the code and the guild object.
					bool __ret = CreateGuildRet(remote, rmiContext, errorCode, guildInfo);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateGuildRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CreateGuildRet;
						summary.rmiName = RmiName_CreateGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode then a long joinedTicks.
			case (ushort)Common.JoinGuildMemberRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					long joinedTicks;
					Nettention.Proud.Marshaler.Read(packet, out joinedTicks);

					core.PostCheckReadMessage(packet, RmiName_JoinGuildMemberRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += joinedTicks + ",";
						NotifyCallFromStub(Common.JoinGuildMemberRet, RmiName_JoinGuildMemberRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.JoinGuildMemberRet;
						summary.rmiName = RmiName_JoinGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// JoinGuildMemberRet receives both values.
					bool __ret = JoinGuildMemberRet(remote, rmiContext, errorCode, joinedTicks);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_JoinGuildMemberRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.JoinGuildMemberRet;
						summary.rmiName = RmiName_JoinGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then accountUID.
			case (ushort)Common.ConsentGuildMemberRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_ConsentGuildMemberRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.ConsentGuildMemberRet, RmiName_ConsentGuildMemberRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ConsentGuildMemberRet;
						summary.rmiName = RmiName_ConsentGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ConsentGuildMemberRet receives both ints.
					bool __ret = ConsentGuildMemberRet(remote, rmiContext, errorCode, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ConsentGuildMemberRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ConsentGuildMemberRet;
						summary.rmiName = RmiName_ConsentGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.LeaveGuildRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_LeaveGuildRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.LeaveGuildRet, RmiName_LeaveGuildRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.LeaveGuildRet;
						summary.rmiName = RmiName_LeaveGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// LeaveGuildRet receives the code.
					bool __ret = LeaveGuildRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LeaveGuildRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.LeaveGuildRet;
						summary.rmiName = RmiName_LeaveGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode and one Shared.GuildInfo, the same shape as
			// CreateGuildRet.
			case (ushort)Common.GetGuildInfoRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					Shared.GuildInfo guildInfo;
					Shared.DataMarshaler.Read(packet, out guildInfo);

					core.PostCheckReadMessage(packet, RmiName_GetGuildInfoRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += guildInfo + ",";
						NotifyCallFromStub(Common.GetGuildInfoRet, RmiName_GetGuildInfoRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetGuildInfoRet;
						summary.rmiName = RmiName_GetGuildInfoRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetGuildInfoRet receives the code and the object.
					bool __ret = GetGuildInfoRet(remote, rmiContext, errorCode, guildInfo);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetGuildInfoRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetGuildInfoRet;
						summary.rmiName = RmiName_GetGuildInfoRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode and a List of Shared.GuildInfo. The local keeps the
			// name guildInfo, but here it is a list, unlike in GetGuildInfoRet.
			case (ushort)Common.GetRecommendGuildListRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.GuildInfo> guildInfo;
					Shared.DataMarshaler.Read(packet, out guildInfo);

					core.PostCheckReadMessage(packet, RmiName_GetRecommendGuildListRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += guildInfo + ",";
						NotifyCallFromStub(Common.GetRecommendGuildListRet, RmiName_GetRecommendGuildListRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetRecommendGuildListRet;
						summary.rmiName = RmiName_GetRecommendGuildListRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetRecommendGuildListRet receives the code and the list.
					bool __ret = GetRecommendGuildListRet(remote, rmiContext, errorCode, guildInfo);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetRecommendGuildListRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetRecommendGuildListRet;
						summary.rmiName = RmiName_GetRecommendGuildListRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode and a List of Shared.GuildInfo.
			case (ushort)Common.SearchGuildRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.GuildInfo> guildInfoList;
					Shared.DataMarshaler.Read(packet, out guildInfoList);

					core.PostCheckReadMessage(packet, RmiName_SearchGuildRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += guildInfoList + ",";
						NotifyCallFromStub(Common.SearchGuildRet, RmiName_SearchGuildRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SearchGuildRet;
						summary.rmiName = RmiName_SearchGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// SearchGuildRet receives the code and the list.
					bool __ret = SearchGuildRet(remote, rmiContext, errorCode, guildInfoList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SearchGuildRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SearchGuildRet;
						summary.rmiName = RmiName_SearchGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.GuildInfo named guildTop30List. Nothing here
			// limits its length.
			case (ushort)Common.GuildRankingListRet:
				{
					System.Collections.Generic.List<Shared.GuildInfo> guildTop30List;
					Shared.DataMarshaler.Read(packet, out guildTop30List);

					core.PostCheckReadMessage(packet, RmiName_GuildRankingListRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += guildTop30List + ",";
						NotifyCallFromStub(Common.GuildRankingListRet, RmiName_GuildRankingListRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GuildRankingListRet;
						summary.rmiName = RmiName_GuildRankingListRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GuildRankingListRet receives the list.
					bool __ret = GuildRankingListRet(remote, rmiContext, guildTop30List);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GuildRankingListRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GuildRankingListRet;
						summary.rmiName = RmiName_GuildRankingListRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then emblemIndex.
			case (ushort)Common.ChangeEmblemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int emblemIndex;
					Nettention.Proud.Marshaler.Read(packet, out emblemIndex);

					core.PostCheckReadMessage(packet, RmiName_ChangeEmblemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += emblemIndex + ",";
						NotifyCallFromStub(Common.ChangeEmblemRet, RmiName_ChangeEmblemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ChangeEmblemRet;
						summary.rmiName = RmiName_ChangeEmblemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ChangeEmblemRet receives both ints.
					bool __ret = ChangeEmblemRet(remote, rmiContext, errorCode, emblemIndex);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeEmblemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ChangeEmblemRet;
						summary.rmiName = RmiName_ChangeEmblemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode and a List<int> accountUIDList.
			case (ushort)Common.AllConsentGuildMemberRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<int> accountUIDList;
					Shared.DataMarshaler.Read(packet, out accountUIDList);

					core.PostCheckReadMessage(packet, RmiName_AllConsentGuildMemberRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUIDList + ",";
						NotifyCallFromStub(Common.AllConsentGuildMemberRet, RmiName_AllConsentGuildMemberRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.AllConsentGuildMemberRet;
						summary.rmiName = RmiName_AllConsentGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// AllConsentGuildMemberRet receives the code and the list.
					bool __ret = AllConsentGuildMemberRet(remote, rmiContext, errorCode, accountUIDList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AllConsentGuildMemberRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.AllConsentGuildMemberRet;
						summary.rmiName = RmiName_AllConsentGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode and a List<int>, the same shape as
			// AllConsentGuildMemberRet.
			case (ushort)Common.AllRejectJoinGuildMemberRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<int> accountUIDList;
					Shared.DataMarshaler.Read(packet, out accountUIDList);

					core.PostCheckReadMessage(packet, RmiName_AllRejectJoinGuildMemberRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUIDList + ",";
						NotifyCallFromStub(Common.AllRejectJoinGuildMemberRet, RmiName_AllRejectJoinGuildMemberRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.AllRejectJoinGuildMemberRet;
						summary.rmiName = RmiName_AllRejectJoinGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// AllRejectJoinGuildMemberRet receives both values.
					bool __ret = AllRejectJoinGuildMemberRet(remote, rmiContext, errorCode, accountUIDList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AllRejectJoinGuildMemberRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.AllRejectJoinGuildMemberRet;
						summary.rmiName = RmiName_AllRejectJoinGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then accountUID.
			case (ushort)Common.RejectJoinGuildMemberRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_RejectJoinGuildMemberRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.RejectJoinGuildMemberRet, RmiName_RejectJoinGuildMemberRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RejectJoinGuildMemberRet;
						summary.rmiName = RmiName_RejectJoinGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// RejectJoinGuildMemberRet receives both ints.
					bool __ret = RejectJoinGuildMemberRet(remote, rmiContext, errorCode, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RejectJoinGuildMemberRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RejectJoinGuildMemberRet;
						summary.rmiName = RmiName_RejectJoinGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then accountUID.
			case (ushort)Common.KickOutGuildMemberRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_KickOutGuildMemberRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.KickOutGuildMemberRet, RmiName_KickOutGuildMemberRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.KickOutGuildMemberRet;
						summary.rmiName = RmiName_KickOutGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// KickOutGuildMemberRet receives both ints.
					bool __ret = KickOutGuildMemberRet(remote, rmiContext, errorCode, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_KickOutGuildMemberRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.KickOutGuildMemberRet;
						summary.rmiName = RmiName_KickOutGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an Int32 errorCode and a String guildNotifyMsg. The aliases are the
			// same types as int and string.
			case (ushort)Common.WriteGuildNotifyRet:
				{
					Int32 errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					String guildNotifyMsg;
					Nettention.Proud.Marshaler.Read(packet, out guildNotifyMsg);

					core.PostCheckReadMessage(packet, RmiName_WriteGuildNotifyRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						// The message text is placed into the log as is. A comma inside it cannot
						// be told apart from the separator added after it.
						strLog += guildNotifyMsg + ",";
						NotifyCallFromStub(Common.WriteGuildNotifyRet, RmiName_WriteGuildNotifyRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.WriteGuildNotifyRet;
						summary.rmiName = RmiName_WriteGuildNotifyRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// WriteGuildNotifyRet receives the code and the text.
					bool __ret = WriteGuildNotifyRet(remote, rmiContext, errorCode, guildNotifyMsg);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_WriteGuildNotifyRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.WriteGuildNotifyRet;
						summary.rmiName = RmiName_WriteGuildNotifyRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.BreakUpGuildRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_BreakUpGuildRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.BreakUpGuildRet, RmiName_BreakUpGuildRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.BreakUpGuildRet;
						summary.rmiName = RmiName_BreakUpGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// BreakUpGuildRet receives the code.
					bool __ret = BreakUpGuildRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BreakUpGuildRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.BreakUpGuildRet;
						summary.rmiName = RmiName_BreakUpGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then tarAccountUID.
			case (ushort)Common.ChangeGuildLeaderRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int tarAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out tarAccountUID);

					core.PostCheckReadMessage(packet, RmiName_ChangeGuildLeaderRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += tarAccountUID + ",";
						NotifyCallFromStub(Common.ChangeGuildLeaderRet, RmiName_ChangeGuildLeaderRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ChangeGuildLeaderRet;
						summary.rmiName = RmiName_ChangeGuildLeaderRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ChangeGuildLeaderRet receives both ints.
					bool __ret = ChangeGuildLeaderRet(remote, rmiContext, errorCode, tarAccountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeGuildLeaderRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ChangeGuildLeaderRet;
						summary.rmiName = RmiName_ChangeGuildLeaderRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, a List<int> guildShopTIDList and a long remainTick.
			// Here a list sits between two scalars.
			case (ushort)Common.OpenGuildShopRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<int> guildShopTIDList;
					Shared.DataMarshaler.Read(packet, out guildShopTIDList);
					long remainTick;
					// remainTick is read after the list, so it starts wherever the list's encoding
					// ends.
					Nettention.Proud.Marshaler.Read(packet, out remainTick);

					core.PostCheckReadMessage(packet, RmiName_OpenGuildShopRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += guildShopTIDList + ",";
						strLog += remainTick + ",";
						NotifyCallFromStub(Common.OpenGuildShopRet, RmiName_OpenGuildShopRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.OpenGuildShopRet;
						summary.rmiName = RmiName_OpenGuildShopRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// OpenGuildShopRet receives the three values in wire order.
					bool __ret = OpenGuildShopRet(remote, rmiContext, errorCode, guildShopTIDList, remainTick);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_OpenGuildShopRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.OpenGuildShopRet;
						summary.rmiName = RmiName_OpenGuildShopRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then shopTID.
			case (ushort)Common.BuyGuildItemRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int shopTID;
					Nettention.Proud.Marshaler.Read(packet, out shopTID);

					core.PostCheckReadMessage(packet, RmiName_BuyGuildItemRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += shopTID + ",";
						NotifyCallFromStub(Common.BuyGuildItemRet, RmiName_BuyGuildItemRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.BuyGuildItemRet;
						summary.rmiName = RmiName_BuyGuildItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// BuyGuildItemRet receives both ints.
					bool __ret = BuyGuildItemRet(remote, rmiContext, errorCode, shopTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BuyGuildItemRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.BuyGuildItemRet;
						summary.rmiName = RmiName_BuyGuildItemRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int privateGP is the payload.
			case (ushort)Common.UpdatePrivateGPRet:
				{
					int privateGP;
					Nettention.Proud.Marshaler.Read(packet, out privateGP);

					core.PostCheckReadMessage(packet, RmiName_UpdatePrivateGPRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += privateGP + ",";
						NotifyCallFromStub(Common.UpdatePrivateGPRet, RmiName_UpdatePrivateGPRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.UpdatePrivateGPRet;
						summary.rmiName = RmiName_UpdatePrivateGPRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// UpdatePrivateGPRet receives the value.
					bool __ret = UpdatePrivateGPRet(remote, rmiContext, privateGP);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_UpdatePrivateGPRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.UpdatePrivateGPRet;
						summary.rmiName = RmiName_UpdatePrivateGPRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string joinGuildName is the payload.
			case (ushort)Common.NotifyConsentGuildRet:
				{
					string joinGuildName;
					Nettention.Proud.Marshaler.Read(packet, out joinGuildName);

					core.PostCheckReadMessage(packet, RmiName_NotifyConsentGuildRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += joinGuildName + ",";
						NotifyCallFromStub(Common.NotifyConsentGuildRet, RmiName_NotifyConsentGuildRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyConsentGuildRet;
						summary.rmiName = RmiName_NotifyConsentGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyConsentGuildRet receives the name.
					bool __ret = NotifyConsentGuildRet(remote, rmiContext, joinGuildName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyConsentGuildRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyConsentGuildRet;
						summary.rmiName = RmiName_NotifyConsentGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string joinGuildName is the payload, the same shape as
			// NotifyConsentGuildRet.
			case (ushort)Common.NotifyRejectJoinGuildRet:
				{
					string joinGuildName;
					Nettention.Proud.Marshaler.Read(packet, out joinGuildName);

					core.PostCheckReadMessage(packet, RmiName_NotifyRejectJoinGuildRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += joinGuildName + ",";
						NotifyCallFromStub(Common.NotifyRejectJoinGuildRet, RmiName_NotifyRejectJoinGuildRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyRejectJoinGuildRet;
						summary.rmiName = RmiName_NotifyRejectJoinGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyRejectJoinGuildRet receives the name.
					bool __ret = NotifyRejectJoinGuildRet(remote, rmiContext, joinGuildName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyRejectJoinGuildRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyRejectJoinGuildRet;
						summary.rmiName = RmiName_NotifyRejectJoinGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string joinGuildName is the payload.
			case (ushort)Common.NotifyKickOutGuildRet:
				{
					string joinGuildName;
					Nettention.Proud.Marshaler.Read(packet, out joinGuildName);

					core.PostCheckReadMessage(packet, RmiName_NotifyKickOutGuildRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += joinGuildName + ",";
						NotifyCallFromStub(Common.NotifyKickOutGuildRet, RmiName_NotifyKickOutGuildRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyKickOutGuildRet;
						summary.rmiName = RmiName_NotifyKickOutGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyKickOutGuildRet receives the name.
					bool __ret = NotifyKickOutGuildRet(remote, rmiContext, joinGuildName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyKickOutGuildRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyKickOutGuildRet;
						summary.rmiName = RmiName_NotifyKickOutGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string is the payload, again with the local name joinGuildName.
			case (ushort)Common.NotifyChangeGuildLeaderRet:
				{
					string joinGuildName;
					Nettention.Proud.Marshaler.Read(packet, out joinGuildName);

					core.PostCheckReadMessage(packet, RmiName_NotifyChangeGuildLeaderRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += joinGuildName + ",";
						NotifyCallFromStub(Common.NotifyChangeGuildLeaderRet, RmiName_NotifyChangeGuildLeaderRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyChangeGuildLeaderRet;
						summary.rmiName = RmiName_NotifyChangeGuildLeaderRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyChangeGuildLeaderRet receives the string.
					bool __ret = NotifyChangeGuildLeaderRet(remote, rmiContext, joinGuildName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyChangeGuildLeaderRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyChangeGuildLeaderRet;
						summary.rmiName = RmiName_NotifyChangeGuildLeaderRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int accountUID is the payload.
			case (ushort)Common.NotifyJoinGuildRet:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_NotifyJoinGuildRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.NotifyJoinGuildRet, RmiName_NotifyJoinGuildRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyJoinGuildRet;
						summary.rmiName = RmiName_NotifyJoinGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyJoinGuildRet receives the value.
					bool __ret = NotifyJoinGuildRet(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyJoinGuildRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyJoinGuildRet;
						summary.rmiName = RmiName_NotifyJoinGuildRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode then a string guildName.
			case (ushort)Common.CancelWaitGuildMemberRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					string guildName;
					Nettention.Proud.Marshaler.Read(packet, out guildName);

					core.PostCheckReadMessage(packet, RmiName_CancelWaitGuildMemberRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += guildName + ",";
						NotifyCallFromStub(Common.CancelWaitGuildMemberRet, RmiName_CancelWaitGuildMemberRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CancelWaitGuildMemberRet;
						summary.rmiName = RmiName_CancelWaitGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CancelWaitGuildMemberRet receives both values.
					bool __ret = CancelWaitGuildMemberRet(remote, rmiContext, errorCode, guildName);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CancelWaitGuildMemberRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CancelWaitGuildMemberRet;
						summary.rmiName = RmiName_CancelWaitGuildMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int accountUID is the payload.
			case (ushort)Common.NotifyCancelWaitMemberRet:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_NotifyCancelWaitMemberRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.NotifyCancelWaitMemberRet, RmiName_NotifyCancelWaitMemberRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyCancelWaitMemberRet;
						summary.rmiName = RmiName_NotifyCancelWaitMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyCancelWaitMemberRet receives the value.
					bool __ret = NotifyCancelWaitMemberRet(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyCancelWaitMemberRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyCancelWaitMemberRet;
						summary.rmiName = RmiName_NotifyCancelWaitMemberRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then tutorialTID.
			case (ushort)Common.ClearTutorialRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int tutorialTID;
					Nettention.Proud.Marshaler.Read(packet, out tutorialTID);

					core.PostCheckReadMessage(packet, RmiName_ClearTutorialRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += tutorialTID + ",";
						NotifyCallFromStub(Common.ClearTutorialRet, RmiName_ClearTutorialRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ClearTutorialRet;
						summary.rmiName = RmiName_ClearTutorialRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ClearTutorialRet receives both ints.
					bool __ret = ClearTutorialRet(remote, rmiContext, errorCode, tutorialTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ClearTutorialRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ClearTutorialRet;
						summary.rmiName = RmiName_ClearTutorialRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode then a byte chatType in 0 to 255.
			case (ushort)Common.SendChattingMsgRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					byte chatType;
					Nettention.Proud.Marshaler.Read(packet, out chatType);

					core.PostCheckReadMessage(packet, RmiName_SendChattingMsgRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += chatType + ",";
						NotifyCallFromStub(Common.SendChattingMsgRet, RmiName_SendChattingMsgRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SendChattingMsgRet;
						summary.rmiName = RmiName_SendChattingMsgRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// SendChattingMsgRet receives the code and the byte.
					bool __ret = SendChattingMsgRet(remote, rmiContext, errorCode, chatType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SendChattingMsgRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SendChattingMsgRet;
						summary.rmiName = RmiName_SendChattingMsgRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single Shared.ChattingMsg object is read.
			case (ushort)Common.NotifyChattingMsgRet:
				{
					Shared.ChattingMsg msg;
					Shared.DataMarshaler.Read(packet, out msg);

					core.PostCheckReadMessage(packet, RmiName_NotifyChattingMsgRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += msg + ",";
						NotifyCallFromStub(Common.NotifyChattingMsgRet, RmiName_NotifyChattingMsgRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyChattingMsgRet;
						summary.rmiName = RmiName_NotifyChattingMsgRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyChattingMsgRet receives the message object.
					bool __ret = NotifyChattingMsgRet(remote, rmiContext, msg);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyChattingMsgRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyChattingMsgRet;
						summary.rmiName = RmiName_NotifyChattingMsgRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode and a List of Shared.ChattingMsg.
			case (ushort)Common.GetGuildMsgRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.ChattingMsg> guildMsgList;
					Shared.DataMarshaler.Read(packet, out guildMsgList);

					core.PostCheckReadMessage(packet, RmiName_GetGuildMsgRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += guildMsgList + ",";
						NotifyCallFromStub(Common.GetGuildMsgRet, RmiName_GetGuildMsgRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetGuildMsgRet;
						summary.rmiName = RmiName_GetGuildMsgRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetGuildMsgRet receives the code and the list.
					bool __ret = GetGuildMsgRet(remote, rmiContext, errorCode, guildMsgList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetGuildMsgRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetGuildMsgRet;
						summary.rmiName = RmiName_GetGuildMsgRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The only field is a List of Shared.AttendanceEventProgress.
			case (ushort)Common.AttendanceEventNotify:
				{
					System.Collections.Generic.List<Shared.AttendanceEventProgress> userAttendanceEventList;
					Shared.DataMarshaler.Read(packet, out userAttendanceEventList);

					core.PostCheckReadMessage(packet, RmiName_AttendanceEventNotify);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += userAttendanceEventList + ",";
						NotifyCallFromStub(Common.AttendanceEventNotify, RmiName_AttendanceEventNotify, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.AttendanceEventNotify;
						summary.rmiName = RmiName_AttendanceEventNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// AttendanceEventNotify receives the list.
					bool __ret = AttendanceEventNotify(remote, rmiContext, userAttendanceEventList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_AttendanceEventNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.AttendanceEventNotify;
						summary.rmiName = RmiName_AttendanceEventNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three Lists of Shared.InfiniteRankInfo are read back to back: nor50Ranking,
			// dif50Ranking and leg50Ranking.
			case (ushort)Common.GetInfiniteRankingRet:
				{
					System.Collections.Generic.List<Shared.InfiniteRankInfo> nor50Ranking;
					Shared.DataMarshaler.Read(packet, out nor50Ranking);
					System.Collections.Generic.List<Shared.InfiniteRankInfo> dif50Ranking;
					Shared.DataMarshaler.Read(packet, out dif50Ranking);
					System.Collections.Generic.List<Shared.InfiniteRankInfo> leg50Ranking;
					// The third list begins where the second ends. Dropping or reordering one list
					// would shift the others.
					Shared.DataMarshaler.Read(packet, out leg50Ranking);

					core.PostCheckReadMessage(packet, RmiName_GetInfiniteRankingRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += nor50Ranking + ",";
						strLog += dif50Ranking + ",";
						strLog += leg50Ranking + ",";
						NotifyCallFromStub(Common.GetInfiniteRankingRet, RmiName_GetInfiniteRankingRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetInfiniteRankingRet;
						summary.rmiName = RmiName_GetInfiniteRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetInfiniteRankingRet receives the three lists in wire order.
					bool __ret = GetInfiniteRankingRet(remote, rmiContext, nor50Ranking, dif50Ranking, leg50Ranking);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetInfiniteRankingRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetInfiniteRankingRet;
						summary.rmiName = RmiName_GetInfiniteRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three single Shared.InfiniteRankInfo objects are read in the same order as the lists
			// of GetInfiniteRankingRet: norRanking, diffRanking, legRanking.
			case (ushort)Common.GetMyInfiniteRankingRet:
				{
					Shared.InfiniteRankInfo norRanking;
					Shared.DataMarshaler.Read(packet, out norRanking);
					Shared.InfiniteRankInfo diffRanking;
					Shared.DataMarshaler.Read(packet, out diffRanking);
					Shared.InfiniteRankInfo legRanking;
					Shared.DataMarshaler.Read(packet, out legRanking);

					core.PostCheckReadMessage(packet, RmiName_GetMyInfiniteRankingRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += norRanking + ",";
						strLog += diffRanking + ",";
						strLog += legRanking + ",";
						NotifyCallFromStub(Common.GetMyInfiniteRankingRet, RmiName_GetMyInfiniteRankingRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetMyInfiniteRankingRet;
						summary.rmiName = RmiName_GetMyInfiniteRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetMyInfiniteRankingRet receives the three objects.
					bool __ret = GetMyInfiniteRankingRet(remote, rmiContext, norRanking, diffRanking, legRanking);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetMyInfiniteRankingRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetMyInfiniteRankingRet;
						summary.rmiName = RmiName_GetMyInfiniteRankingRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single string debPayload is the payload.
			case (ushort)Common.GetGoogleIABDevPayloadRet:
				{
					string debPayload;
					Nettention.Proud.Marshaler.Read(packet, out debPayload);

					core.PostCheckReadMessage(packet, RmiName_GetGoogleIABDevPayloadRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += debPayload + ",";
						NotifyCallFromStub(Common.GetGoogleIABDevPayloadRet, RmiName_GetGoogleIABDevPayloadRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetGoogleIABDevPayloadRet;
						summary.rmiName = RmiName_GetGoogleIABDevPayloadRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetGoogleIABDevPayloadRet receives the string.
					bool __ret = GetGoogleIABDevPayloadRet(remote, rmiContext, debPayload);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetGoogleIABDevPayloadRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetGoogleIABDevPayloadRet;
						summary.rmiName = RmiName_GetGoogleIABDevPayloadRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.IABPurchaseRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_IABPurchaseRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.IABPurchaseRet, RmiName_IABPurchaseRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.IABPurchaseRet;
						summary.rmiName = RmiName_IABPurchaseRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// IABPurchaseRet receives the code.
					bool __ret = IABPurchaseRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_IABPurchaseRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.IABPurchaseRet;
						summary.rmiName = RmiName_IABPurchaseRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.ChangeGuestToSnsIdRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_ChangeGuestToSnsIdRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.ChangeGuestToSnsIdRet, RmiName_ChangeGuestToSnsIdRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ChangeGuestToSnsIdRet;
						summary.rmiName = RmiName_ChangeGuestToSnsIdRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ChangeGuestToSnsIdRet receives the code.
					bool __ret = ChangeGuestToSnsIdRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeGuestToSnsIdRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ChangeGuestToSnsIdRet;
						summary.rmiName = RmiName_ChangeGuestToSnsIdRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.RegisterOGPCouponRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_RegisterOGPCouponRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.RegisterOGPCouponRet, RmiName_RegisterOGPCouponRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RegisterOGPCouponRet;
						summary.rmiName = RmiName_RegisterOGPCouponRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// RegisterOGPCouponRet receives the code.
					bool __ret = RegisterOGPCouponRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RegisterOGPCouponRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RegisterOGPCouponRet;
						summary.rmiName = RmiName_RegisterOGPCouponRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int accountUID is the payload.
			case (ushort)Common.NotifyRequestFriendRet:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_NotifyRequestFriendRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.NotifyRequestFriendRet, RmiName_NotifyRequestFriendRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NotifyRequestFriendRet;
						summary.rmiName = RmiName_NotifyRequestFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NotifyRequestFriendRet receives the value.
					bool __ret = NotifyRequestFriendRet(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NotifyRequestFriendRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NotifyRequestFriendRet;
						summary.rmiName = RmiName_NotifyRequestFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int accountUID is the payload. The name NofityAcceptFriendRet is used as it
			// stands.
			case (ushort)Common.NofityAcceptFriendRet:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);

					core.PostCheckReadMessage(packet, RmiName_NofityAcceptFriendRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						NotifyCallFromStub(Common.NofityAcceptFriendRet, RmiName_NofityAcceptFriendRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.NofityAcceptFriendRet;
						summary.rmiName = RmiName_NofityAcceptFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// NofityAcceptFriendRet receives the value.
					bool __ret = NofityAcceptFriendRet(remote, rmiContext, accountUID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_NofityAcceptFriendRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.NofityAcceptFriendRet;
						summary.rmiName = RmiName_NofityAcceptFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.RegisterCommonCouponRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_RegisterCommonCouponRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.RegisterCommonCouponRet, RmiName_RegisterCommonCouponRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.RegisterCommonCouponRet;
						summary.rmiName = RmiName_RegisterCommonCouponRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// RegisterCommonCouponRet receives the code.
					bool __ret = RegisterCommonCouponRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_RegisterCommonCouponRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.RegisterCommonCouponRet;
						summary.rmiName = RmiName_RegisterCommonCouponRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.EnterDailyDungeonRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_EnterDailyDungeonRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.EnterDailyDungeonRet, RmiName_EnterDailyDungeonRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.EnterDailyDungeonRet;
						summary.rmiName = RmiName_EnterDailyDungeonRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// EnterDailyDungeonRet receives the code.
					bool __ret = EnterDailyDungeonRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_EnterDailyDungeonRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.EnterDailyDungeonRet;
						summary.rmiName = RmiName_EnterDailyDungeonRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.LeaveDailyDungeonRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_LeaveDailyDungeonRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.LeaveDailyDungeonRet, RmiName_LeaveDailyDungeonRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.LeaveDailyDungeonRet;
						summary.rmiName = RmiName_LeaveDailyDungeonRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// LeaveDailyDungeonRet receives the code.
					bool __ret = LeaveDailyDungeonRet(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_LeaveDailyDungeonRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.LeaveDailyDungeonRet;
						summary.rmiName = RmiName_LeaveDailyDungeonRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode then a bool isSuccess.
			case (ushort)Common.ResultDailyDungeonRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					bool isSuccess;
					Nettention.Proud.Marshaler.Read(packet, out isSuccess);

					core.PostCheckReadMessage(packet, RmiName_ResultDailyDungeonRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += isSuccess + ",";
						NotifyCallFromStub(Common.ResultDailyDungeonRet, RmiName_ResultDailyDungeonRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ResultDailyDungeonRet;
						summary.rmiName = RmiName_ResultDailyDungeonRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ResultDailyDungeonRet receives the code and the flag.
					bool __ret = ResultDailyDungeonRet(remote, rmiContext, errorCode, isSuccess);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ResultDailyDungeonRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ResultDailyDungeonRet;
						summary.rmiName = RmiName_ResultDailyDungeonRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, a byte roomType in 0 to 255, a string sbsIP and a
			// ushort sbsPort in 0 to 65535.
			case (ushort)Common.ChangeStateStoryBookRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					byte roomType;
					Nettention.Proud.Marshaler.Read(packet, out roomType);
					string sbsIP;
					Nettention.Proud.Marshaler.Read(packet, out sbsIP);
					ushort sbsPort;
					Nettention.Proud.Marshaler.Read(packet, out sbsPort);

					core.PostCheckReadMessage(packet, RmiName_ChangeStateStoryBookRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += roomType + ",";
						strLog += sbsIP + ",";
						strLog += sbsPort + ",";
						NotifyCallFromStub(Common.ChangeStateStoryBookRet, RmiName_ChangeStateStoryBookRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ChangeStateStoryBookRet;
						summary.rmiName = RmiName_ChangeStateStoryBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ChangeStateStoryBookRet receives the four values in wire order.
					bool __ret = ChangeStateStoryBookRet(remote, rmiContext, errorCode, roomType, sbsIP, sbsPort);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ChangeStateStoryBookRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ChangeStateStoryBookRet;
						summary.rmiName = RmiName_ChangeStateStoryBookRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode and roomNumber, then a byte roomType.
			case (ushort)Common.CreateRoomRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int roomNumber;
					Nettention.Proud.Marshaler.Read(packet, out roomNumber);
					byte roomType;
					Nettention.Proud.Marshaler.Read(packet, out roomType);

					core.PostCheckReadMessage(packet, RmiName_CreateRoomRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += roomNumber + ",";
						strLog += roomType + ",";
						NotifyCallFromStub(Common.CreateRoomRet, RmiName_CreateRoomRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.CreateRoomRet;
						summary.rmiName = RmiName_CreateRoomRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// CreateRoomRet receives the three values.
					bool __ret = CreateRoomRet(remote, rmiContext, errorCode, roomNumber, roomType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_CreateRoomRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.CreateRoomRet;
						summary.rmiName = RmiName_CreateRoomRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode then bookTID.
			case (ushort)Common.ResetBookDataForRoomRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int bookTID;
					Nettention.Proud.Marshaler.Read(packet, out bookTID);

					core.PostCheckReadMessage(packet, RmiName_ResetBookDataForRoomRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += bookTID + ",";
						NotifyCallFromStub(Common.ResetBookDataForRoomRet, RmiName_ResetBookDataForRoomRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ResetBookDataForRoomRet;
						summary.rmiName = RmiName_ResetBookDataForRoomRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ResetBookDataForRoomRet receives both ints.
					bool __ret = ResetBookDataForRoomRet(remote, rmiContext, errorCode, bookTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ResetBookDataForRoomRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ResetBookDataForRoomRet;
						summary.rmiName = RmiName_ResetBookDataForRoomRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Seven fields are read, the most of any case here: int reqAccountUID, byte roomType,
			// strings NickName and sbsIP, ushort sbsPort, string sbsChannel and int bookDetailTID.
			case (ushort)Common.InviteRoomFriendSend:
				{
					int reqAccountUID;
					Nettention.Proud.Marshaler.Read(packet, out reqAccountUID);
					byte roomType;
					Nettention.Proud.Marshaler.Read(packet, out roomType);
					string NickName;
					Nettention.Proud.Marshaler.Read(packet, out NickName);
					string sbsIP;
					Nettention.Proud.Marshaler.Read(packet, out sbsIP);
					ushort sbsPort;
					Nettention.Proud.Marshaler.Read(packet, out sbsPort);
					string sbsChannel;
					// sbsChannel follows the ushort and precedes the final int. The string's
					// encoding length decides where bookDetailTID starts.
					Nettention.Proud.Marshaler.Read(packet, out sbsChannel);
					int bookDetailTID;
					Nettention.Proud.Marshaler.Read(packet, out bookDetailTID);

					core.PostCheckReadMessage(packet, RmiName_InviteRoomFriendSend);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += reqAccountUID + ",";
						strLog += roomType + ",";
						strLog += NickName + ",";
						strLog += sbsIP + ",";
						strLog += sbsPort + ",";
						strLog += sbsChannel + ",";
						// The log joins all seven values, so a nickname containing a comma cannot
						// be separated from its neighbours.
						strLog += bookDetailTID + ",";
						NotifyCallFromStub(Common.InviteRoomFriendSend, RmiName_InviteRoomFriendSend, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.InviteRoomFriendSend;
						summary.rmiName = RmiName_InviteRoomFriendSend;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// InviteRoomFriendSend receives the seven values in wire order.
					bool __ret = InviteRoomFriendSend(remote, rmiContext, reqAccountUID, roomType, NickName, sbsIP, sbsPort, sbsChannel, bookDetailTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_InviteRoomFriendSend);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.InviteRoomFriendSend;
						summary.rmiName = RmiName_InviteRoomFriendSend;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode and Reply, a string senderNickName and an int
			// reason.
			case (ushort)Common.JoinRoomFriendRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int Reply;
					Nettention.Proud.Marshaler.Read(packet, out Reply);
					string senderNickName;
					Nettention.Proud.Marshaler.Read(packet, out senderNickName);
					int reason;
					Nettention.Proud.Marshaler.Read(packet, out reason);

					core.PostCheckReadMessage(packet, RmiName_JoinRoomFriendRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += Reply + ",";
						strLog += senderNickName + ",";
						strLog += reason + ",";
						NotifyCallFromStub(Common.JoinRoomFriendRet, RmiName_JoinRoomFriendRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.JoinRoomFriendRet;
						summary.rmiName = RmiName_JoinRoomFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// JoinRoomFriendRet receives the four values.
					bool __ret = JoinRoomFriendRet(remote, rmiContext, errorCode, Reply, senderNickName, reason);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_JoinRoomFriendRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.JoinRoomFriendRet;
						summary.rmiName = RmiName_JoinRoomFriendRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.JoinRoomResultNotify:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_JoinRoomResultNotify);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.JoinRoomResultNotify, RmiName_JoinRoomResultNotify, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.JoinRoomResultNotify;
						summary.rmiName = RmiName_JoinRoomResultNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// JoinRoomResultNotify receives the code.
					bool __ret = JoinRoomResultNotify(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_JoinRoomResultNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.JoinRoomResultNotify;
						summary.rmiName = RmiName_JoinRoomResultNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is two ints, errorCode and roomNumber, then a byte roomType, the same
			// shape as CreateRoomRet.
			case (ushort)Common.ReadyStoryBookServerNotify:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int roomNumber;
					Nettention.Proud.Marshaler.Read(packet, out roomNumber);
					byte roomType;
					Nettention.Proud.Marshaler.Read(packet, out roomType);

					core.PostCheckReadMessage(packet, RmiName_ReadyStoryBookServerNotify);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += roomNumber + ",";
						strLog += roomType + ",";
						NotifyCallFromStub(Common.ReadyStoryBookServerNotify, RmiName_ReadyStoryBookServerNotify, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.ReadyStoryBookServerNotify;
						summary.rmiName = RmiName_ReadyStoryBookServerNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// ReadyStoryBookServerNotify receives the three values.
					bool __ret = ReadyStoryBookServerNotify(remote, rmiContext, errorCode, roomNumber, roomType);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_ReadyStoryBookServerNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.ReadyStoryBookServerNotify;
						summary.rmiName = RmiName_ReadyStoryBookServerNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode and a List of Shared.GambleItemOutput.
			case (ushort)Common.SelectPageRewardRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					System.Collections.Generic.List<Shared.GambleItemOutput> outputList;
					Shared.DataMarshaler.Read(packet, out outputList);

					core.PostCheckReadMessage(packet, RmiName_SelectPageRewardRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += outputList + ",";
						NotifyCallFromStub(Common.SelectPageRewardRet, RmiName_SelectPageRewardRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.SelectPageRewardRet;
						summary.rmiName = RmiName_SelectPageRewardRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// SelectPageRewardRet receives the code and the list.
					bool __ret = SelectPageRewardRet(remote, rmiContext, errorCode, outputList);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_SelectPageRewardRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.SelectPageRewardRet;
						summary.rmiName = RmiName_SelectPageRewardRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.StartAutoMatchingRes:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_StartAutoMatchingRes);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.StartAutoMatchingRes, RmiName_StartAutoMatchingRes, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.StartAutoMatchingRes;
						summary.rmiName = RmiName_StartAutoMatchingRes;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// StartAutoMatchingRes receives the code.
					bool __ret = StartAutoMatchingRes(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StartAutoMatchingRes);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.StartAutoMatchingRes;
						summary.rmiName = RmiName_StartAutoMatchingRes;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// Three ints are read: errorCode, GoodsType and GoodsTID.
			case (ushort)Common.BuyStageBuffShopGoodsRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					int GoodsType;
					Nettention.Proud.Marshaler.Read(packet, out GoodsType);
					int GoodsTID;
					Nettention.Proud.Marshaler.Read(packet, out GoodsTID);

					core.PostCheckReadMessage(packet, RmiName_BuyStageBuffShopGoodsRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += GoodsType + ",";
						strLog += GoodsTID + ",";
						NotifyCallFromStub(Common.BuyStageBuffShopGoodsRet, RmiName_BuyStageBuffShopGoodsRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.BuyStageBuffShopGoodsRet;
						summary.rmiName = RmiName_BuyStageBuffShopGoodsRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// BuyStageBuffShopGoodsRet receives the three ints.
					bool __ret = BuyStageBuffShopGoodsRet(remote, rmiContext, errorCode, GoodsType, GoodsTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_BuyStageBuffShopGoodsRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.BuyStageBuffShopGoodsRet;
						summary.rmiName = RmiName_BuyStageBuffShopGoodsRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int errorCode, a byte roomType and an int bookDetailTID.
			case (ushort)Common.StoryBookQuickJoinRet:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);
					byte roomType;
					Nettention.Proud.Marshaler.Read(packet, out roomType);
					int bookDetailTID;
					Nettention.Proud.Marshaler.Read(packet, out bookDetailTID);

					core.PostCheckReadMessage(packet, RmiName_StoryBookQuickJoinRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						strLog += roomType + ",";
						strLog += bookDetailTID + ",";
						NotifyCallFromStub(Common.StoryBookQuickJoinRet, RmiName_StoryBookQuickJoinRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.StoryBookQuickJoinRet;
						summary.rmiName = RmiName_StoryBookQuickJoinRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// StoryBookQuickJoinRet receives the three values.
					bool __ret = StoryBookQuickJoinRet(remote, rmiContext, errorCode, roomType, bookDetailTID);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_StoryBookQuickJoinRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.StoryBookQuickJoinRet;
						summary.rmiName = RmiName_StoryBookQuickJoinRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single double TimeGapFromUTCToServer is the payload. Its log text follows the
			// current culture's number format.
			case (ushort)Common.TimeGapFromUTCToServerNotify:
				{
					double TimeGapFromUTCToServer;
					Nettention.Proud.Marshaler.Read(packet, out TimeGapFromUTCToServer);

					core.PostCheckReadMessage(packet, RmiName_TimeGapFromUTCToServerNotify);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += TimeGapFromUTCToServer + ",";
						NotifyCallFromStub(Common.TimeGapFromUTCToServerNotify, RmiName_TimeGapFromUTCToServerNotify, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.TimeGapFromUTCToServerNotify;
						summary.rmiName = RmiName_TimeGapFromUTCToServerNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// TimeGapFromUTCToServerNotify receives the double.
					bool __ret = TimeGapFromUTCToServerNotify(remote, rmiContext, TimeGapFromUTCToServer);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_TimeGapFromUTCToServerNotify);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.TimeGapFromUTCToServerNotify;
						summary.rmiName = RmiName_TimeGapFromUTCToServerNotify;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// A single int errorCode is the payload.
			case (ushort)Common.GetPurchaseItemForTWM_Ret:
				{
					int errorCode;
					Nettention.Proud.Marshaler.Read(packet, out errorCode);

					core.PostCheckReadMessage(packet, RmiName_GetPurchaseItemForTWM_Ret);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += errorCode + ",";
						NotifyCallFromStub(Common.GetPurchaseItemForTWM_Ret, RmiName_GetPurchaseItemForTWM_Ret, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.GetPurchaseItemForTWM_Ret;
						summary.rmiName = RmiName_GetPurchaseItemForTWM_Ret;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// GetPurchaseItemForTWM_Ret receives the code.
					bool __ret = GetPurchaseItemForTWM_Ret(remote, rmiContext, errorCode);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_GetPurchaseItemForTWM_Ret);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.GetPurchaseItemForTWM_Ret;
						summary.rmiName = RmiName_GetPurchaseItemForTWM_Ret;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// The payload is an int accountUID then a byte serverNo in 0 to 255.
			case (ushort)Common.TestStressLoginRet:
				{
					int accountUID;
					Nettention.Proud.Marshaler.Read(packet, out accountUID);
					byte serverNo;
					Nettention.Proud.Marshaler.Read(packet, out serverNo);

					core.PostCheckReadMessage(packet, RmiName_TestStressLoginRet);
					if (enableNotifyCallFromStub)
					{
						string strLog = string.Empty;
						strLog += accountUID + ",";
						strLog += serverNo + ",";
						NotifyCallFromStub(Common.TestStressLoginRet, RmiName_TestStressLoginRet, strLog);
					}

					if (enableStubProfiling)
					{
						Nettention.Proud.BeforeRmiSummary summary = new Nettention.Proud.BeforeRmiSummary();
						summary.rmiID = Common.TestStressLoginRet;
						summary.rmiName = RmiName_TestStressLoginRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						BeforeRmiInvocation(summary);
					}

					long __ticks = Nettention.Proud.PreciseCurrentTime.GetTimeMs();

					// TestStressLoginRet receives both values.
					bool __ret = TestStressLoginRet(remote, rmiContext, accountUID, serverNo);
					if (!__ret)
						core.ShowNotImplementedRmiWarning(RmiName_TestStressLoginRet);

					if (enableStubProfiling)
					{
						Nettention.Proud.AfterRmiSummary summary = new Nettention.Proud.AfterRmiSummary();
						summary.rmiID = Common.TestStressLoginRet;
						summary.rmiName = RmiName_TestStressLoginRet;
						summary.hostID = remote;
						summary.hostTag = hostTag;
						summary.elapsedTime = Nettention.Proud.PreciseCurrentTime.GetTimeMs() - __ticks;
						AfterRmiInvocation(summary);
					}
				}
				return true;
			// An ID that matches no case reaches this point. Only the RMI ID has been read from
			// the packet, and no handler or logging has run.
			default:
				break;
			}
			// Rewinding to the saved offset undoes the ID read. The message goes back to the
			// caller exactly as it arrived.
			packet.ReadOffset = messageOriginalOffset;
			// False means this stub did not recognise the ID. The caller receives the message
			// unread.
			return false;
		}
	}
}
