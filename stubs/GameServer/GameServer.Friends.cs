// Stand-in for the game's servers: the game server's friends, their requests and friendship points.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	/// <summary>
	/// A request waits with the player asked until accepted or rejected; both players are
	/// friends then. Players online hear of what concerns them.
	/// </summary>
	public partial class GameServer
	{
		void RegisterFriends()
		{
			m_stub.FriendListReq = FriendListReq;
			m_stub.SearchFriendReq = SearchFriendReq;
			m_stub.RequestFriendReq = RequestFriendReq;
			m_stub.AcceptFriendReq = AcceptFriendReq;
			m_stub.RejectRequestedFriendReq = RejectRequestedFriendReq;
			m_stub.DeleteFriendReq = DeleteFriendReq;
			m_stub.SendFriendShipPointReq = SendFriendShipPointReq;
		}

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
					FriendData friend = other.ToFriendData();
					DateTime next;
					if (account.FriendPointTimes.TryGetValue(other.AccountUID, out next))
					{
						friend.RecvFriendPointTime = next.Ticks;
					}
					friends.Add(friend);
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

		/// <summary>
		/// A friend gets one friendship point item a day from each friend, by mail: the item of
		/// the item table whose type is friendship. The friend list shows the sender when it may
		/// send again, on this machine's clock as the client reads it.
		/// </summary>
		bool SendFriendShipPointReq(HostID remote, RmiContext rmiContext, int accountUID)
		{
			Account account = Session(remote);
			Account friend = m_host.Users.Get(accountUID);
			DateTime next;
			ErrorCode result = account == null || friend == null || !account.Friends.Contains(accountUID) ? ErrorCode.MongoDBNotFriend
				: account.FriendPointTimes.TryGetValue(accountUID, out next) && next > DateTime.Now ? ErrorCode.DontSendFriendshipPointYet
				: FriendshipItem() == null ? ErrorCode.InvalidTableID : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				account.FriendPointTimes[accountUID] = DateTime.Today.AddDays(1);
				SendMail(friend, eMailType.Friendship, FriendshipItem().TID, string.Empty, account.NickName);
			}
			m_proxy.SendFriendShipPointRet(remote, Reliable, Code(result), accountUID);
			return true;
		}

		static RecItemTable FriendshipItem()
		{
			return SingletonSD<ItemTable, int, RecItemTable>.Ins.GetList().Find((Item) => Item.Type == (byte)eItemType.Friendship);
		}
	}
}
