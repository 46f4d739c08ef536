// Stand-in for the game's servers: the game server's answers to mail, skills, quests, missions, tutorial, attendance and coupons, by the client's own tables.
using System;
using System.Collections.Generic;
using System.IO;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	/// <summary>
	/// Costs and rewards come from the same table files the client loads, read through its table
	/// classes: skill points and levels by the skill level and character level tables, quest,
	/// mission, tutorial and attendance rewards by theirs. Rewards of items go by mail, gold and
	/// ruby straight to the wallet; coupons are read from Coupons.txt beside the stand-in.
	/// </summary>
	public partial class GameServer
	{
		const string CouponFile = "Coupons.txt";

		void RegisterQuests()
		{
			m_stub.LoadMailReq = LoadMailReq;
			m_stub.ReadMailAllReq = ReadMailAllReq;
			m_stub.SendMailReq = SendMailReq;
			m_stub.DeleteMailReq = DeleteMailReq;
			m_stub.DetachMailItemReq = DetachMailItemReq;
			m_stub.AllDetachMailItemReq = AllDetachMailItemReq;

			m_stub.LearnSkillReq = LearnSkillReq;
			m_stub.EquipSkillReq = EquipSkillReq;
			m_stub.ResetSkillReq = ResetSkillReq;

			m_stub.ProgressQuestReq = ProgressQuestReq;
			m_stub.ProgressQuest_MultiAndReq = ProgressQuest_MultiAndReq;
			m_stub.FinishQuestReq = FinishQuestReq;
			m_stub.ProgressMissionReq = ProgressMissionReq;
			m_stub.FinishMissionReq = FinishMissionReq;
			m_stub.CompleteAllMissionReq = CompleteAllMissionReq;
			m_stub.ClearTutorialReq = ClearTutorialReq;

			m_stub.RegisterOGPCouponReq = RegisterOGPCouponReq;
			m_stub.RegisterCommonCouponReq = RegisterCommonCouponReq;
		}

		void UpdateGold(Account account)
		{
			if (account.IsOnline)
			{
				m_proxy.UpdateGoldRet(account.GameHostID, Reliable, account.Wallet.Gold);
			}
		}

		internal void UpdateRuby(Account account)
		{
			if (account.IsOnline)
			{
				m_proxy.UpdateRubyRet(account.GameHostID, Reliable, account.Wallet.Ruby);
			}
		}

#region # Mail
		/// <summary>
		/// A mail, from the game itself unless a sender is named, carrying one item of the table ID (none for 0), kept 30
		/// days; it reaches the client at once when the account is online.
		/// </summary>
		internal MailInfo SendMail(Account account, eMailType mailType, int itemTID, string comment, string sender = "GM")
		{
			MailInfo mail = new MailInfo();
			mail.MailUID = m_host.Users.NewUID();
			mail.SenderName = sender;
			mail.ItemType = (byte)(itemTID != 0 ? eMailItemType.Item : eMailItemType.None);
			mail.ItemTableId = itemTID;
			mail.Comment = comment ?? string.Empty;
			mail.IsNew = true;
			mail.SendTime = DateTime.UtcNow;
			mail.ExpireTime = mail.SendTime.AddDays(30);
			mail.MailType = (byte)mailType;
			account.Mails.Add(mail);
			if (account.IsOnline)
			{
				m_proxy.AddMailInfoNotify(account.GameHostID, Reliable, new List<MailInfo>() { mail });
			}
			return mail;
		}

		bool LoadMailReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			m_proxy.MailInfoListRet(remote, Reliable, account != null ? account.Mails : new List<MailInfo>());
			return true;
		}

		bool ReadMailAllReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			if (account != null)
			{
				account.Mails.ForEach((Mail) => Mail.IsNew = false);
				m_proxy.MailInfoListRet(remote, Reliable, account.Mails);
			}
			return true;
		}

		/// <summary>
		/// A note from one player to another, delivered at once when the receiver is online.
		/// </summary>
		bool SendMailReq(HostID remote, RmiContext rmiContext, int recvAccountID, string comment)
		{
			Account account = Session(remote);
			Account receiver = m_host.Users.Get(recvAccountID);
			if (account == null || receiver == null)
			{
				m_proxy.SendMailRet(remote, Reliable, Code(ErrorCode.NotExistsUser));
				return true;
			}

			SendMail(receiver, eMailType.ToFrom, 0, comment, account.NickName);
			m_proxy.SendMailRet(remote, Reliable, Code(ErrorCode.Success));
			return true;
		}

		bool DeleteMailReq(HostID remote, RmiContext rmiContext, int mailUID)
		{
			Account account = Session(remote);
			bool removed = account != null && account.Mails.RemoveAll((Mail) => Mail.MailUID == mailUID) > 0;
			m_proxy.DeleteMailRet(remote, Reliable, Code(removed ? ErrorCode.Success : ErrorCode.NotExistsItem), mailUID);
			return true;
		}

		/// <summary>
		/// Moves the mail's item, if it carries one, into the bag in the count its table row gives
		/// (gold, ruby, friendship points and pet stones go to the wallet), and removes the mail.
		/// </summary>
		void Detach(Account account, MailInfo mail, List<UpdateItemStack> updates, List<GambleItemOutput> outputs)
		{
			RecItemTable record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(mail.ItemTableId);
			if (mail.ItemType == (byte)eMailItemType.Item && record != null && account.Selected != null)
			{
				int count = (int)Math.Max(record.Count, 1u);
				switch ((eItemType)record.Type)
				{
					case eItemType.Gold: account.Wallet.Gold += count; UpdateGold(account); break;
					case eItemType.Ruby: account.Wallet.Ruby += count; UpdateRuby(account); break;
					case eItemType.Friendship:
						account.Wallet.FriendshipPoint += count;
						m_proxy.UpdateFriendshipRet(account.GameHostID, Reliable, account.Wallet.FriendshipPoint);
						break;
					case eItemType.PetUpgradeStone:
						account.Wallet.PetUpgradeStone += count;
						m_proxy.UpdatePetUpgradeStoneRet(account.GameHostID, Reliable, account.Wallet.PetUpgradeStone);
						break;
					default: AddItem(account, mail.ItemTableId, count, updates); break;
				}
				GambleItemOutput output = new GambleItemOutput();
				output.OutputType = (byte)EOutputType.Item;
				output.Value = mail.ItemTableId;
				outputs.Add(output);
			}
			account.Mails.Remove(mail);
		}

		bool DetachMailItemReq(HostID remote, RmiContext rmiContext, int mailUID)
		{
			Account account = Session(remote);
			MailInfo mail = account != null ? account.Mails.Find((Mail) => Mail.MailUID == mailUID) : null;
			List<UpdateItemStack> updates = new List<UpdateItemStack>();
			List<GambleItemOutput> outputs = new List<GambleItemOutput>();
			if (mail == null)
			{
				m_proxy.DetachMailItemRet(remote, Reliable, Code(ErrorCode.NotExistsItem), mailUID, outputs);
				return true;
			}

			Detach(account, mail, updates, outputs);
			m_proxy.UpdateItemRet(remote, Reliable, updates);
			m_proxy.DetachMailItemRet(remote, Reliable, Code(ErrorCode.Success), mailUID, outputs);
			return true;
		}

		bool AllDetachMailItemReq(HostID remote, RmiContext rmiContext, byte mailType)
		{
			Account account = Session(remote);
			List<int> removed = new List<int>();
			List<UpdateItemStack> updates = new List<UpdateItemStack>();
			List<GambleItemOutput> outputs = new List<GambleItemOutput>();
			if (account != null)
			{
				foreach (MailInfo mail in account.Mails.FindAll((Mail) => Mail.MailType == mailType))
				{
					Detach(account, mail, updates, outputs);
					removed.Add(mail.MailUID);
				}
				m_proxy.UpdateItemRet(remote, Reliable, updates);
			}
			m_proxy.AllDetachMailItemRet(remote, Reliable, Code(account != null ? ErrorCode.Success : ErrorCode.InvalidAccountUID), removed, outputs);
			return true;
		}
