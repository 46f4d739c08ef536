using System;
using System.Collections.Generic;
using System.IO;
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
	/// A new guest account logged in through the client's sessions with a warrior in the lobby,
	/// holding the ruby given; returns the server's account.
	/// </summary>
	static Account LogInWarrior(GameServerHost host, string snsId, int ruby = 0)
	{
		int accountUID = NetworkTests.LogInNewAccount(host, snsId, snsId);
		host.Users.Get(accountUID).Wallet.Ruby = ruby;
		Event.Stub.CreateCharacterRet = (HostID remote, RmiContext rmiContext, int errorCode) =>
		{
			KSingleton<KServerNetwork>.ins.FirstCreateCharacter = true;
			return true;
		};
		Event.Proxy.CreateCharacterReq(HostID.HostID_Server, RmiContext.ReliableSend, accountUID, (byte)CHARCLASS.CLASS_WARRIOR);
		Assert.True(NetworkTests.RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_LOBBY));
		return host.Users.Get(accountUID);
	}

	/// <summary>
	/// Gold a warrior earned elsewhere: the server's account holds it, and choosing the character
	/// again loads it.
	/// </summary>
	static void Earn(Player player, string nickName, int gold)
	{
		player.Host.Users.FindByNickName(nickName).Wallet.Gold = gold;
		player.Play("tap btn_character", "wait 30", "tap Equ_Warrior_Base_Select/Body", "wait 10", "tap btn_select", "wait 60");
	}

	/// <summary>
	/// Typed at the start: a box of equipment and a potion bought with gold each lower the
	/// gold in the top bar by their table price, the result box names the box's draw and the
	/// potion, and both show in the inventory; with too little gold the purchase is refused with
	/// the error shown.
	/// </summary>
	[Fact]
	public void PlayerBuysEquipmentAndPotionWithGold()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby("Buyer", "Warrior");
				host.Users.FindByNickName("Buyer").Wallet.Ruby = 150;
				Earn(player, "Buyer", 1300);

				// The pet box for its rubies: the effect shows its two pets in turn, and Skip shows both at once and closes it.
				string shown = player.Play("tap btn_shop", "wait 5", "tap Pet_Tab", "tap StorePet(Clone)/Buy_btn", "wait 3", "tap OK_Btn");
				for (int i = 0; i < 40 && !shown.Contains("Anchor_Center/Name \"Ember Fox\""); i++)
					shown = player.Play("wait 2", "show");
				Assert.Contains("Pet_GambleEffect(Clone)/Camera/View/Anchor_Center/Count \"1/2\"", shown);
				Assert.Contains("Anchor_TopLeft/ruby/Label \"100\"", shown);
				shown = player.Play("tap Anchor_Center/Skip", "wait 3", "show", "tap ok_btn", "tap Equip_Tab", "tap Store/Camera/view/Anchor_Left/Back_Btn", "wait 10");
				Assert.Contains("Anchor_Center/Pet Card1/PetName \"Ember Fox\"", shown);
				Assert.DoesNotContain("Pet_GambleEffect", shown);

				string[] screens = player.Play("tap btn_shop", "wait 5", "show",
					"tap Item_Equip/Buy_btn", "wait 3", "tap OK_Btn", "wait 10", "show", "tap ok_btn",
					"tap Potion_Tab", "wait 3", "tap StoreItem_HPotion(Clone)/Item_Potion/Buy_btn", "wait 3", "tap OK_Btn", "wait 10", "show", "tap ok_btn",
					"tap StoreItem_HPotion(Clone)/Item_Potion/Buy_btn", "wait 3", "tap OK_Btn", "wait 10", "show",
					"tap MessageBox(Clone)/OK_Btn", "tap Store/Camera/view/Anchor_Left/Back_Btn", "wait 10", "tap btn_inven", "wait 15", "show").Split("--");
				string gold = "Anchor_TopLeft/gold/Label ";
				Assert.Contains(gold + "\"1,300\"", screens[0]);
				Assert.Contains("Equip_Panel/Grid/StoreItem_Equip/Item_Equip/price \"1,000\"", screens[0]);

				Assert.Contains(gold + "\"300\"", screens[1]);
				// The warrior's box holds the sword and the armor.
				ItemInfo box = host.Users.FindByNickName("Buyer").Selected.Items.Find((Item) => Item.ItemTID == 3011 || Item.ItemTID == 3012);
				RecItemTable drawn = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(box.ItemTID);
				Assert.Contains("ItemResultPopup/Camera/View/Anchor_Center/ItemName \"" + drawn.Name + "\"", screens[1]);

				Assert.Contains(gold + "\"100\"", screens[2]);
				Assert.Contains("ItemResultPopup/Camera/View/Anchor_Center/ItemName \"HP Potion (S)\"", screens[2]);
				Assert.Equal(5, Held(3001));

				Assert.Contains("MessageBox(Clone)/Label \"Not enough gold.\"", screens[3]);
				Assert.Contains(gold + "\"100\"", screens[3]);
				Assert.Equal(5, Held(3001));

				// Both are in the bag: the drawn equipment, and the potions in one stack of five.
				string[] bag = screens[4].Split('\n');
				string potion = Array.Find(bag, (Line) => Line.EndsWith("/Unlock/Item_icon [Icon_HPPotion]"));
				Assert.NotNull(potion);
				Assert.Contains(potion.Substring(0, potion.Length - "Item_icon [Icon_HPPotion]".Length) + "Item_Count \"5\"", screens[4]);
				Assert.Contains("Inventory/Item_Area/", potion);
				Assert.Contains("/Unlock/Item_icon [" + drawn.ItemIcon + "]", screens[4]);

				// The equipment set for its rubies: its effect opens a card for each of its eleven draws, and OK closes it.
				shown = player.Play("tap Inventory/Camera/view/Anchor_Left/Back_Btn", "wait 10", "tap btn_shop", "wait 5", "tap EquipGroup_Tab",
					"tap StoreItem_EquipGroup/Buy_btn", "wait 3", "tap OK_Btn");
				for (int i = 0; i < 60 && !shown.Contains("ItemCard10/ItemName"); i++)
					shown = player.Play("wait 2", "show");
				Assert.Contains("StoreBuyGroupItem_Effect(Clone)/Camera/View/Anchor_Center/ItemCard10/ItemName \"", shown);
				Assert.Contains("Anchor_TopLeft/ruby/Label \"0\"", shown);
				Assert.DoesNotContain("StoreBuyGroupItem_Effect", player.Play("tap StoreBuyGroupItem_Effect(Clone)/Camera/View/Anchor_Bottom/ok_btn", "wait 3", "show"));
			}
		}
		finally
		{
			host.Stop();
		}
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
	/// The server stand-in sells the rows of the client's shop table: the price in the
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
			int held = account.Selected.Items.Count;
			Assert.Equal((int)ErrorCode.InvalidPurchased, BuyShopItem(3041, outputs));
			Assert.Equal(5, account.Wallet.Ruby);
			Assert.Equal(held, account.Selected.Items.Count);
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
	/// The pet table's ruby price buys a pet that joins the client's pets, made as every pet is,
	/// with its grade's socket and in the pet book; too little ruby is refused.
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
			int held = KGlobalData.Ins.MyUserData.PetList.Count;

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
			Assert.Equal(held, KGlobalData.Ins.MyUserData.PetList.Count);

			account.Wallet.Ruby = pet.SaleRuby + 5;
			result = -1;
			Event.Proxy.CreatePetByRubyReq(HostID.HostID_Server, RmiContext.ReliableSend, pet.TID);
			Assert.True(NetworkTests.RunUntil(() => result >= 0));
			Assert.Equal((int)ErrorCode.Success, result);
			Assert.Equal(pet.TID, createdTID);
			Assert.Equal(5, KGlobalData.Ins.MyUserData.MyWallet.Ruby);
			Assert.Equal(held + 1, KGlobalData.Ins.MyUserData.PetList.Count);
			DbPetData bought = KGlobalData.Ins.MyUserData.PetList.Find((Pet) => Pet.PetTID == pet.TID);
			Assert.Equal(pet.TID, bought.PetTID);
			Assert.Equal(1, bought.Level);
			Assert.Equal(3001, bought.LevelTID);
			Assert.Equal(1, bought.SocketCnt);
			Assert.True(KGlobalData.Ins.petbook.Contains(pet.TID));
			Assert.Equal(account.Pets[held].PetUID, bought.PetUID);
		}
		finally
		{
			NetworkTests.DisconnectAll();
			host.Stop();
		}
	}

	/// <summary>
	/// Ruby for money, typed as a guest would: the client asks a guest first; linking an SNS
	/// account opens its popup and buys nothing, going on as a guest asks the server for the
	/// purchase's payload and hands it to billing, which never pays: no ruby, no success.
	/// </summary>
	[Fact]
	public void GuestRubyPurchaseGoesToBillingAndStaysUnpaid()
	{
		NetworkTests.StartHome(HOMESTATE.STATE_LOGIN);
		GameServerHost host = GameServerHost.Start();
		TextWriter errors = Console.Error;
		StringWriter log = new StringWriter();
		try
		{
			Account account = LogInWarrior(host, "guest-cash", 5);
			Console.SetError(log);
			StringWriter screen = new StringWriter();
			string buy = "tap StoreItem_Ruby(Clone)/Item/Buy_btn\nwait 3\ntap OK_Btn\nwait 5\n";
			GameStart.Play(new StringReader("tap ruby/button\nwait 5\nshow\n" + buy + "show\ntap ok_btn\nwait 5\nshow\ntap View/Cancel_Btn\nwait 3\n"), screen);
			string[] shown = screen.ToString().Split("--");
			Assert.Contains("Ruby_Panel/Ruby/Grid/StoreItem_Ruby(Clone)/Item/price \"$0.99\"", shown[0]);
			Assert.Contains("GuestAccountPopup/Camera/View/Anchor_Center/rest_btn (tap)", shown[1]);
			Assert.Contains("GuestToSNSPopup(Clone)/View/Btn_GooglePlay (tap)", shown[2]);
			Assert.DoesNotContain("not purchased", log.ToString());

			screen = new StringWriter();
			GameStart.Play(new StringReader(buy + "tap rest_btn\nwait 20\nshow\n"), screen);
			Assert.Contains("GoogleIAB: no store, 3041 is not purchased", log.ToString());
			Assert.Contains("Anchor_TopLeft/ruby/Label \"5\"", screen.ToString());
			Assert.DoesNotContain("MessageBox", screen.ToString());
			Assert.False(UINetWaitPopup.IsActive());
			Assert.Equal(5, account.Wallet.Ruby);
		}
		finally
		{
			Console.SetError(errors);
			NetworkTests.DisconnectAll();
			host.Stop();
		}
	}
}
