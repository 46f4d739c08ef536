// Stand-in for the game's servers: the game server's answers to the home screens (items, pets, rankings, billing).
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	/// <summary>
	/// Each request changes the account's state as it asks, with no prices, costs or rewards
	/// (the stand-in holds no tables); a request about something the account does not hold gets
	/// the error code the client shows for it.
	/// </summary>
	public partial class GameServer
	{
		void RegisterHome()
		{
			m_stub.SetPetPvPDeckReq = SetPetPvPDeckReq;
			m_stub.GetFriendPetRankingReq = GetFriendPetRankingReq;
			m_stub.GetPetPvPFiftyRankingReq = GetPetPvPFiftyRankingReq;

			m_stub.GetGoogleIABDevPayloadReq = GetGoogleIABDevPayloadReq;
			m_stub.GoogleIABPurchaseReq = GoogleIABPurchaseReq;
			m_stub.IOSIABPurchaseReq = IOSIABPurchaseReq;
			m_stub.ChangeGuestToSnsIdReq = ChangeGuestToSnsIdReq;
			m_stub.UserDeviceIDReq = (HostID remote, RmiContext rmiContext, string deviceID, byte osType, byte onOff) => true;
			m_stub.AlterGameOptionReq = AlterGameOptionReq;

			RegisterFriends();
			RegisterCheat();
			RegisterGuild();
			RegisterPets();
			RegisterPlay();
			RegisterRooms();
			RegisterItems();
			RegisterShop();
			RegisterQuests();
		}

		// The character selected on this connection, or null.
		Character Selected(HostID remote)
		{
			Account account = Session(remote);
			return account != null ? account.Selected : null;
		}

		static UpdateItemStack ItemStack(ItemInfo item, eItemWorkingType workingType)
		{
			UpdateItemStack stack = new UpdateItemStack();
			stack.ItemUID = item.ItemUID;
			stack.ItemTableId = item.ItemTID;
			stack.Stack = item.Stack;
			stack.ItemWorkingType = (byte)workingType;
			stack.HoleCnt = item.HoleCnt;
			stack.Socket1 = item.Socket1;
			stack.Socket2 = item.Socket2;
			stack.Option1 = item.Option1;
			stack.Option2 = item.Option2;
			stack.Option3 = item.Option3;
			return stack;
		}

		/// <summary>
		/// Puts count of the item in the selected character's bag by the item table: onto the
		/// stacks held up to the item's Stack, the rest as new items. Returns the item the last
		/// of them went to.
		/// </summary>
		ItemInfo AddItem(Account account, int itemTID, int count, List<UpdateItemStack> updates)
		{
			Character character = account.Selected;
			GiveItem(character, m_host.Users, ItemTable.Ins.GetRecord(itemTID), count, updates);
			int itemUID = updates[updates.Count - 1].ItemUID;
			return character.Items.Find((Item) => Item.ItemUID == itemUID) ?? character.Costumes.Find((Item) => Item.ItemUID == itemUID);
		}

#region # Pets
		bool SetPetPvPDeckReq(HostID remote, RmiContext rmiContext, byte deckNo, List<int> petUIDList)
		{
			Account account = Session(remote);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID
				: deckNo < 1 || deckNo > account.PetDecks.Length ? ErrorCode.IsWrongRequest
				: !petUIDList.TrueForAll((PetUID) => PetUID == 0 || account.Pets.Exists((Pet) => Pet.PetUID == PetUID)) ? ErrorCode.NotExistsPet : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.SelectedDeckNo = deckNo;
				account.PetDecks[deckNo - 1] = new List<int>(petUIDList);
			}
			m_proxy.SetPetPvPDeckRet(remote, Reliable, Code(result), petUIDList);
			return true;
		}

		PetPvPRanking PetRanking(Account account, int ranking)
		{
			PetPvPRanking info = new PetPvPRanking();
			CharacterData data = account.ToCharacterData();
			info.jobClass = data.JobClass;
			info.Level = data.Level;
			info.Nickname = account.NickName;
			info.Ranking = ranking;
			info.TotalPoint = account.PetPvPPoint;
			info.Win = (short)account.PetPvPWin;
			info.Lose = (short)account.PetPvPLose;
			info.StraightWin = (byte)account.PetPvPStraightWin;
			info.ParticipatingCnt = (short)(account.PetPvPWin + account.PetPvPLose);
			// the share of pet PvP players ranked at or above the account, as PvP's record gives it
			int place = PetPvPRank(account);
			info.PercentRanking = place < 0 ? 0.0 : (place + 1) * 100.0 / m_host.Users.FindAll((Other) => Other.PetPvPWin + Other.PetPvPLose > 0).Count;
			info.DisplayPetList = new List<DisplayPetInfo>();
			foreach (int petUID in account.PetDecks[account.SelectedDeckNo - 1])
			{
				DbPetData pet = account.Pets.Find((Pet) => Pet.PetUID == petUID);
				if (pet != null)
				{
					DisplayPetInfo shown = new DisplayPetInfo();
					shown.PetTID = pet.PetTID;
					shown.PetLv = pet.Level;
					info.DisplayPetList.Add(shown);
				}
			}
			return info;
		}

		// The most points first, ranked from 0 as the client counts.
		List<PetPvPRanking> PetRankings(List<Account> accounts)
		{
			List<PetPvPRanking> list = new List<PetPvPRanking>();
			accounts.Sort((A, B) => B.PetPvPPoint != A.PetPvPPoint ? B.PetPvPPoint.CompareTo(A.PetPvPPoint) : A.AccountUID.CompareTo(B.AccountUID));
			for (int i = 0; i < accounts.Count && i < 50; i++)
			{
				list.Add(PetRanking(accounts[i], i));
			}
			return list;
		}

		bool GetFriendPetRankingReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			List<Account> accounts = account != null ? m_host.Users.FindAll((Other) => Other == account || account.Friends.Contains(Other.AccountUID)) : new List<Account>();
			m_proxy.GetFriendPetRankingRet(remote, Reliable, PetRankings(accounts));
			return true;
		}

		bool GetPetPvPFiftyRankingReq(HostID remote, RmiContext rmiContext)
		{
			m_proxy.GetPetPvPFiftyRankingRet(remote, Reliable, PetRankings(m_host.Users.FindAll((Other) => Other.PetPvPWin + Other.PetPvPLose > 0)));
			return true;
		}