#endregion

#region # Skills
		// The points a character of the class has at the level, as the character level table gives them.
		static short TotalSkillPoint(Character character)
		{
			RecPcLevelTable level = SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.GetRecord(character.Info.Class, character.Info.Level);
			return (short)((level != null ? level.TotalPoint : 0) + character.Info.BuySkillPoint);
		}

		/// <summary>
		/// Raises the character's level to what its experience makes it by the experience table,
		/// adding the character level table's skill point of each level gained; the client hears
		/// of the points.
		/// </summary>
		internal void RaiseLevel(Account account)
		{
			CharacterInfo info = account.Selected.Info;
			int level = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.AccureExpToLevel(info.Exp);
			if (level <= info.Level)
			{
				return;
			}
			while (info.Level < level)
			{
				info.Level++;
				RecPcLevelTable row = SingletonSD<PcLevelTable, int, RecPcLevelTable>.Ins.GetRecord(info.Class, info.Level);
				info.SkillPoint += (short)(row != null ? row.SkillPoint : 0);
			}
			m_proxy.UpdateSkillPointRet(account.GameHostID, Reliable, info.SkillPoint);
		}

		// The learned skill in the same slot and group as the record, or null.
		static LearnSkillInfo SameGroup(Character character, RecSkillLevelTable record)
		{
			return character.Skills.Find((Skill) =>
			{
				RecSkillLevelTable learned = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord_ByTID(Skill.SkillTID);
				return learned != null && learned.Class == record.Class && learned.SkillType == record.SkillType
					&& learned.SlotNum == record.SlotNum && learned.SkillGroup == record.SkillGroup;
			});
		}

		/// <summary>
		/// Each listed skill TID is the level a slot is raised to: every level from the one learned
		/// up to it costs its points and needs the character's level. All of them must be payable,
		/// or none is learned.
		/// </summary>
		bool LearnSkillReq(HostID remote, RmiContext rmiContext, List<int> skillTIDList)
		{
			Character character = Selected(remote);
			List<LearnSkillInfo> learned = new List<LearnSkillInfo>();
			ErrorCode result = character == null ? ErrorCode.InvalidAccountUID : ErrorCode.Success;
			int cost = 0;
			for (int i = 0; result == ErrorCode.Success && i < skillTIDList.Count; i++)
			{
				RecSkillLevelTable record = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord_ByTID(skillTIDList[i]);
				LearnSkillInfo same = record != null ? SameGroup(character, record) : null;
				byte level = same != null ? SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord_ByTID(same.SkillTID).SkillLevel : (byte)0;
				result = record == null || record.Class != character.Info.Class ? ErrorCode.InvalidTableID
					: record.SkillLevel <= level ? ErrorCode.IsWrongRequest : ErrorCode.Success;
				for (byte next = (byte)(level + 1); result == ErrorCode.Success && next <= record.SkillLevel; ++next)
				{
					RecSkillLevelTable step = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord(record.Class, record.SkillType, record.SlotNum, record.SkillGroup, next);
					result = step == null ? ErrorCode.InvalidTableID : step.AcquirePcLevel > character.Info.Level ? ErrorCode.NotEnoughLevel : ErrorCode.Success;
					cost += step != null ? step.NeedSkillPoint : 0;
				}
			}
			if (result == ErrorCode.Success && cost > character.Info.SkillPoint)
			{
				result = ErrorCode.NotEnoughPoint;
			}
			if (result != ErrorCode.Success)
			{
				m_proxy.LearnSkillRet(remote, Reliable, Code(result), learned);
				return true;
			}

			foreach (int skillTID in skillTIDList)
			{
				LearnSkillInfo skill = SameGroup(character, SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord_ByTID(skillTID));
				if (skill == null)
				{
					skill = new LearnSkillInfo();
					character.Skills.Add(skill);
				}
				skill.SkillTID = skillTID;
				learned.Add(skill);
			}
			character.Info.SkillPoint -= (short)cost;
			m_proxy.UpdateSkillPointRet(remote, Reliable, character.Info.SkillPoint);
			m_proxy.LearnSkillRet(remote, Reliable, Code(ErrorCode.Success), learned);
			return true;
		}

		/// <summary>
		/// Each listed active skill goes to the slot its table row names; the skill worn there
		/// before comes off. The reply lists the skills just worn.
		/// </summary>
		bool EquipSkillReq(HostID remote, RmiContext rmiContext, List<int> skillTIDList)
		{
			Character character = Selected(remote);
			bool learned = character != null && skillTIDList.TrueForAll((SkillTID) =>
			{
				RecSkillLevelTable record = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord_ByTID(SkillTID);
				return record != null && record.SkillType == (byte)ESkillType.Active && character.Skills.Exists((Skill) => Skill.SkillTID == SkillTID);
			});
			List<LearnSkillInfo> equipped = new List<LearnSkillInfo>();
			if (!learned)
			{
				m_proxy.EquipSkillRet(remote, Reliable, Code(ErrorCode.NotLearnedSkill), equipped);
				return true;
			}
			foreach (int skillTID in skillTIDList)
			{
				byte slot = SingletonSD<SkillLevelTable, int, RecSkillLevelTable>.Ins.GetRecord_ByTID(skillTID).SlotNum;
				foreach (LearnSkillInfo skill in character.Skills)
				{
					if (skill.SkillTID == skillTID)
					{
						skill.EquipPos = slot;
						equipped.Add(skill);
					}
					else if (skill.EquipPos == slot)
					{
						skill.EquipPos = 0;
					}
				}
			}
			m_proxy.EquipSkillRet(remote, Reliable, Code(ErrorCode.Success), equipped);
			return true;
		}

		/// <summary>
		/// The reset costs the ruby price of the shop table's skill reset row; every learned skill
		/// goes and the level's points come back. Without the ruby nothing changes and the reply
		/// carries no points.
		/// </summary>
		bool ResetSkillReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			Character character = Selected(remote);
			if (character == null)
			{
				return true;
			}
			RecShopTable price = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(LANLETEC.SHOP_TAB.ETC, 1, LANLETEC.SHOP_BUYTYPE.RUBY);
			if (price == null || account.Wallet.Ruby < price.PurchasePrice)
			{
				m_proxy.ResetSkillRet(remote, Reliable, 0);
				return true;
			}
			account.Wallet.Ruby -= (int)price.PurchasePrice;
			UpdateRuby(account);
			character.Skills.Clear();
			character.Info.SkillPoint = TotalSkillPoint(character);
			m_proxy.ResetSkillRet(remote, Reliable, character.Info.SkillPoint);
			return true;
		}
