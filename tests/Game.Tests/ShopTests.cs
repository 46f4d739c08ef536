using System;
using System.Collections.Generic;
using GameServer;
using LANLETEC;
using Net;
using Nettention.Proud;
using Shared;
using Xunit;

public class ShopTests
{
	static GameServerEvent Event
	{
		get { return TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins; }
	}

	/// <summary>
	/// A new account logged in through the client's sessions with a warrior in the lobby; returns
	/// the server's account, whose wallet the test fills.
	/// </summary>
	static Account LogInWarrior(GameServerHost host, string snsId)
	{
		int accountUID = NetworkTests.LogInNewAccount(host, snsId);
		Event.Stub.CreateCharacterRet = (HostID remote, RmiContext rmiContext, int errorCode) =>
		{
			KSingleton<KServerNetwork>.ins.FirstCreateCharacter = true;
			return true;
		};
		Event.Proxy.CreateCharacterReq(HostID.HostID_Server, RmiContext.ReliableSend, accountUID, (byte)CHARCLASS.CLASS_WARRIOR);
		Assert.True(NetworkTests.RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_LOBBY));
		return host.Users.Get(accountUID);
	}

	// Sends a shop purchase and waits for its reply.
	static int BuyShopItem(int shopTID, List<GambleItemOutput> outputs)
	{
		int result = -1;
		Event.Stub.BuyShopItemRet = (HostID remote, RmiContext rmiContext, int errorCode, List<GambleItemOutput> outputList) =>
		{
			outputs.AddRange(outputList);
			result = errorCode;
			return true;
		};
		Event.Proxy.BuyShopItemReq(HostID.HostID_Server, RmiContext.ReliableSend, shopTID);
		Assert.True(NetworkTests.RunUntil(() => result >= 0));
		return result;
	}

	static int Held(int itemTID)
	{
		ItemInfo item = KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Find((Item) => Item.ItemTID == itemTID);
		return item != null ? item.Stack : 0;
	}

	/// <summary>
	/// Issue 17: the server stand-in sells the rows of the client's shop table: the price in the
	/// row's currency reaches the client's wallet, the item its bag, a gamble box gives a draw of
	/// its group; too little gold and cash goods are refused and change nothing.
	/// </summary>
	[Fact]
	public void ShopSellsTheTableRowsForTheirCurrency()
	{
		NetworkTests.StartHome(HOMESTATE.STATE_LOGIN);
		GameServerHost host = GameServerHost.Start();
		try
		{
			Account account = LogInWarrior(host, "guest-shop");
			account.Wallet.Gold = 1300;
			RecShopTable potion = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(3032);
			RecItemTable potionItem = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(potion.ItemTID);

			List<GambleItemOutput> outputs = new List<GambleItemOutput>();
			Assert.Equal((int)ErrorCode.Success, BuyShopItem(potion.TID, outputs));
			Assert.Equal(1300 - (int)potion.PurchasePrice, KGlobalData.Ins.MyUserData.MyWallet.Gold);
			Assert.Equal((int)potionItem.Count, Held(potionItem.TID));
			Assert.Equal(potionItem.TID, Assert.Single(outputs).Value);

			// The warrior's equipment box draws the sword or the armor of its group.
			outputs.Clear();
			Assert.Equal((int)ErrorCode.Success, BuyShopItem(3001, outputs));
			Assert.Equal(100, KGlobalData.Ins.MyUserData.MyWallet.Gold);
			int drawn = Assert.Single(outputs).Value;
			Assert.Contains(drawn, new int[] { 3011, 3012 });
			Assert.Equal(1, Held(drawn));

			outputs.Clear();
			Assert.Equal((int)ErrorCode.NotEnoughGold, BuyShopItem(potion.TID, outputs));
			Assert.Empty(outputs);
			Assert.Equal(100, account.Wallet.Gold);
			Assert.Equal((int)potionItem.Count, Held(potionItem.TID));

			// Ruby for money is bought only through billing, never here.
			account.Wallet.Ruby = 5;
			Assert.Equal((int)ErrorCode.InvalidPurchased, BuyShopItem(3041, outputs));
			Assert.Equal(5, account.Wallet.Ruby);
			Assert.Equal(2, account.Selected.Items.Count);
		}
		finally
		{
			NetworkTests.DisconnectAll();
			host.Stop();
		}
	}

	/// <summary>
	/// A present is paid by the buyer and mailed to the friend; a present for money stays unpaid,
	/// and goods that are no present or a player who is no friend are refused.
	/// </summary>
	[Fact]
	public void PresentGoesToTheFriendsMail()
	{
		NetworkTests.StartHome(HOMESTATE.STATE_LOGIN);
		GameServerHost host = GameServerHost.Start();
		// A present for ruby: the shop's own presents are sold for money.
		RecShopTable gift = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(3051).Clone();
		gift.TID = 3999;
		gift.BuyType = (byte)SHOP_BUYTYPE.RUBY;
		gift.PurchasePrice = 30;
		SingletonSD<ShopTable, int, RecShopTable>.Ins.AddRecord(gift.TID, gift);
		try
		{
			Account account = LogInWarrior(host, "guest-gift");
			account.Wallet.Ruby = 40;
			Account friend = host.Users.Create();
			Account stranger = host.Users.Create();
			account.Friends.Add(friend.AccountUID);
			friend.Friends.Add(account.AccountUID);

			int result = -1;
			List<GambleItemOutput> outputs = null;
			Event.Stub.PresentShopItemRet = (HostID remote, RmiContext rmiContext, int errorCode, List<GambleItemOutput> outputList) =>
			{
				outputs = outputList;
				result = errorCode;
				return true;
			};
			Func<int, int, int> present = (int shopTID, int friendUID) =>
			{
				result = -1;
				Event.Proxy.PresentShopItemReq(HostID.HostID_Server, RmiContext.ReliableSend, shopTID, friendUID);
				Assert.True(NetworkTests.RunUntil(() => result >= 0));
				return result;
			};

			Assert.Equal((int)ErrorCode.InvalidPurchased, present(3051, friend.AccountUID));
			Assert.Equal((int)ErrorCode.ItsNotPresentItem, present(3032, friend.AccountUID));
			Assert.Equal((int)ErrorCode.MongoDBNotFriend, present(gift.TID, stranger.AccountUID));
			Assert.Empty(friend.Mails);
			Assert.Equal(40, account.Wallet.Ruby);

			Assert.Equal((int)ErrorCode.Success, present(gift.TID, friend.AccountUID));
			Assert.Equal(10, KGlobalData.Ins.MyUserData.MyWallet.Ruby);
			MailInfo mail = Assert.Single(friend.Mails);
			Assert.Equal(gift.ItemTID, mail.ItemTableId);
			Assert.Equal((byte)eMailType.Present, mail.MailType);
			Assert.Equal(account.NickName, mail.SenderName);
			Assert.Equal(gift.ItemTID, Assert.Single(outputs).Value);
			Assert.Empty(stranger.Mails);
		}
		finally
		{
			SingletonSD<ShopTable, int, RecShopTable>.Ins.Remove(gift.TID);
			NetworkTests.DisconnectAll();
			host.Stop();
		}
	}

	/// <summary>
	/// The pet table's ruby price buys a pet that joins the client's pets; too little ruby is
	/// refused.
	/// </summary>
	[Fact]
	public void PetBoughtWithRubyJoinsThePets()
	{
		NetworkTests.StartHome(HOMESTATE.STATE_LOGIN);
		GameServerHost host = GameServerHost.Start();
		try
		{
			Account account = LogInWarrior(host, "guest-pet");
			RecPetTable pet = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(3001);
			account.Wallet.Ruby = pet.SaleRuby - 1;

			int result = -1, createdTID = -1;
			Event.Stub.CreatePetByRubyRet = (HostID remote, RmiContext rmiContext, int errorCode, int outPetTID) =>
			{
				createdTID = outPetTID;
				result = errorCode;
				return true;
			};
			Event.Proxy.CreatePetByRubyReq(HostID.HostID_Server, RmiContext.ReliableSend, pet.TID);
			Assert.True(NetworkTests.RunUntil(() => result >= 0));
			Assert.Equal((int)ErrorCode.NotEnoughRuby, result);
			Assert.Empty(KGlobalData.Ins.MyUserData.PetList);

			account.Wallet.Ruby = pet.SaleRuby + 5;
			result = -1;
			Event.Proxy.CreatePetByRubyReq(HostID.HostID_Server, RmiContext.ReliableSend, pet.TID);
			Assert.True(NetworkTests.RunUntil(() => result >= 0));
			Assert.Equal((int)ErrorCode.Success, result);
			Assert.Equal(pet.TID, createdTID);
			Assert.Equal(5, KGlobalData.Ins.MyUserData.MyWallet.Ruby);
			DbPetData bought = Assert.Single(KGlobalData.Ins.MyUserData.PetList);
			Assert.Equal(pet.TID, bought.PetTID);
			Assert.Equal(1, bought.Level);
			Assert.Equal(3001, bought.LevelTID);
			Assert.Equal(account.Pets[0].PetUID, bought.PetUID);
		}
		finally
		{
			NetworkTests.DisconnectAll();
			host.Stop();
		}
	}
}