#endregion

#region # Billing and account link
		bool GetGoogleIABDevPayloadReq(HostID remote, RmiContext rmiContext, int friendAccountUID)
		{
			Account account = Session(remote);
			m_proxy.GetGoogleIABDevPayloadRet(remote, Reliable, account != null ? account.AccountUID.ToString() : string.Empty);
			return true;
		}

		// The stand-in takes no payment: every purchase answers unpaid.
		bool GoogleIABPurchaseReq(HostID remote, RmiContext rmiContext, string inAppPurchaseData, string inappDataSignature)
		{
			m_proxy.IABPurchaseRet(remote, Reliable, Code(ErrorCode.InvalidPurchased));
			return true;
		}

		bool IOSIABPurchaseReq(HostID remote, RmiContext rmiContext, string receiptData)
		{
			m_proxy.IABPurchaseRet(remote, Reliable, Code(ErrorCode.InvalidPurchased));
			return true;
		}

		bool ChangeGuestToSnsIdReq(HostID remote, RmiContext rmiContext, string snsId, byte loginType)
		{
			Account account = Session(remote);
			ErrorCode result = account == null ? ErrorCode.InvalidAccountUID
				: string.IsNullOrEmpty(snsId) ? ErrorCode.InvalidSnsId
				: FindSns(snsId, loginType) != null ? ErrorCode.ExistsAccountUID : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.SnsId = snsId;
				account.LoginType = loginType;
			}
			m_proxy.ChangeGuestToSnsIdRet(remote, Reliable, Code(result));
			return true;
		}
#endregion
	}
}