#endregion

#region # Quests
		QuestProgressData Quest(Account account, int questTID)
		{
			QuestProgressData quest = account.Quests.Find((Quest) => Quest.QuestTID == questTID);
			if (quest == null)
			{
				quest = new QuestProgressData();
				quest.QuestTID = questTID;
				account.Quests.Add(quest);
			}
			return quest;
		}

		// The aim must be one of the quest's group in the quest tables.
		static bool IsQuestAim(int questTID, int aimTID)
		{
			RecQuestTable quest = SingletonSD<QuestTable, int, RecQuestTable>.Ins.GetRecord(questTID);
			RecQuestAimTable aim = SingletonSD<QuestAimTable, int, RecQuestAimTable>.Ins.GetRecord(aimTID);
			return quest != null && aim != null && aim.GroupID == quest.GroupID;
		}

		bool ProgressQuestReq(HostID remote, RmiContext rmiContext, int questTID, int aimTID, int targetUID)
		{
			Account account = Session(remote);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID : !IsQuestAim(questTID, aimTID) ? ErrorCode.NotExistQuest : ErrorCode.Success;
			if (result == ErrorCode.Success && !Quest(account, questTID).ClearAimList.Contains(aimTID))
			{
				Quest(account, questTID).ClearAimList.Add(aimTID);
			}
			m_proxy.ProgressQuestRet(remote, Reliable, Code(result), questTID, aimTID);
			return true;
		}

		bool ProgressQuest_MultiAndReq(HostID remote, RmiContext rmiContext, int questTID, List<QuestAim> questAimList)
		{
			Account account = Session(remote);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID
				: !questAimList.TrueForAll((Aim) => IsQuestAim(questTID, Aim.aimTID)) ? ErrorCode.NotExistQuest : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				QuestProgressData quest = Quest(account, questTID);
				foreach (QuestAim aim in questAimList)
				{
					if (!quest.ClearAimList.Contains(aim.aimTID))
					{
						quest.ClearAimList.Add(aim.aimTID);
					}
				}
			}
			m_proxy.ProgressQuest_MultiAndRet(remote, Reliable, Code(result), questTID);
			return true;
		}

		/// <summary>
		/// A quest of the OR logic is done with one aim cleared, any other with all of its aims.
		/// Its gold goes to the wallet and each reward item by mail.
		/// </summary>
		bool FinishQuestReq(HostID remote, RmiContext rmiContext, int questTID)
		{
			Account account = Session(remote);
			RecQuestTable record = SingletonSD<QuestTable, int, RecQuestTable>.Ins.GetRecord(questTID);
			QuestProgressData quest = account != null ? account.Quests.Find((Quest) => Quest.QuestTID == questTID) : null;
			ErrorCode result = quest == null || record == null ? ErrorCode.NotExistQuest : quest.IsGetPresent ? ErrorCode.AlreadyFinish : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				List<RecQuestAimTable> aims = SingletonSD<QuestAimTable, int, RecQuestAimTable>.Ins.GetList(record.GroupID);
				int cleared = aims.FindAll((Aim) => quest.ClearAimList.Contains(Aim.TID)).Count;
				bool done = record.GroupLogic == (byte)EQuestGroupLogic._2_AND ? cleared > 0 : cleared == aims.Count;
				result = done ? ErrorCode.Success : ErrorCode.IsWrongRequest;
			}
			if (result == ErrorCode.Success)
			{
				quest.IsGetPresent = true;
				account.Wallet.Gold += record.RewardGold;
				UpdateGold(account);
				SendReward(account, eMailType.Quest, record.RewardType1, record.RewardItem1, record.RewardDesc1);
				SendReward(account, eMailType.Quest, record.RewardType2, record.RewardItem2, record.RewardDesc2);
				SendReward(account, eMailType.Quest, record.RewardType3, record.RewardItem3, record.RewardDesc3);
			}
			m_proxy.FinishQuestRet(remote, Reliable, Code(result), questTID);
			return true;
		}

		// An item reward of a table row goes by mail; a row's other reward kinds send nothing.
		void SendReward(Account account, eMailType mailType, byte rewardType, int itemTID, string comment)
		{
			if (rewardType == (byte)eRewardType.Item && itemTID != 0)
			{
				SendMail(account, mailType, itemTID, comment);
			}
		}
