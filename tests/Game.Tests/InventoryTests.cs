using System;
using System.Collections.Generic;
using System.IO;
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
	const int Sword = 2001, Armor = 2002, Cap = 2003, Necklace = 2004, Ring = 2005, SilverRing = 2006, Robe = 2007, RedGem = 2020;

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
	/// A new character holds its base table's items; a sale pays the sale price, an enchant
	/// spends its materials' gold and gives their exp by the exp table, two rings at their top
	/// level make the synthesis table's ring, and a jewel goes into a socket and out for its cost.
	/// The client's lists follow the items the server makes and takes.
	/// </summary>
	[Fact]
	public void ItemRequestsFollowTheItemTables()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			Account account = NewWarrior(host, "inventory-rules");
			Character character = account.Selected;
			Assert.Equal(new int[] { Sword, Armor, Cap, Necklace, Ring, Ring }, character.Items.ConvertAll((Item) => Item.ItemTID).ToArray());
			Assert.Equal(Robe, Assert.Single(KGlobalData.Ins.MyUserData.MyCharInfo.CostumeItemList).ItemTID);
			Assert.Equal(6, KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Count);

			Assert.Equal((int)ErrorCode.Success, Sell(UID(account, Necklace)));
			Assert.Equal(300, account.Wallet.Gold);
			Assert.True(RunUntil(() => KGlobalData.Ins.MyUserData.MyWallet.Gold == 300));
			Assert.False(Holds(Necklace));

			// 100 + 60 exp: level 0 asks 100, so level 1 with 60 over; the wallet pays 50 + 30.
			int sword = UID(account, Sword);
			Assert.Equal((int)ErrorCode.Success, Enchant(sword, UID(account, Armor), UID(account, Cap)));
			ItemInfo enchanted = character.Items.Find((Item) => Item.ItemUID == sword);
			Assert.Equal(1, enchanted.ItemLv);
			Assert.Equal(60, enchanted.CurExp);
			Assert.Equal(220, account.Wallet.Gold);
			Assert.False(Holds(Armor) || Holds(Cap));

			List<ItemInfo> rings = character.Items.FindAll((Item) => Item.ItemTID == Ring);
			Assert.Equal((int)ErrorCode.Success, Compose(rings[0].ItemUID, rings[1].ItemUID));
			Assert.Equal(120, account.Wallet.Gold);
			Assert.True(Holds(SilverRing));
			Assert.False(Holds(Ring));

			ItemInfo gem = new ItemInfo();
			gem.ItemUID = host.Users.NewUID();
			gem.ItemTID = RedGem;
			gem.Stack = 1;
			character.Items.Add(gem);
			Assert.Equal((int)ErrorCode.Success, Reply((done) =>
			{
				Event.Stub.InsertJemOnSocketRet = (HostID remote, RmiContext rmiContext, int errorCode) => { done(errorCode); return true; };
				Event.Proxy.InsertJemOnSocketReq(HostID.HostID_Server, RmiContext.ReliableSend, sword, gem.ItemUID, 1);
			}));
			Assert.Equal(RedGem, enchanted.Socket1);
			Assert.DoesNotContain(gem, character.Items);

			Assert.Equal((int)ErrorCode.Success, Extract(sword, 1));
			Assert.Equal(0, enchanted.Socket1);
			Assert.Equal(1, character.Items.Find((Item) => Item.ItemTID == RedGem).Stack);
			Assert.Equal(100, account.Wallet.Gold);
		}
		finally
		{
			Disconnect();
			host.Stop();
		}
	}

	/// <summary>
	/// Requests the tables or the bag refuse get their error and change nothing: an enchant
	/// without materials or with a worn one, a worn item sold, a compose of different kinds or
	/// without the gold, a jewel taken from an empty socket.
	/// </summary>
	[Fact]
	public void RefusedItemRequestsChangeNothing()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			Account account = NewWarrior(host, "inventory-refused");
			Character character = account.Selected;
			int sword = UID(account, Sword);
			Assert.Equal((int)ErrorCode.Success, Reply((done) =>
			{
				Event.Stub.EquipItemRet = (HostID remote, RmiContext rmiContext, int errorCode, int equipUID, int unringUID, byte equipPos) => { done(errorCode); return true; };
				Event.Proxy.EquipItemReq(HostID.HostID_Server, RmiContext.ReliableSend, sword, (byte)eEquipType.Weapon);
			}));

			Assert.Equal((int)ErrorCode.EmptyMaterialItem, Enchant(UID(account, Cap)));
			Assert.Equal((int)ErrorCode.EquipItem, Enchant(UID(account, Cap), sword));
			Assert.Equal((int)ErrorCode.EquipItem, Sell(sword));
			List<ItemInfo> rings = character.Items.FindAll((Item) => Item.ItemTID == Ring);
			Assert.Equal((int)ErrorCode.NotSameParts, Compose(rings[0].ItemUID, UID(account, Necklace)));
			Assert.Equal((int)ErrorCode.NotEnoughGold, Compose(rings[0].ItemUID, rings[1].ItemUID));
			Assert.Equal((int)ErrorCode.NoJemItem, Extract(sword, 1));

			Assert.Equal(6, character.Items.Count);
			Assert.Equal(0, character.Items.Find((Item) => Item.ItemTID == Cap).ItemLv);
			Assert.Equal(0, account.Wallet.Gold);
		}
		finally
		{
			Disconnect();
			host.Stop();
		}
	}
}
