// Stand-in for the game's servers: the game server's shop, selling from the client's own shop, gamble box, item and pet tables.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	/// <summary>
	/// Goods are sold from the rows the client lists: the price is taken in the row's currency,
	/// then the row's item, the items of its item set or the draw of its gamble box go to the
	/// buyer, or a present to the friend's mail. Money is taken only through billing, which the
	/// stand-in never completes, so goods sold for cash stay unpaid.
	/// </summary>
	public partial class GameServer
	{
		void RegisterShop()
		{
			m_stub.BuyItemReq = BuyItemReq;
			m_stub.BuyShopItemReq = BuyShopItemReq;
			m_stub.PresentShopItemReq = PresentShopItemReq;
			m_stub.CreatePetByRubyReq = CreatePetByRubyReq;
		}

		static RecShopTable ShopRow(int shopTID)
		{
			return SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(shopTID);
		}

		// The item is bought as the shop row that sells it.
		bool BuyItemReq(HostID remote, RmiContext rmiContext, int tableId)
		{
			RecShopTable row = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetItemTIDRecord(tableId);
			ErrorCode result = row == null || row.ItemType == (int)eShopItemType.Present ? ErrorCode.InvalidTableID
				: Buy(remote, Session(remote), row, new List<GambleItemOutput>());
			m_proxy.BuyItemRet(remote, Reliable, Code(result), tableId);
			return true;
		}

		bool BuyShopItemReq(HostID remote, RmiContext rmiContext, int selectTID)
		{
			RecShopTable row = ShopRow(selectTID);
			List<GambleItemOutput> outputs = new List<GambleItemOutput>();
			ErrorCode result = row == null ? ErrorCode.InvalidTableID
				: row.ItemType == (int)eShopItemType.Present ? ErrorCode.DontBuyShopItemItsPresent
				: Buy(remote, Session(remote), row, outputs);
			m_proxy.BuyShopItemRet(remote, Reliable, Code(result), outputs);
			return true;
		}

		/// <summary>
		/// The buyer pays for a present row; its item goes to the friend's mail, and to the friend
		/// at once when online.
		/// </summary>
		bool PresentShopItemReq(HostID remote, RmiContext rmiContext, int selectTID, int friendAccountUID)
		{
			Account account = Session(remote);
			Account friend = m_host.Users.Get(friendAccountUID);
			RecShopTable row = ShopRow(selectTID);
			List<GambleItemOutput> outputs = new List<GambleItemOutput>();
			ErrorCode result = row == null ? ErrorCode.InvalidTableID
				: row.ItemType != (int)eShopItemType.Present ? ErrorCode.ItsNotPresentItem
				: account == null || friend == null ? ErrorCode.NotExistsUser
				: !account.Friends.Contains(friendAccountUID) ? ErrorCode.MongoDBNotFriend
				: Pay(remote, account, row);
			if (result == ErrorCode.Success)
			{
				MailInfo mail = new MailInfo();
				mail.MailUID = m_host.Users.NewUID();
				mail.SenderName = account.NickName;
				mail.ItemType = (byte)eMailItemType.Item;
				mail.ItemTableId = row.ItemTID;
				mail.Comment = string.Empty;
				mail.IsNew = true;
				mail.SendTime = DateTime.UtcNow;
				mail.ExpireTime = mail.SendTime.AddDays(30);
				mail.MailType = (byte)eMailType.Present;
				friend.Mails.Add(mail);
				if (friend.IsOnline)
				{
					m_proxy.AddMailInfoNotify(friend.GameHostID, Reliable, new List<MailInfo>() { mail });
				}
				outputs.Add(Output(EOutputType.Item, row.ItemTID));
			}
			m_proxy.PresentShopItemRet(remote, Reliable, Code(result), outputs);
			return true;
		}

		// The pet table's ruby price buys one pet of that kind.
		bool CreatePetByRubyReq(HostID remote, RmiContext rmiContext, int petTID)
		{
			Account account = Session(remote);
			RecPetTable pet = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTID);
			ErrorCode result = pet == null ? ErrorCode.InvalidTableID
				: account == null || account.Selected == null ? ErrorCode.InvalidAccountUID
				: Pay(remote, account, eShopBuyType.Ruby, (int)pet.SaleRuby);
			if (result == ErrorCode.Success)
			{
				GivePets(remote, account, petTID, 1);
			}
			m_proxy.CreatePetByRubyRet(remote, Reliable, Code(result), result == ErrorCode.Success ? petTID : 0);
			return true;
		}

		const int GachaTenDraws = 11;

		/// <summary>
		/// Takes the row's price, then gives its goods by the row's kind: a gamble row draws from
		/// the gamble box group its ItemTID names, an equipment group row eleven of its item set's
		/// items, a custom set row the items of its item set, any other row its item.
		/// </summary>
		ErrorCode Buy(HostID remote, Account account, RecShopTable row, List<GambleItemOutput> outputs)
		{
			if (account == null || account.Selected == null)
			{
				return ErrorCode.InvalidAccountUID;
			}
			List<RecGambleBoxTable> box = SingletonSD<GambleBoxTable, int, RecGambleBoxTable>.Ins.GetList().FindAll((Row) => Row.Group == row.ItemTID);
			RecItemSetTable set = SingletonSD<ItemSetTable, int, RecItemSetTable>.Ins.GetRecord(row.ItemTID);
			RecItemTable item = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(row.ItemTID);
			bool gamble = row.ItemType == (int)eShopItemType.GambleItem || row.ItemType == (int)eShopItemType.GamblePet;
			bool isSet = row.ItemType == (int)eShopItemType.GachaTen || (row.ItemType == (int)eShopItemType.SetCostume && row.Category == 1);
			if (gamble ? box.Count == 0 : isSet ? set == null : item == null)
			{
				return ErrorCode.InvalidTableConfig;
			}
			ErrorCode result = Pay(remote, account, row);
			if (result != ErrorCode.Success)
			{
				return result;
			}

			List<UpdateItemStack> updates = new List<UpdateItemStack>();
			if (gamble)
			{
				RecGambleBoxTable drawn = Draw(box);
				if (drawn.ItemType == (byte)eGambleTypeItem.Pet)
				{
					GivePets(remote, account, drawn.Value, (int)Math.Max(drawn.Count, 1));
					// Each pet made is an output, which the client shows in turn.
					for (int i = 1; i < drawn.Count; i++)
					{
						outputs.Add(Output(EOutputType.Item, drawn.Value));
					}
				}
				else
				{
					GiveItem(remote, account, drawn.Value, (int)Math.Max(drawn.Count, 1), updates);
				}
				// The client reads a pet's table ID from the output as it reads an item's.
				outputs.Add(Output(EOutputType.Item, drawn.Value));
			}
			else if (isSet)
			{
				List<int> pieces = new List<int>(new int[] { set.ItemTID1, set.ItemTID2, set.ItemTID3, set.ItemTID4 }).FindAll((TID) => TID > 0);
				if (row.ItemType == (int)eShopItemType.GachaTen)
				{
					// Ten draws and one more, one for each card the client's effect opens, each one of the set's items.
					for (int i = 0; i < GachaTenDraws; i++)
					{
						int itemTID = pieces[Random.Shared.Next(pieces.Count)];
						GiveItem(remote, account, itemTID, 1, updates);
						outputs.Add(Output(EOutputType.Item, itemTID));
					}
				}
				else
				{
					pieces.ForEach((TID) => GiveItem(remote, account, TID, 1, updates));
					outputs.Add(Output(EOutputType.ItemSet, set.TID));
				}
			}
			else
			{
				// The item's Count is how much the goods hold: pieces, or a currency's amount.
				GiveItem(remote, account, item.TID, (int)Math.Max(item.Count, 1), updates);
				outputs.Add(Output(EOutputType.Item, item.TID));
			}
			if (updates.Count > 0)
			{
				m_proxy.UpdateItemRet(remote, Reliable, updates);
			}
			return ErrorCode.Success;
		}

		ErrorCode Pay(HostID remote, Account account, RecShopTable row)
		{
			return Pay(remote, account, (eShopBuyType)row.BuyType, (int)row.PurchasePrice);
		}

		/// <summary>
		/// Takes the price from the wallet and sends the new total; too little is refused with the
		/// currency's error. Cash is paid only through billing, which the stand-in never completes.
		/// </summary>
		ErrorCode Pay(HostID remote, Account account, eShopBuyType buyType, int price)
		{
			Wallet wallet = account.Wallet;
			switch (buyType)
			{
				case eShopBuyType.Gold:
					if (wallet.Gold < price) return ErrorCode.NotEnoughGold;
					wallet.Gold -= price;
					m_proxy.UpdateGoldRet(remote, Reliable, wallet.Gold);
					return ErrorCode.Success;
				case eShopBuyType.Ruby:
					if (wallet.Ruby < price) return ErrorCode.NotEnoughRuby;
					wallet.Ruby -= price;
					m_proxy.UpdateRubyRet(remote, Reliable, wallet.Ruby);
					return ErrorCode.Success;
				case eShopBuyType.Friendship:
					if (wallet.FriendshipPoint < price) return ErrorCode.NotEnoughFriendshipPoint;
					wallet.FriendshipPoint -= price;
					m_proxy.UpdateFriendshipRet(remote, Reliable, wallet.FriendshipPoint);
					return ErrorCode.Success;
				case eShopBuyType.Cash:
					return ErrorCode.InvalidPurchased;
				default:
					return ErrorCode.InvalidBuyType;
			}
		}

		// One row of the gamble box group, each row as likely as its Rate.
		static RecGambleBoxTable Draw(List<RecGambleBoxTable> box)
		{
			int total = 0;
			box.ForEach((Row) => total += Row.Rate);
			int roll = Random.Shared.Next(Math.Max(total, 1));
			foreach (RecGambleBoxTable row in box)
			{
				roll -= row.Rate;
				if (roll < 0)
				{
					return row;
				}
			}
			return box[box.Count - 1];
		}

		static GambleItemOutput Output(EOutputType outputType, int value)
		{
			GambleItemOutput output = new GambleItemOutput();
			output.OutputType = (byte)outputType;
			output.Value = value;
			return output;
		}

		/// <summary>
		/// Gives count of the item: count of a currency is added to the wallet and the new total
		/// sent; any other item goes to the bag as AddItem puts it.
		/// </summary>
		void GiveItem(HostID remote, Account account, int itemTID, int count, List<UpdateItemStack> updates)
		{
			RecItemTable record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemTID);
			Wallet wallet = account.Wallet;
			switch ((eItemType)record.Type)
			{
				case eItemType.Gold:
					wallet.Gold += count;
					m_proxy.UpdateGoldRet(remote, Reliable, wallet.Gold);
					return;
				case eItemType.Ruby:
					wallet.Ruby += count;
					m_proxy.UpdateRubyRet(remote, Reliable, wallet.Ruby);
					return;
				case eItemType.Friendship:
					wallet.FriendshipPoint += count;
					m_proxy.UpdateFriendshipRet(remote, Reliable, wallet.FriendshipPoint);
					return;
				case eItemType.Activity:
					wallet.ActivePoint += (short)count;
					m_proxy.UpdateActivityPointRet(remote, Reliable, wallet.ActivePoint, wallet.BonusActivePoint, wallet.LatelyUpdateActivePointTick);
					return;
				case eItemType.PvPMedal:
					wallet.PvPMedalPoint += (short)count;
					m_proxy.UpdateMedalPointRet(remote, Reliable, wallet.PvPMedalPoint, wallet.BonusPvPMedalPoint, wallet.LatelyUpdateMedalTick);
					return;
			}

			AddItem(account, itemTID, count, updates);
		}

		// New pets of the kind, made as every pet is made, join the account's pets and its pet book.
		void GivePets(HostID remote, Account account, int petTID, int count)
		{
			List<DbPetData> pets = new List<DbPetData>();
			for (int i = 0; i < count; i++)
			{
				pets.Add(CreatePet(account, account.Selected, petTID, 0));
			}
			SendNewPets(remote, pets);
		}
	}
}