#endregion

#region # Missions
		// Missions are kept under the book the account plays, or else the first book whose mission
		// group holds them: the requests name no book.
		static int MissionBook(Account account, RecMissionTable mission)
		{
			BattleRoom room = account.Room ?? account.PendingRoom;
			RecBookDetailTable book = room != null ? SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(room.BookTID) : null;
			if (book == null || book.MissionGID != mission.MissionGID)
			{
				book = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetList().Find((Book) => Book.MissionGID == mission.MissionGID);
			}
			return book != null ? book.TID : 0;
		}

		MissionClearedData Mission(Account account, int bookTID, int missionTID, bool create)
		{
			BookMissionCleared book;
			if (!account.Missions.TryGetValue(bookTID, out book))
			{
				book = new BookMissionCleared();
				book.BookDetailTID = bookTID;
				account.Missions.Add(bookTID, book);
			}
			MissionClearedData mission = book.MissionClearedList.Find((Mission) => Mission.MissionTID == missionTID);
			if (mission == null && create)
			{
				mission = new MissionClearedData();
				mission.MissionTID = missionTID;
				book.MissionClearedList.Add(mission);
			}
			return mission;
		}

		/// <summary>
		/// The mission's aim is met once more: its reward waits for the finish. A mission done
		/// its table's number of times takes no more.
		/// </summary>
		bool ProgressMissionReq(HostID remote, RmiContext rmiContext, int missionTID, int targetUID)
		{
			Account account = Session(remote);
			RecMissionTable record = SingletonSD<MissionTable, int, RecMissionTable>.Ins.GetRecord(missionTID);
			MissionClearedData mission = account != null && record != null ? Mission(account, MissionBook(account, record), missionTID, true) : null;
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID : mission == null ? ErrorCode.NotExistMission
				: mission.Count >= record.RepeatCount ? ErrorCode.AlreadyFinish : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				mission.IsGetPresent = false;
			}
			m_proxy.ProgressMissionRet(remote, Reliable, Code(result), missionTID);
			return true;
		}

		bool FinishMissionReq(HostID remote, RmiContext rmiContext, int missionTID)
		{
			Account account = Session(remote);
			RecMissionTable record = SingletonSD<MissionTable, int, RecMissionTable>.Ins.GetRecord(missionTID);
			MissionClearedData mission = account != null && record != null ? Mission(account, MissionBook(account, record), missionTID, false) : null;
			ErrorCode result = mission == null ? ErrorCode.NotExistMission : mission.IsGetPresent ? ErrorCode.AlreadyFinish : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				mission.IsGetPresent = true;
				mission.Count++;
				SendReward(account, eMailType.Mission, record.RewardType1, record.RewardItem1, record.goalDesc);
			}
			m_proxy.FinishMissionRet(remote, Reliable, Code(result), missionTID, mission != null ? mission.Count : (byte)0);
			return true;
		}

		// Every mission of the book done its number of times gives the book's all clear item, once.
		bool CompleteAllMissionReq(HostID remote, RmiContext rmiContext, int bookDetailTID)
		{
			Account account = Session(remote);
			RecBookDetailTable book = SingletonSD<BookDetailTable, int, RecBookDetailTable>.Ins.GetRecord(bookDetailTID);
			BookMissionCleared cleared = null;
			ErrorCode result = account == null || book == null || !account.Missions.TryGetValue(bookDetailTID, out cleared) ? ErrorCode.NotExistMission
				: cleared.IsGetAllCleared ? ErrorCode.AlreadyFinish : ErrorCode.Success;
			bool allDone = result == ErrorCode.Success && SingletonSD<MissionTable, int, RecMissionTable>.Ins.GetList_Mission(book.MissionGID).TrueForAll((Mission) =>
			{
				MissionClearedData done = cleared.MissionClearedList.Find((Data) => Data.MissionTID == Mission.TID);
				return done != null && done.IsGetPresent && done.Count >= Mission.RepeatCount;
			});
			if (result == ErrorCode.Success && !allDone)
			{
				result = ErrorCode.IsWrongRequest;
			}
			if (result == ErrorCode.Success)
			{
				cleared.IsGetAllCleared = true;
				SendReward(account, eMailType.Mission, (byte)eRewardType.Item, book.AllclearItem, "All missions cleared");
			}
			m_proxy.CompleteAllMissionRet(remote, Reliable, Code(result), bookDetailTID);
			return true;
		}
