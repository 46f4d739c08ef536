/*
 * Builds and sends reply and notification messages from the server to one or more remote hosts
 * over ProudNet, one method per message kind. Every method follows the same steps: create a
 * Message, copy the packet mode from the shared core, write a fixed numeric message id, write the
 * arguments in declaration order, then pass the message, its name and the same id to RmiSend.
 * Message kinds use consecutive ids from 3550 to 3571. Most kinds come as two overloads: one that
 * takes a single HostID and wraps it in a one-element array, and one that takes an array of
 * recipients directly. No state is kept between calls apart from the inherited core, so methods
 * can be called in any order.
 */
namespace GameS2C
{
	public partial class Proxy : Nettention.Proud.RmiProxy
	{
		/// <summary>
		/// Sends the learn-skill reply to every host in remotes: an error code followed by the
		/// skill list, written through the project's DataMarshaler. Unlike the other message kinds
		/// here, it has no single-HostID overload, so a caller with one recipient must pass a
		/// one-element array.
		/// </summary>
		public bool LearnSkillRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.LearnSkillInfo> skillInfoList )
		{
			// A new Message is created per call, so nothing written by one send carries over into
			// the next.
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			// The packet mode is read from the core on every call, before anything is written, so
			// each message is built in whatever mode the core currently reports instead of a value
			// cached earlier.
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			// The id is declared once and repeated as the last argument of RmiSend; the two must
			// stay equal, and must differ from every other message kind here, or the receiver
			// cannot tell the kinds apart.
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3550;
			// The id is written before any argument, so it sits at the head of the payload and a
			// reader can pick the message kind before reading its fields.
			__msg.Write(__msgid);
			// Primitive fields go through Nettention.Proud.Marshaler and the Shared types go
			// through Shared.DataMarshaler; the reader must decode them in this same order,
			// errorCode first and then the list.
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Shared.DataMarshaler.Write(__msg,skillInfoList);
			// The result is whatever RmiSend reports for this send; nothing here retries or logs
			// when it is false.
			return RmiSend(remotes, rmiContext, __msg, RmiName_LearnSkillRet, (Nettention.Proud.RmiID)3550);
		}

