// Stand-in for the game's servers: the game server's answers to the home screens (items, pets, friends, rankings, billing).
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
			m_stub.PetTogetherReq = PetTogetherReq;
			m_stub.TakeOffSubPetReq = TakeOffSubPetReq;
			m_stub.SetPetPvPDeckReq = SetPetPvPDeckReq;
			m_stub.GetFriendPetRankingReq = GetFriendPetRankingReq;
			m_stub.GetPetPvPFiftyRankingReq = GetPetPvPFiftyRankingReq;

			m_stub.FriendListReq = FriendListReq;
			m_stub.SearchFriendReq = SearchFriendReq;
			m_stub.RequestFriendReq = RequestFriendReq;
			m_stub.AcceptFriendReq = AcceptFriendReq;
			m_stub.RejectRequestedFriendReq = RejectRequestedFriendReq;
			m_stub.DeleteFriendReq = DeleteFriendReq;
			m_stub.SendFriendShipPointReq = SendFriendShipPointReq;

			m_stub.GetGoogleIABDevPayloadReq = GetGoogleIABDevPayloadReq;
			m_stub.GoogleIABPurchaseReq = GoogleIABPurchaseReq;
			m_stub.IOSIABPurchaseReq = IOSIABPurchaseReq;
			m_stub.CheatReq = CheatReq;
			m_stub.ChangeGuestToSnsIdReq = ChangeGuestToSnsIdReq;
			m_stub.UserDeviceIDReq = (HostID remote, RmiContext rmiContext, string deviceID, byte osType, byte onOff) => true;
			m_stub.AlterGameOptionReq = AlterGameOptionReq;


			RegisterGuild();
			RegisterPlay();
			RegisterRooms();
			RegisterItems();
			RegisterShop();
			RegisterQuests();
			RegisterTableRequests();
		}

		/// <summary>
		/// Requests whose result only the game's tables give (prices, shop goods, enchanting,
		/// crafting, pet growth): the stand-in holds no tables, so it answers each with
		/// InvalidTableID and changes nothing.
		/// </summary>
		void RegisterTableRequests()
		{
			int noTable = Code(ErrorCode.InvalidTableID);
			m_stub.UpgradePetReq = (remote, rmiContext, srcPetUID) => { m_proxy.UpgradePetRet(remote, Reliable, noTable, srcPetUID); return true; };
			m_stub.ReturnPetToStoryReq = (remote, rmiContext, srcPetUIDList) => { m_proxy.ReturnPetToStoryRet(remote, Reliable, noTable, 0, srcPetUIDList); return true; };
			m_stub.InsertJemOnSocketToPetReq = (remote, rmiContext, srcPetUID, itemJemUID, socket) => { m_proxy.InsertJemOnSocketToPetRet(remote, Reliable, noTable, Pet(remote, srcPetUID)); return true; };
			m_stub.ExtractJemStoneToPetReq = (remote, rmiContext, srcPetUID, socket) => { m_proxy.ExtractJemStoneToPetRet(remote, Reliable, noTable, Pet(remote, srcPetUID)); return true; };
			m_stub.StrengthenPetReq = (remote, rmiContext, srcPetUID) => { m_proxy.StrengthenPetRet(remote, Reliable, noTable, Pet(remote, srcPetUID)); return true; };
			m_stub.PetCompositeReq = (remote, rmiContext, srcPetUID1, srcPetUID2) => { m_proxy.PetCompositeRet(remote, Reliable, noTable, srcPetUID1, srcPetUID2, 0); return true; };
			m_stub.UsePetItemReq = (remote, rmiContext, srcPetUID, comsumeItems) => { DbPetData pet = Pet(remote, srcPetUID); m_proxy.UsePetItemRet(remote, Reliable, noTable, srcPetUID, pet.Level, pet.CurExp); return true; };
			m_stub.CombinePetItemReq = (remote, rmiContext, petItemCombineTID) => { m_proxy.CombinePetItemRet(remote, Reliable, noTable, 0, new List<CommodityItem>()); return true; };
			m_stub.CreatePetByCollectionReq = (remote, rmiContext, petCreateTableTID) => { m_proxy.CreatePetByCollectionRet(remote, Reliable, noTable, 0, new List<CommodityItem>()); return true; };
			m_stub.OpenGuildShopReq = (remote, rmiContext) => { m_proxy.OpenGuildShopRet(remote, Reliable, noTable, new List<int>(), 0); return true; };
			m_stub.BuyGuildItemReq = (remote, rmiContext, shopTID, category) => { m_proxy.BuyGuildItemRet(remote, Reliable, noTable, shopTID); return true; };
		}

		// The account's pet of that UID, or an empty one for a reply about a pet it lacks.
		DbPetData Pet(HostID remote, int petUID)
		{
			Account account = Session(remote);
			DbPetData pet = account != null ? account.Pets.Find((Pet) => Pet.PetUID == petUID) : null;
			return pet ?? new DbPetData();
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

		// Adds one item of the table ID to the selected character's bag.
		ItemInfo AddItem(Account account, int itemTID, int count, List<UpdateItemStack> updates)
		{
			ItemInfo item = new ItemInfo();
			item.AccountUID = account.AccountUID;
			item.CharUID = account.Selected.Info.CharUID;
			item.ItemUID = m_host.Users.NewUID();
			item.ItemTID = itemTID;
			item.Stack = count;
			account.Selected.Items.Add(item);
			updates.Add(ItemStack(item, eItemWorkingType.Create));
			return item;
		}

#region # Pets
		// Slot 1 is the main pet, slot 2 the sub pet; the pet in the slot before leaves it.
		bool PetTogetherReq(HostID remote, RmiContext rmiContext, int togetherPetUID, byte equipPos)
		{
			Account account = Session(remote);
			DbPetData pet = account != null ? account.Pets.Find((Pet) => Pet.PetUID == togetherPetUID) : null;
			if (pet == null)
			{
				m_proxy.PetTogetherRet(remote, Reliable, Code(ErrorCode.NotExistsPet), togetherPetUID, equipPos, 0);
				return true;
			}
			DbPetData leave = account.Pets.Find((Pet) => Pet.EquipPos == equipPos && Pet != pet);
			if (leave != null)
			{
				leave.EquipPos = 0;
			}
			pet.EquipPos = equipPos;
			m_proxy.PetTogetherRet(remote, Reliable, Code(ErrorCode.Success), togetherPetUID, equipPos, leave != null ? leave.PetUID : 0);
			return true;
		}

		bool TakeOffSubPetReq(HostID remote, RmiContext rmiContext)
		{
			const byte SubPetPos = 2;
			Account account = Session(remote);
			DbPetData pet = account != null ? account.Pets.Find((Pet) => Pet.EquipPos == SubPetPos) : null;
			if (pet != null)
			{
				pet.EquipPos = 0;
			}
			m_proxy.TakeOffSubPetRet(remote, Reliable, Code(pet != null ? ErrorCode.Success : ErrorCode.NotEquipPet), SubPetPos);
			return true;
		}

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

		static PetPvPRanking PetRanking(Account account, int ranking)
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

#region # Friends
		bool FriendListReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			List<FriendData> friends = new List<FriendData>();
			List<FriendData> requests = new List<FriendData>();
			List<FriendData> recommends = new List<FriendData>();
			List<CharacterData> ranking = new List<CharacterData>();
			List<int> myRequests = new List<int>();
			if (account == null)
			{
				m_proxy.FrinedListRet(remote, Reliable, Code(ErrorCode.InvalidAccountUID), friends, requests, recommends, ranking, myRequests);
				return true;
			}

			foreach (Account other in m_host.Users.FindAll((Other) => Other != account && Other.Characters.Count > 0))
			{
				if (account.Friends.Contains(other.AccountUID))
				{
					friends.Add(other.ToFriendData());
					ranking.Add(other.ToCharacterData());
				}
				else if (account.FriendRequests.Contains(other.AccountUID))
				{
					requests.Add(other.ToFriendData());
				}
				else if (other.FriendRequests.Contains(account.AccountUID))
				{
					myRequests.Add(other.AccountUID);
				}
				else if (other.IsOnline && recommends.Count < 10)
				{
					recommends.Add(other.ToFriendData());
				}
			}
			ranking.Add(account.ToCharacterData());
			m_proxy.FrinedListRet(remote, Reliable, Code(ErrorCode.Success), friends, requests, recommends, ranking, myRequests);
			return true;
		}

		bool SearchFriendReq(HostID remote, RmiContext rmiContext, string nickName)
		{
			Account found = m_host.Users.FindByNickName(nickName);
			List<FriendData> list = new List<FriendData>();
			if (found != null)
			{
				list.Add(found.ToFriendData());
			}
			m_proxy.SearchFriendRet(remote, Reliable, Code(found != null ? ErrorCode.Success : ErrorCode.NotExistsUser), list);
			return true;
		}

		bool RequestFriendReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Account account = Session(remote);
			Account target = m_host.Users.Get(accountUID);
			ErrorCode result = account == null || target == null || target == account ? ErrorCode.NotExistsUser
				: account.Friends.Contains(accountUID) ? ErrorCode.AlreadyExists
				: target.FriendRequests.Contains(account.AccountUID) ? ErrorCode.MongoDBAlreadyRequest : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				target.FriendRequests.Add(account.AccountUID);
				if (target.IsOnline)
				{
					m_proxy.NotifyRequestFriendRet(target.GameHostID, Reliable, account.AccountUID);
				}
			}
			m_proxy.RequestFriendRet(remote, Reliable, Code(result), accountUID);
			return true;
		}

		bool AcceptFriendReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Account account = Session(remote);
			Account requester = m_host.Users.Get(accountUID);
			ErrorCode result = account == null || requester == null ? ErrorCode.NotExistsUser
				: !account.FriendRequests.Remove(accountUID) ? ErrorCode.MongoDBNotFindFriendData : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.Friends.Add(accountUID);
				requester.Friends.Add(account.AccountUID);
				requester.FriendRequests.Remove(account.AccountUID);
				if (requester.IsOnline)
				{
					m_proxy.NofityAcceptFriendRet(requester.GameHostID, Reliable, account.AccountUID);
				}
			}
			m_proxy.AcceptFriendRet(remote, Reliable, Code(result), accountUID);
			return true;
		}

		bool RejectRequestedFriendReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Account account = Session(remote);
			Account requester = m_host.Users.Get(accountUID);
			bool removed = account != null && account.FriendRequests.Remove(accountUID);
			if (removed && requester != null && requester.IsOnline)
			{
				m_proxy.NotifyRejectFriendRet(requester.GameHostID, Reliable, account.AccountUID);
			}
			m_proxy.RejectRequestedFriendRet(remote, Reliable, Code(removed ? ErrorCode.Success : ErrorCode.MongoDBNotFindFriendData), accountUID);
			return true;
		}

		bool DeleteFriendReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Account account = Session(remote);
			Account friend = m_host.Users.Get(accountUID);
			bool removed = account != null && account.Friends.Remove(accountUID);
			if (removed && friend != null)
			{
				friend.Friends.Remove(account.AccountUID);
			}
			m_proxy.DeleteFriendRet(remote, Reliable, Code(removed ? ErrorCode.Success : ErrorCode.MongoDBNotFriend), accountUID);
			return true;
		}

		bool SendFriendShipPointReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Account account = Session(remote);
			bool friend = account != null && account.Friends.Contains(accountUID);
			m_proxy.SendFriendShipPointRet(remote, Reliable, Code(friend ? ErrorCode.Success : ErrorCode.MongoDBNotFriend), accountUID);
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

		bool CheatReq(HostID remote, RmiContext rmiContext, string command)
		{
			m_proxy.CheatRet(remote, Reliable, Code(ErrorCode.FailedCheat));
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