#endregion

#region # Tutorial and attendance
		/// <summary>
		/// Steps clear in the tutorial table's order; a step's reward item comes by mail.
		/// </summary>
		bool ClearTutorialReq(HostID remote, RmiContext rmiContext, int tutorialTID)
		{
			Account account = Session(remote);
			RecTutorialTable step = SingletonSD<TutorialTable, int, RecTutorialTable>.Ins.GetRecord(tutorialTID);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID : step == null ? ErrorCode.InvalidTableID
				: tutorialTID <= account.ClearTutorialTID ? ErrorCode.CompletedTutorial : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.ClearTutorialTID = tutorialTID;
				SendReward(account, eMailType.Tutorial, (byte)eRewardType.Item, step.RewardItem, step.RewardDesc);
			}
			m_proxy.ClearTutorialRet(remote, Reliable, Code(result), tutorialTID);
			return true;
		}

		/// <summary>
		/// The first login of a day counts one more day for every attendance event running; the
		/// attendance table's reward for that day comes by mail. Returns the account's attendance.
		/// </summary>
		List<AttendanceEventProgress> Attend(Account account)
		{
			DateTime today = DateTime.Now.Date;
			foreach (RecEventMasterTable master in SingletonSD<EventMasterTable, int, RecEventMasterTable>.Ins.GetList())
			{
				if (master.Type != (byte)eEventType.Attend || !KUtil.IsInPeriod(master.StartDay, master.EndDay, today.ToString("yyyyMMdd")))
				{
					continue;
				}
				AttendanceEventProgress attend = account.Attendance.Find((Attend) => Attend.eventGroup == master.TID);
				if (attend == null)
				{
					attend = new AttendanceEventProgress();
					attend.eventGroup = master.TID;
					account.Attendance.Add(attend);
				}
				if (attend.lastAttendanceDate >= today || attend.totalAttendanceDay >= master.MaxDay)
				{
					continue;
				}
				attend.lastAttendanceDate = today;
				attend.totalAttendanceDay++;
				RecEventAttendTable reward = SingletonSD<EventAttendTable, int, RecEventAttendTable>.Ins.GetList().Find((Day) => Day.Day == attend.totalAttendanceDay);
				if (reward != null)
				{
					SendReward(account, eMailType.Event, reward.RewardType, reward.RewardTID, string.Format("Attendance day {0}", attend.totalAttendanceDay));
				}
			}
			return account.Attendance;
		}