		/// <summary>
		/// Single-recipient form of the skill-point reply, carrying one short, so values are
		/// limited to -32768 through 32767.
		/// </summary>
		public bool UpdateSkillPointRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , short skillPoint )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3551;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,skillPoint);
			// The lone recipient is wrapped in a one-element array so both overloads reach RmiSend
			// through the same array parameter and produce identical message bytes.
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateSkillPointRet, (Nettention.Proud.RmiID)3551);
		}

		/// <summary>
		/// Multi-recipient form; the same message object goes to every host in remotes, so all of
		/// them receive the identical skill-point value.
		/// </summary>
		public bool UpdateSkillPointRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , short skillPoint )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3551;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,skillPoint);
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateSkillPointRet, (Nettention.Proud.RmiID)3551);
		}

		/// <summary>
		/// Equip-skill reply to one host. Its payload has the same shape as the learn-skill reply
		/// (error code, then skill list), so only id 3552 versus 3550 tells the two apart on the
		/// receiving side.
		/// </summary>
		public bool EquipSkillRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.LearnSkillInfo> skillInfoList )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3552;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Shared.DataMarshaler.Write(__msg,skillInfoList);
			// Wrapping is done after the payload is written, which is harmless because the
			// recipient list is not part of the message body.
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_EquipSkillRet, (Nettention.Proud.RmiID)3552);
		}

		/// <summary>
		/// Array form of the equip-skill reply; byte-for-byte the same message as the single-host
		/// form, just addressed to each host in remotes.
		/// </summary>
		public bool EquipSkillRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.LearnSkillInfo> skillInfoList )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3552;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Shared.DataMarshaler.Write(__msg,skillInfoList);
			return RmiSend(remotes, rmiContext, __msg, RmiName_EquipSkillRet, (Nettention.Proud.RmiID)3552);
		}

		/// <summary>
		/// Notification carrying the total skill points as a short. It shares its payload shape
		/// with UpdateSkillPointRet (one short), so id 3553 versus 3551 is the only distinction
		/// between the two.
		/// </summary>
		public bool UpdateSkillPointNotify( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , short totalSkillPoint )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3553;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,totalSkillPoint);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateSkillPointNotify, (Nettention.Proud.RmiID)3553);
		}

		/// <summary>
		/// Sends the total-skill-point notification to each host in remotes in one call, instead of
		/// one call per host.
		/// </summary>
		public bool UpdateSkillPointNotify( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , short totalSkillPoint )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3553;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,totalSkillPoint);
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateSkillPointNotify, (Nettention.Proud.RmiID)3553);
		}

		/// <summary>
		/// Mission progress reply: error code followed by the mission TID, both ints, written in
		/// that order.
		/// </summary>
		public bool ProgressMissionRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int errorCode , int missionTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3554;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,missionTID);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ProgressMissionRet, (Nettention.Proud.RmiID)3554);
		}

		/// <summary>
		/// Array form of the mission progress reply with the same two-int payload.
		/// </summary>
		public bool ProgressMissionRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , int missionTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3554;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,missionTID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ProgressMissionRet, (Nettention.Proud.RmiID)3554);
		}

		/// <summary>
		/// Quest progress reply with three ints in fixed order (error code, quest TID, aim TID);
		/// for example, arguments 0, 1201, 5 are written as 3555, then 0, 1201, 5, and a reader
		/// that swaps the last two would take 5 as the quest.
		/// </summary>
		public bool ProgressQuestRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int errorCode , int questTID , int aimTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3555;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,questTID);
			Nettention.Proud.Marshaler.Write(__msg,aimTID);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ProgressQuestRet, (Nettention.Proud.RmiID)3555);
		}

		/// <summary>
		/// Multi-recipient quest progress reply; same three fields in the same order as the
		/// single-host form.
		/// </summary>
		public bool ProgressQuestRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , int questTID , int aimTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3555;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,questTID);
			Nettention.Proud.Marshaler.Write(__msg,aimTID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ProgressQuestRet, (Nettention.Proud.RmiID)3555);
		}

		/// <summary>
		/// Reply for ProgressQuest_MultiAnd, carrying only the error code and quest TID with no aim
		/// TID. Its payload shape matches FinishQuestRet, so id 3556 versus 3558 is what separates
		/// them.
		/// </summary>
		public bool ProgressQuest_MultiAndRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int errorCode , int questTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3556;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,questTID);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ProgressQuest_MultiAndRet, (Nettention.Proud.RmiID)3556);
		}

		/// <summary>
		/// Array form of the ProgressQuest_MultiAnd reply.
		/// </summary>
		public bool ProgressQuest_MultiAndRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , int questTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3556;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,questTID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ProgressQuest_MultiAndRet, (Nettention.Proud.RmiID)3556);
		}

		/// <summary>
		/// Mission finish reply with error code, mission TID and a clear count held in a byte, so
		/// the count can only carry 0 through 255. A caller holding an int count of 300 must cast
		/// it, and an unchecked cast sends 44.
		/// </summary>
		public bool FinishMissionRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int errorCode , int missionTID , byte clearCount )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3557;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,missionTID);
			// The clear count is written last, after the two ints, and must be read back last.
			Nettention.Proud.Marshaler.Write(__msg,clearCount);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_FinishMissionRet, (Nettention.Proud.RmiID)3557);
		}

		/// <summary>
		/// Array form of the mission finish reply; the same byte range applies to clearCount.
		/// </summary>
		public bool FinishMissionRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , int missionTID , byte clearCount )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3557;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,missionTID);
			Nettention.Proud.Marshaler.Write(__msg,clearCount);
			return RmiSend(remotes, rmiContext, __msg, RmiName_FinishMissionRet, (Nettention.Proud.RmiID)3557);
		}

		/// <summary>
		/// Quest finish reply to one host: error code, then quest TID.
		/// </summary>
		public bool FinishQuestRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int errorCode , int questTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3558;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,questTID);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_FinishQuestRet, (Nettention.Proud.RmiID)3558);
		}

		/// <summary>
		/// Quest finish reply to every host in remotes.
		/// </summary>
		public bool FinishQuestRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , int questTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3558;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,questTID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_FinishQuestRet, (Nettention.Proud.RmiID)3558);
		}

		/// <summary>
		/// Sends a dictionary keyed by int with BookMissionCleared values, written whole through
		/// DataMarshaler. There is no error code in this message, so the dictionary is the entire
		/// payload after the id.
		/// </summary>
		public bool MissionClearedSend( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.Dictionary<int,Shared.BookMissionCleared> bookMissionClearedDic )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3559;
			__msg.Write(__msgid);
			Shared.DataMarshaler.Write(__msg,bookMissionClearedDic);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_MissionClearedSend, (Nettention.Proud.RmiID)3559);
		}

		/// <summary>
		/// Multi-recipient form of the mission-cleared dictionary message.
		/// </summary>
		public bool MissionClearedSend( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.Dictionary<int,Shared.BookMissionCleared> bookMissionClearedDic )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3559;
			__msg.Write(__msgid);
			Shared.DataMarshaler.Write(__msg,bookMissionClearedDic);
			return RmiSend(remotes, rmiContext, __msg, RmiName_MissionClearedSend, (Nettention.Proud.RmiID)3559);
		}

		/// <summary>
		/// QusetClearedSend sends a list of QuestProgressData as its only payload; the name is used
		/// as it stands both in the method and in the RmiName_QusetClearedSend value passed to
		/// RmiSend.
		/// </summary>
		public bool QusetClearedSend( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.QuestProgressData> questProgressList )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3560;
			__msg.Write(__msgid);
			Shared.DataMarshaler.Write(__msg,questProgressList);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_QusetClearedSend, (Nettention.Proud.RmiID)3560);
		}

		/// <summary>
		/// Array form of QusetClearedSend with the same single-list payload.
		/// </summary>
		public bool QusetClearedSend( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.QuestProgressData> questProgressList )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3560;
			__msg.Write(__msgid);
			Shared.DataMarshaler.Write(__msg,questProgressList);
			return RmiSend(remotes, rmiContext, __msg, RmiName_QusetClearedSend, (Nettention.Proud.RmiID)3560);
		}

		/// <summary>
		/// Reply to completing all missions of a book entry: error code, then the book detail TID.
		/// </summary>
		public bool CompleteAllMissionRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int errorCode , int bookDetailTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3561;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,bookDetailTID);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_CompleteAllMissionRet, (Nettention.Proud.RmiID)3561);
		}

		/// <summary>
		/// Array form of the complete-all-mission reply.
		/// </summary>
		public bool CompleteAllMissionRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , int bookDetailTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3561;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,bookDetailTID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_CompleteAllMissionRet, (Nettention.Proud.RmiID)3561);
		}

		/// <summary>
		/// Activity-point reply with four fields of different widths: int error code, int total
		/// points, long tick count and double elapsed seconds. For example, 0, 120, a tick value
		/// and 35.5 are written in exactly that order after id 3562, so a reader must pull an int,
		/// an int, a long and then a double.
		/// </summary>
		public bool ConsumeActivityPointRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int errorCode , int totalActivityPoint , long lastUpdateTicks , double timePassSecond )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3562;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,totalActivityPoint);
			// The tick count is a long and must be read back as a long; reading it as an int would
			// misalign the double that follows.
			Nettention.Proud.Marshaler.Write(__msg,lastUpdateTicks);
			Nettention.Proud.Marshaler.Write(__msg,timePassSecond);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_ConsumeActivityPointRet, (Nettention.Proud.RmiID)3562);
		}

		/// <summary>
		/// Array form of the activity-point reply; the four-field order is unchanged.
		/// </summary>
		public bool ConsumeActivityPointRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , int totalActivityPoint , long lastUpdateTicks , double timePassSecond )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3562;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,totalActivityPoint);
			Nettention.Proud.Marshaler.Write(__msg,lastUpdateTicks);
			Nettention.Proud.Marshaler.Write(__msg,timePassSecond);
			return RmiSend(remotes, rmiContext, __msg, RmiName_ConsumeActivityPointRet, (Nettention.Proud.RmiID)3562);
		}

		/// <summary>
		/// Character level update with the level as a byte (0 through 255) followed by current
		/// experience as an int. For example, level 12 with 3400 experience is written as id 3563,
		/// byte 12, then int 3400.
		/// </summary>
		public bool UpdatePcLevelRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , byte level , int curExp )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3563;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,level);
			Nettention.Proud.Marshaler.Write(__msg,curExp);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdatePcLevelRet, (Nettention.Proud.RmiID)3563);
		}

		/// <summary>
		/// Sends the same level-and-experience message to each host in remotes.
		/// </summary>
		public bool UpdatePcLevelRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , byte level , int curExp )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3563;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,level);
			Nettention.Proud.Marshaler.Write(__msg,curExp);
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdatePcLevelRet, (Nettention.Proud.RmiID)3563);
		}

		/// <summary>
		/// Pet level update: the pet UID comes first so the receiver knows which pet the following
		/// byte level and int experience belong to.
		/// </summary>
		public bool UpdatePetLevelRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int petUID , byte level , int curExp )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3564;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,petUID);
			Nettention.Proud.Marshaler.Write(__msg,level);
			Nettention.Proud.Marshaler.Write(__msg,curExp);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdatePetLevelRet, (Nettention.Proud.RmiID)3564);
		}

		/// <summary>
		/// Array form of the pet level update with the same three-field order.
		/// </summary>
		public bool UpdatePetLevelRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int petUID , byte level , int curExp )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3564;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,petUID);
			Nettention.Proud.Marshaler.Write(__msg,level);
			Nettention.Proud.Marshaler.Write(__msg,curExp);
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdatePetLevelRet, (Nettention.Proud.RmiID)3564);
		}

		/// <summary>
		/// Carries only a book detail TID as an int. UpdateRaidbook has the identical payload, so
		/// id 3565 here versus 3566 there is the sole difference.
		/// </summary>
		public bool UpdateMagicbook( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int bookDetailTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3565;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,bookDetailTID);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateMagicbook, (Nettention.Proud.RmiID)3565);
		}

		/// <summary>
		/// Multi-recipient form of UpdateMagicbook.
		/// </summary>
		public bool UpdateMagicbook( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int bookDetailTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3565;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,bookDetailTID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateMagicbook, (Nettention.Proud.RmiID)3565);
		}

		/// <summary>
		/// Raid book update with a single int book detail TID, distinguished from UpdateMagicbook
		/// only by id 3566.
		/// </summary>
		public bool UpdateRaidbook( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int bookDetailTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3566;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,bookDetailTID);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateRaidbook, (Nettention.Proud.RmiID)3566);
		}

		/// <summary>
		/// Array form of UpdateRaidbook.
		/// </summary>
		public bool UpdateRaidbook( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int bookDetailTID )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3566;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,bookDetailTID);
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdateRaidbook, (Nettention.Proud.RmiID)3566);
		}

		/// <summary>
		/// Pet creation reply: error code, then a list of DbPetData, so one reply can report
		/// several pets.
		/// </summary>
		public bool CreatePetRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.DbPetData> createPet )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3567;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Shared.DataMarshaler.Write(__msg,createPet);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_CreatePetRet, (Nettention.Proud.RmiID)3567);
		}

		/// <summary>
		/// Array form of the pet creation reply.
		/// </summary>
		public bool CreatePetRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , System.Collections.Generic.List<Shared.DbPetData> createPet )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3567;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Shared.DataMarshaler.Write(__msg,createPet);
			return RmiSend(remotes, rmiContext, __msg, RmiName_CreatePetRet, (Nettention.Proud.RmiID)3567);
		}

		/// <summary>
		/// Sends one DbPetData rather than a list, with no error code; the parameter keeps the name
		/// createPet even though the message id is the pet-info update 3568.
		/// </summary>
		public bool UpdatePetInfo( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , Shared.DbPetData createPet )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3568;
			__msg.Write(__msgid);
			Shared.DataMarshaler.Write(__msg,createPet);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdatePetInfo, (Nettention.Proud.RmiID)3568);
		}

		/// <summary>
		/// Multi-recipient form of the pet-info update.
		/// </summary>
		public bool UpdatePetInfo( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , Shared.DbPetData createPet )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3568;
			__msg.Write(__msgid);
			Shared.DataMarshaler.Write(__msg,createPet);
			return RmiSend(remotes, rmiContext, __msg, RmiName_UpdatePetInfo, (Nettention.Proud.RmiID)3568);
		}

		/// <summary>
		/// Match start reply: error code, match type as an int, an address string and a port held
		/// in a ushort (0 through 65535). For example, port 7777 is written as is, after the
		/// string.
		/// </summary>
		public bool StartPvPRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , int errorCode , int pvpType , string ip , ushort port )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3569;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,pvpType);
			// The string is written between the int type and the ushort port; moving it would
			// change where the port lands in the payload.
			Nettention.Proud.Marshaler.Write(__msg,ip);
			Nettention.Proud.Marshaler.Write(__msg,port);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_StartPvPRet, (Nettention.Proud.RmiID)3569);
		}

		/// <summary>
		/// Array form of the match start reply, handy when every host in a match should get the
		/// same address and port.
		/// </summary>
		public bool StartPvPRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , int errorCode , int pvpType , string ip , ushort port )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3569;
			__msg.Write(__msgid);
			Nettention.Proud.Marshaler.Write(__msg,errorCode);
			Nettention.Proud.Marshaler.Write(__msg,pvpType);
			Nettention.Proud.Marshaler.Write(__msg,ip);
			Nettention.Proud.Marshaler.Write(__msg,port);
			return RmiSend(remotes, rmiContext, __msg, RmiName_StartPvPRet, (Nettention.Proud.RmiID)3569);
		}

		/// <summary>
		/// Ranking reply carrying a list of CharacterData as its only payload. The list is written
		/// exactly as passed, with no length check here, so any cap on entries is up to the caller.
		/// </summary>
		public bool GetPvPRankingRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.CharacterData> top50Ranking )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3570;
			__msg.Write(__msgid);
			Shared.DataMarshaler.Write(__msg,top50Ranking);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_GetPvPRankingRet, (Nettention.Proud.RmiID)3570);
		}

		/// <summary>
		/// Sends the ranking list to every host in remotes.
		/// </summary>
		public bool GetPvPRankingRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , System.Collections.Generic.List<Shared.CharacterData> top50Ranking )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3570;
			__msg.Write(__msgid);
			Shared.DataMarshaler.Write(__msg,top50Ranking);
			return RmiSend(remotes, rmiContext, __msg, RmiName_GetPvPRankingRet, (Nettention.Proud.RmiID)3570);
		}

		/// <summary>
		/// Sends a single CharacterData for the requesting player's own ranking, with no error code
		/// before it.
		/// </summary>
		public bool GetMyPvPRankingRet( Nettention.Proud.HostID remote , Nettention.Proud.RmiContext rmiContext , Shared.CharacterData myRanking )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3571;
			__msg.Write(__msgid);
			Shared.DataMarshaler.Write(__msg,myRanking);
			Nettention.Proud.HostID[] remotes = new Nettention.Proud.HostID[1];
			remotes[0] = remote;
			return RmiSend(remotes, rmiContext, __msg, RmiName_GetMyPvPRankingRet, (Nettention.Proud.RmiID)3571);
		}

		/// <summary>
		/// Array form of the own-ranking reply; this is the highest id in the set, 3571.
		/// </summary>
		public bool GetMyPvPRankingRet( Nettention.Proud.HostID[] remotes , Nettention.Proud.RmiContext rmiContext , Shared.CharacterData myRanking )
		{
			Nettention.Proud.Message __msg = new Nettention.Proud.Message();
			__msg.SimplePacketMode = base.core.IsSimplePacketMode();
			Nettention.Proud.RmiID __msgid = (Nettention.Proud.RmiID)3571;
			__msg.Write(__msgid);
			Shared.DataMarshaler.Write(__msg,myRanking);
			return RmiSend(remotes, rmiContext, __msg, RmiName_GetMyPvPRankingRet, (Nettention.Proud.RmiID)3571);
		}
	};
};
