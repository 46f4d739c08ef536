using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using GameServer;
using LANLETEC;
using Net;
using Nettention.Proud;
using Shared;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	const int Sword = 2001, Armor = 2002, Cap = 2003, Necklace = 2004, Ring = 2005, Robe = 2007, RedGem = 2020;

	static GameServerEvent Event
	{
		get { return TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins; }
	}

	static bool RunUntil(Func<bool> done)
	{
		DateTime end = DateTime.UtcNow.AddSeconds(20);
		while (!done())
		{
			if (DateTime.UtcNow > end)
				return false;
			UnityPlayer.Frame();
			Thread.Sleep((int)(UnityPlayer.FrameTime * 1000));
		}
		return true;
	}

	/// <summary>
	/// A new guest account with a new warrior, logged in through the client's own sessions as the
	/// login and character screens do; returns the server's account.
	/// </summary>
	static Account NewWarrior(GameServerHost host, string snsId)
	{
		UnityPlayer.Reset();
		UnityPlayer.ResourcesPath = GameStart.FindResources(AppContext.BaseDirectory);
		UnityPlayer.PersistentDataPath = Path.Combine(Path.GetTempPath(), "inventorytests-" + Guid.NewGuid().ToString("N"));
		Singleton<TableLoader>.Ins.LoadAll();
		TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.ResetInstance();
		BalanceServerEvent.ResetInstance();
		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.ResetInstance();
		ServerSessionTemplate<FrontServerSession>.ResetInstance();
		ServerSessionTemplate<BalanceServerSession>.ResetInstance();
		ServerSessionTemplate<GameServerSession>.ResetInstance();
		KGlobalData.Ins.HomeState = HOMESTATE.STATE_LOGIN;
		new GameObject("UIHomeManager").AddComponent<CUIHomeManager>();
		UnityPlayer.Frame();

		FrontServerSession front = ServerSessionTemplate<FrontServerSession>.Ins;
		front.Connect(host.Host, (ushort)host.FrontPort, true);
		Assert.True(RunUntil(() => front.IsConnection));
		TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.UserLoginReq(snsId, E_LOGIN_TYPE.Guest, eOSType.Android);
		Assert.True(RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_SELECTSERVER));
		KGlobalData.Ins.SelectedLoginServerInfo = KGlobalData.Ins.LoginServerList[0];
		KSingleton<KServerNetwork>.ins.StartCoroutine("ConnectBalanceServer");
		Assert.True(RunUntil(() => UINickNamePopup.Ins != null));
		Event.Proxy.NewCreateNickNameReq(HostID.HostID_Server, RmiContext.ReliableSend, snsId, KGlobalData.Ins.LastSelectedAccountID);
		Assert.True(RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_CHAR_CREATEANDSELECT));

		Event.Stub.CreateCharacterRet = (HostID remote, RmiContext rmiContext, int errorCode) => true;
		Event.Proxy.CreateCharacterReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.MyUserData.AccountUID, (byte)CHARCLASS.CLASS_WARRIOR);
		Assert.True(RunUntil(() => KSingleton<KServerNetwork>.ins.LoginDataRecvComplete));
		return host.Users.Get(KGlobalData.Ins.MyUserData.AccountUID);
	}

	static void Disconnect()
	{
		ServerSessionTemplate<GameServerSession>.Ins.Disconnect();
		ServerSessionTemplate<FrontServerSession>.Ins.Disconnect();
	}

	static int UID(Account account, int itemTID)
	{
		return account.Selected.Items.Find((Item) => Item.ItemTID == itemTID).ItemUID;
	}

	static bool Holds(int itemTID)
	{
		return KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Exists((Item) => Item.ItemTID == itemTID);
	}

	// The error code of the reply to a request, once it has come back.
	static int Reply(Action<Action<int>> send)
	{
		int result = -1;
		send((errorCode) => result = errorCode);
		Assert.True(RunUntil(() => result >= 0));
		return result;
	}

	static int Sell(int itemUID)
	{
		return Reply((done) =>
		{
			Event.Stub.SellItemRet = (HostID remote, RmiContext rmiContext, int errorCode, int sellTotalGold) => { done(errorCode); return true; };
			Event.Proxy.SellItemReq(HostID.HostID_Server, RmiContext.ReliableSend, new List<SellItemInfo>() { new SellItemInfo(itemUID, 1, false) });
		});
	}

	static int Enchant(int itemUID, params int[] materialUIDs)
	{
		return Reply((done) =>
		{
			Event.Stub.BuildUpItemRet = (HostID remote, RmiContext rmiContext, int errorCode, int uid, int curExp, byte curLv) => { done(errorCode); return true; };
			Event.Proxy.BuildUpItemReq(HostID.HostID_Server, RmiContext.ReliableSend, itemUID, new List<int>(materialUIDs));
		});
	}

	static int Compose(int itemUID1, int itemUID2)
	{
		return Reply((done) =>
		{
			Event.Stub.ItemComposeRet = (HostID remote, RmiContext rmiContext, int errorCode, int uid1, int uid2, int resultTID) => { done(errorCode); return true; };
			Event.Proxy.ItemComposeReq(HostID.HostID_Server, RmiContext.ReliableSend, itemUID1, itemUID2);
		});
	}

	static int Extract(int itemUID, byte socket)
	{
		return Reply((done) =>
		{
			Event.Stub.ExtractJemStoneRet = (HostID remote, RmiContext rmiContext, int errorCode) => { done(errorCode); return true; };
			Event.Proxy.ExtractJemStoneReq(HostID.HostID_Server, RmiContext.ReliableSend, itemUID, socket);
		});
	}

	/// <summary>
	/// A new character holds its base table's items, each in the count the item table gives; an
	/// enchant's exp runs over a level into the next by the exp table, and ten gems make one of
	/// the next level. The client's lists follow the items the server makes and takes.
	/// </summary>
	[Fact]
	public void ItemRequestsFollowTheItemTables()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			Account account = NewWarrior(host, "inventory-rules");
			Character character = account.Selected;
			Assert.Equal(new int[] { Sword, Armor, Cap, Necklace, Ring, Ring }, character.Items.ConvertAll((Item) => Item.ItemTID).GetRange(0, 6).ToArray());
			Assert.Equal(Robe, Assert.Single(KGlobalData.Ins.MyUserData.MyCharInfo.CostumeItemList).ItemTID);
			Assert.Equal(character.Items.Count, KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Count);
			account.Wallet.Gold = 200;

			// 100 + 60 exp: level 0 asks 100, so level 1 with 60 over; the wallet pays 50 + 30.
			int exp = -1, level = -1;
			Assert.Equal((int)ErrorCode.Success, Reply((done) =>
			{
				Event.Stub.BuildUpItemRet = (HostID remote, RmiContext rmiContext, int errorCode, int uid, int curExp, byte curLv) =>
				{
					exp = curExp;
					level = curLv;
					done(errorCode);
					return true;
				};
				Event.Proxy.BuildUpItemReq(HostID.HostID_Server, RmiContext.ReliableSend, UID(account, Sword), new List<int>() { UID(account, Armor), UID(account, Cap) });
			}));
			Assert.Equal(60, exp);
			Assert.Equal(1, level);
			Assert.Equal(120, account.Wallet.Gold);
			Assert.True(RunUntil(() => KGlobalData.Ins.MyUserData.MyWallet.Gold == 120));
			Assert.False(Holds(Armor) || Holds(Cap));

			ItemInfo gems = new ItemInfo();
			gems.ItemUID = host.Users.NewUID();
			gems.ItemTID = RedGem;
			gems.Stack = 12;
			character.Items.Add(gems);
			Assert.Equal((int)ErrorCode.Success, Reply((done) =>
			{
				Event.Stub.JemStoneComposeRet = (HostID remote, RmiContext rmiContext, int errorCode) => { done(errorCode); return true; };
				Event.Proxy.JemStoneComposeReq(HostID.HostID_Server, RmiContext.ReliableSend, gems.ItemUID);
			}));
			Assert.Equal(2, gems.Stack);
			Assert.Equal(1, character.Items.Find((Item) => Item.ItemTID == RedGem + 1).Stack);
			Assert.Equal(100, account.Wallet.Gold);
			Assert.True(RunUntil(() => Holds(RedGem + 1)));
		}
		finally
		{
			Disconnect();
			host.Stop();
		}
	}

	/// <summary>
	/// Requests the tables or the bag refuse get their error and change nothing: an enchant with
	/// a worn material, a worn item sold, a compose of different kinds or without the gold, a
	/// jewel taken from an empty socket.
	/// </summary>
	[Fact]
	public void RefusedItemRequestsChangeNothing()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			Account account = NewWarrior(host, "inventory-refused");
			Character character = account.Selected;
			int held = character.Items.Count;
			account.Wallet.Gold = 0;
			int sword = UID(account, Sword);
			Assert.Equal((int)ErrorCode.Success, Reply((done) =>
			{
				Event.Stub.EquipItemRet = (HostID remote, RmiContext rmiContext, int errorCode, int equipUID, int unringUID, byte equipPos) => { done(errorCode); return true; };
				Event.Proxy.EquipItemReq(HostID.HostID_Server, RmiContext.ReliableSend, sword, (byte)eEquipType.Weapon);
			}));

			Assert.Equal((int)ErrorCode.EquipItem, Enchant(UID(account, Cap), sword));
			Assert.Equal((int)ErrorCode.EquipItem, Sell(sword));
			List<ItemInfo> rings = character.Items.FindAll((Item) => Item.ItemTID == Ring);
			Assert.Equal((int)ErrorCode.NotSameParts, Compose(rings[0].ItemUID, UID(account, Necklace)));
			Assert.Equal((int)ErrorCode.NotEnoughGold, Compose(rings[0].ItemUID, rings[1].ItemUID));
			Assert.Equal((int)ErrorCode.NoJemItem, Extract(sword, 1));

			Assert.Equal(held, character.Items.Count);
			Assert.Equal(0, character.Items.Find((Item) => Item.ItemTID == Cap).ItemLv);
			Assert.Equal(0, account.Wallet.Gold);
		}
		finally
		{
			Disconnect();
			host.Stop();
		}
	}

	// What the last `show` printed.
	static string LastShow(string screen)
	{
		string[] shows = screen.Split(new string[] { "--\n" }, StringSplitOptions.RemoveEmptyEntries);
		return shows[shows.Length - 1];
	}

	// The bag's slot that shows the icon: the item list names each slot by its item's UID.
	static string Slot(string screen, string icon)
	{
		Match slot = Regex.Match(screen, @"(Item_Area/\d+)/Unlock/Item_icon \[" + icon + @"\]");
		Assert.True(slot.Success, icon + " is not in the bag:\n" + screen);
		return slot.Groups[1].Value;
	}

	const string Desc = "Inventory_ItemDesc/Camera/view/Anchor_Right/";
	const string Gold = "Anchor_TopLeft/gold/Label ";

	/// <summary>
	/// Typed at the start: in the inventory a new warrior wears its sword and the attack
	/// on the screen rises, takes it off, sells its necklace for the top bar's gold, enchants the
	/// sword with its armor, composes its two rings under the compose popup's title, and puts a
	/// jewel into the sword and takes it out again, the open socket window showing each step; the
	/// potions' descriptions name their heal.
	/// </summary>
	[Fact]
	public void PlayerUsesTheInventoryFromTheLobby()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby("Keeper");
				// A jewel the warrior has found (no table gives one to a new character); choosing
				// the character again loads it.
				ItemInfo gem = new ItemInfo();
				gem.ItemUID = host.Users.NewUID();
				gem.ItemTID = RedGem;
				gem.Stack = 1;
				host.Users.FindByNickName("Keeper").Selected.Items.Add(gem);
				// and a potion of each kind, as the shop sells them
				host.Users.FindByNickName("Keeper").Selected.Items.Add(new ItemInfo { ItemUID = host.Users.NewUID(), ItemTID = 3001, Stack = 1 });
				host.Users.FindByNickName("Keeper").Selected.Items.Add(new ItemInfo { ItemUID = host.Users.NewUID(), ItemTID = 3002, Stack = 1 });
				host.Users.FindByNickName("Keeper").Wallet.Gold = 0;
				player.Play("tap btn_character", "wait 30", "tap Equ_Warrior_Base_Select/Body", "wait 10", "tap btn_select", "wait 60");

				string screen = LastShow(player.Play("tap btn_inven", "wait 20", "show"));
				Assert.Contains("APStatus/Value1 \"50\"", screen);
				string sword = Slot(screen, "Icon_TrainingSword"), armor = Slot(screen, "Icon_LeatherArmor"), necklace = Slot(screen, "Icon_CopperNecklace");
				string ring = Slot(screen, "Icon_CopperRing"), jewel = Slot(screen, "Icon_RedGem1");
				string otherRing = Slot(screen.Replace(ring + "/", string.Empty), "Icon_CopperRing");

				// each potion's description names its heal: the health potion's 100 of the 500 HP, the mana potion's 100 of the 100 MP
				screen = LastShow(player.Play("tap " + Slot(screen, "Icon_HPPotion"), "wait 5", "show"));
				Assert.Contains(Desc + "Item_Stats/stats \"HP recovery\"", screen);
				Assert.Contains(Desc + "Item_Stats/value \"20%\"", screen);
				screen = LastShow(player.Play("tap " + Desc + "close_btn", "wait 5", "tap " + Slot(screen, "Icon_MPPotion"), "wait 5", "show"));
				Assert.Contains(Desc + "Item_Stats/stats \"MP recovery\"", screen);
				Assert.Contains(Desc + "Item_Stats/value \"100%\"", screen);
				player.Play("tap " + Desc + "close_btn", "wait 5");

				screen = LastShow(player.Play("tap " + sword, "wait 5", "tap " + Desc + "equip_btn", "wait 15", "show"));
				Assert.Contains("APStatus/Value1 \"50 [FFD085]+ 20[-]\"", screen);
				Assert.Contains("slot_weapon/Unlock/Item_icon [Icon_TrainingSword]", screen);
				screen = LastShow(player.Play("tap " + Desc + "disarm_btn", "wait 15", "tap " + Desc + "close_btn", "wait 5", "show"));
				Assert.Contains("APStatus/Value1 \"50\"", screen);
				Assert.DoesNotContain("slot_weapon/Unlock/Item_icon", screen);

				screen = LastShow(player.Play("tap " + necklace, "wait 5", "tap " + Desc + "sell_btn", "wait 5", "tap ItemSellPopup/Camera/View/Anchor_Center/ok_btn",
					"wait 15", "tap ItemSellPopup_check/Camera/View/Anchor_Center/ok_btn", "wait 5", "show"));
				Assert.Contains(Gold + "\"300\"", screen);
				Assert.DoesNotContain("[Icon_CopperNecklace]", screen);

				screen = LastShow(player.Play("tap " + sword, "wait 5", "tap " + Desc + "enchant_btn", "wait 5", "tap " + armor, "wait 5", "tap item_enchant_btn", "wait 15", "show"));
				Assert.Contains("ItemResultPopup/Camera/View/Anchor_Center/Slot_Item/Unlock/EnchantValue \"+1\"", screen);
				Assert.Contains(Gold + "\"250\"", screen);
				Assert.DoesNotContain("[Icon_LeatherArmor]", screen);

				screen = LastShow(player.Play("tap ItemResultPopup/Camera/View/Anchor_Center/ok_btn", "wait 5", "tap item_enchant/close_btn", "wait 5",
					"tap " + ring, "wait 5", "tap " + Desc + "compound_btn", "wait 5", "tap " + otherRing, "wait 5", "tap Btn_Combination", "wait 90", "show"));
				Assert.Contains(sword + "/Unlock/EnchantValue \"+1\"", screen);
				Assert.Contains("ItemResultPopup/Camera/View/Anchor_Center/Title \"Compose\"", screen);
				Assert.Contains("ItemResultPopup/Camera/View/Anchor_Center/ItemName \"Silver Ring\"", screen);
				Assert.Contains(Gold + "\"150\"", screen);
				Assert.DoesNotContain("[Icon_CopperRing]", screen);

				screen = LastShow(player.Play("tap ItemResultPopup/Camera/View/Anchor_Center/ok_btn", "wait 5", "tap " + sword, "wait 5", "tap " + Desc + "gem_btn", "wait 5",
					"tap " + jewel, "wait 5", "tap Inventory_JewalDesc(Clone)/Camera/view/Anchor_Right/equip_btn", "wait 15", "show"));
				// the open socket window shows the socket as it is after each step
				Assert.Contains("Inventory_jewalEquip(Clone)/Camera/view/Anchor_Left/slot_item1/Unlock/Item_icon [Icon_RedGem1]", screen);
				Assert.DoesNotContain(jewel + "/", screen);
				screen = LastShow(player.Play("tap Inventory_jewalEquip(Clone)/Camera/view/Anchor_Left/slot_item1", "wait 5", "tap Inventory_JewalDesc(Clone)/Camera/view/Anchor_Right/out_btn",
					"wait 5", "tap ItemJewalOutPopup/Camera/View/Anchor_Center/ok_btn", "wait 15", "show"));
				Assert.Contains("ItemResultPopup/Camera/View/Anchor_Center/Title \"Jewel taken out\"", screen);
				Assert.Contains("Inventory_jewalEquip(Clone)/Camera/view/Anchor_Left/slot_item1 (tap)", screen);
				Assert.DoesNotContain("Inventory_jewalEquip(Clone)/Camera/view/Anchor_Left/slot_item1/Unlock/Item_icon", screen);
				Assert.Contains(Gold + "\"130\"", screen);
				Assert.Contains("/Unlock/Item_icon [Icon_RedGem1]", screen.Replace("ItemResultPopup/Camera/View/Anchor_Center/Slot_Item", string.Empty));
			}
		}
		finally
		{
			host.Stop();
		}
	}

	/// <summary>
	/// The mistakes the inventory's code checks show their messages, and the bag stays as it
	/// was: a worn item picked for sale, an enchant without materials, a worn item or the item
	/// itself picked as its enchant material.
	/// </summary>
	[Fact]
	public void MistakesInTheInventoryShowTheirMessages()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby("Careless");
				string screen = LastShow(player.Play("tap btn_inven", "wait 20", "show"));
				string sword = Slot(screen, "Icon_TrainingSword"), cap = Slot(screen, "Icon_LeatherCap");
				const string Message = "MessageBox(Clone)/Label ";

				screen = LastShow(player.Play("tap " + sword, "wait 5", "tap " + Desc + "equip_btn", "wait 15", "tap " + Desc + "close_btn", "wait 5",
					"tap Btn_Select", "wait 5", "tap " + sword, "wait 5", "show"));
				Assert.Contains(Message + "\"A worn item cannot be sold.\"", screen);
				Assert.Contains("ItemSelectFunction/Select_Value \"0/10\"", screen);

				screen = LastShow(player.Play("tap MessageBox(Clone)/OK_Btn", "wait 5", "tap Btn_Select_Cancel", "wait 5",
					"tap " + cap, "wait 5", "tap " + Desc + "enchant_btn", "wait 5", "tap item_enchant_btn", "wait 15", "show"));
				Assert.Contains(Message + "\"Choose the materials to enchant with.\"", screen);

				screen = LastShow(player.Play("tap MessageBox(Clone)/OK_Btn", "wait 5", "tap " + sword, "wait 5", "show"));
				Assert.Contains(Message + "\"A worn item cannot be used as a material.\"", screen);
				screen = LastShow(player.Play("tap MessageBox(Clone)/OK_Btn", "wait 5", "tap " + cap, "wait 5", "show"));
				Assert.Contains(Message + "\"The item being enchanted cannot be its own material.\"", screen);
				Assert.Contains("item_enchant/enchantGold \"0\"", screen);
				Assert.DoesNotContain("item_enchant/slot_item1/Unlock/Item_icon", screen);
				Assert.Contains(Gold + "\"20,000\"", screen);
			}
		}
		finally
		{
			host.Stop();
		}
	}
}