#endregion

#region # Coupons
		/// <summary>
		/// The coupon file's lines: a code, then what it gives, as "ruby COUNT", "gold COUNT" or
		/// "item TID" pairs. Null for a code the file does not hold.
		/// </summary>
		static string[] Coupon(string code)
		{
			string file = Path.Combine(AppContext.BaseDirectory, CouponFile);
			if (string.IsNullOrEmpty(code) || !File.Exists(file))
			{
				return null;
			}
			foreach (string line in File.ReadAllLines(file))
			{
				string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length > 0 && !words[0].StartsWith("#") && words[0] == code.Trim())
				{
					return words;
				}
			}
			return null;
		}

		// Gives the coupon's goods once to an account; a code used before or unknown is refused.
		ErrorCode UseCoupon(Account account, string code, ErrorCode unknown, ErrorCode used)
		{
			string[] goods = Coupon(code);
			if (account == null || goods == null)
			{
				return unknown;
			}
			if (account.UsedCoupons.Contains(goods[0]))
			{
				return used;
			}
			account.UsedCoupons.Add(goods[0]);
			for (int i = 1; i + 1 < goods.Length; i += 2)
			{
				int value = int.Parse(goods[i + 1]);
				switch (goods[i])
				{
					case "ruby": account.Wallet.Ruby += value; UpdateRuby(account); break;
					case "gold": account.Wallet.Gold += value; UpdateGold(account); break;
					case "item": SendMail(account, eMailType.Coupon, value, "Coupon " + goods[0]); break;
				}
			}
			return ErrorCode.Success;
		}

		bool RegisterOGPCouponReq(HostID remote, RmiContext rmiContext, string deviceID, string rewardKey)
		{
			m_proxy.RegisterOGPCouponRet(remote, Reliable, Code(UseCoupon(Session(remote), rewardKey, ErrorCode.InvalidOGPRewardKey, ErrorCode.DuplicateOGPTransaction)));
			return true;
		}

		bool RegisterCommonCouponReq(HostID remote, RmiContext rmiContext, string coupon)
		{
			m_proxy.RegisterCommonCouponRet(remote, Reliable, Code(UseCoupon(Session(remote), coupon, ErrorCode.InvalidCoupon, ErrorCode.UsedCoupon)));
			return true;
		}
#endregion
	}
}
