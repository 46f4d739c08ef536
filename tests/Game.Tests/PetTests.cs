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
using Xunit.Abstractions;

public class PetTests
{
	readonly ITestOutputHelper m_out;

	public PetTests(ITestOutputHelper output)
	{
		m_out = output;
	}

	static void StartHome()
	{
		UnityPlayer.Reset();
		UnityPlayer.ResourcesPath = GameStart.FindResources(AppContext.BaseDirectory);
		UnityPlayer.PersistentDataPath = Path.Combine(Path.GetTempPath(), "pettests-" + Guid.NewGuid().ToString("N"));
		Singleton<TableLoader>.Ins.LoadAll();

		DisconnectAll();
		TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.ResetInstance();
		BalanceServerEvent.ResetInstance();
		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.ResetInstance();
		TemplateServerEvent<ChatServerEvent, ChattingS2C.Stub, ChattingC2S.Proxy>.ResetInstance();
		ServerSessionTemplate<FrontServerSession>.ResetInstance();
		ServerSessionTemplate<BalanceServerSession>.ResetInstance();
		ServerSessionTemplate<GameServerSession>.ResetInstance();
		ServerSessionTemplate<ChatServerSession>.ResetInstance();

		KGlobalData.Ins.HomeState = HOMESTATE.STATE_LOGIN;
		new GameObject("UIHomeManager").AddComponent<CUIHomeManager>();
		UnityPlayer.Frame();
	}

	static void DisconnectAll()
	{
		ServerSessionTemplate<FrontServerSession>.Ins.Disconnect();
		ServerSessionTemplate<BalanceServerSession>.Ins.Disconnect();
		ServerSessionTemplate<GameServerSession>.Ins.Disconnect();
		ServerSessionTemplate<ChatServerSession>.Ins.Disconnect();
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

	static void Wait(int frames)
	{
		RunUntil(() => --frames < 0);
	}

	static void ToLobby(GameServerHost host)
	{
		FrontServerSession front = ServerSessionTemplate<FrontServerSession>.Ins;
		front.Connect(host.Host, (ushort)host.FrontPort, true);
		Assert.True(RunUntil(() => front.IsConnection));
		TemplateServerEvent<FrontServerEvent, FrontS2C.Stub, FrontProxy>.Ins.UserLoginReq("guest-pets", E_LOGIN_TYPE.Guest, eOSType.Android);
		Assert.True(RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_SELECTSERVER));
		KGlobalData.Ins.SelectedLoginServerInfo = KGlobalData.Ins.LoginServerList[0];
		KSingleton<KServerNetwork>.ins.StartCoroutine("ConnectBalanceServer");
		Assert.True(RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_CHAR_CREATEANDSELECT));
		GameServerEvent Event = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins;
		Event.Stub.CreateCharacterRet = (HostID remote, RmiContext rmiContext, int errorCode) =>
		{
			KSingleton<KServerNetwork>.ins.FirstCreateCharacter = true;
			return true;
		};
		Event.Proxy.CreateCharacterReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.MyUserData.AccountUID, (byte)CHARCLASS.CLASS_WIZARD);
		Assert.True(RunUntil(() => CUIHomeManager.Ins.HomeState == HOMESTATE.STATE_LOBBY));
	}

	static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	static GameObject Find(string path)
	{
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			string full = PathOf(t);
			if (t.gameObject.activeInHierarchy && (full == path || full.EndsWith("/" + path)))
				return t.gameObject;
		}
		throw new Exception("nothing at " + path);
	}

	static void Tap(string path)
	{
		GameObject go = Find(path);
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Wait(10);
	}

	void Show()
	{
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			if (!t.gameObject.activeInHierarchy)
				continue;
			UILabel label = t.GetComponent<UILabel>();
			UISprite sprite = t.GetComponent<UISprite>();
			if (label != null && !string.IsNullOrEmpty(label.text))
				m_out.WriteLine(PathOf(t) + " \"" + label.text + "\"");
			else if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
				m_out.WriteLine(PathOf(t) + " [" + sprite.spriteName + "]");
		}
	}

	[Fact]
	public void PetScreensAgainstTheServer()
	{
		StartHome();
		GameServerHost host = GameServerHost.Start();
		try
		{
			ToLobby(host);
			List<DbPetData> pets = KGlobalData.Ins.MyUserData.PetList;
			Assert.Equal(3, pets.Count);
			DbPetData main = KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN);
			Assert.Equal(4001, main.PetTID);
			Assert.Equal(20000, KGlobalData.Ins.MyUserData.MyWallet.Gold);
			Assert.True(KGlobalData.Ins.petbook.Contains(4002));

			CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PETINVEN;
			Wait(10);
			DbPetData frost = pets.Find((Pet) => Pet.PetTID == 4002);
			DbPetData frost2 = pets.FindLast((Pet) => Pet.PetTID == 4002);
			Tap(frost.PetUID.ToString());
			Show();
			// beside the character as the sub pet, then off
			Tap("Equip_btn");
			Tap("Bravo_Frame");
			Tap("Btn_Ok");
			Assert.Equal(2, KGlobalData.Ins.MyUserData.GetPetData(frost.PetUID).EquipPos);
			Tap("Btn_Selected");
			Tap("Bravo_Frame");
			Tap("Btn_Cancel");
			Assert.Equal(0, KGlobalData.Ins.MyUserData.GetPetData(frost.PetUID).EquipPos);
			m_out.WriteLine("---- take off");
			Show();
			// growth
			Tap(frost.PetUID.ToString());
			Tap("Grown_btn");
			ItemInfo snack = KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Find((Item) => Item.ItemTID == 4001);
			Tap(snack.ItemUID.ToString());
			Tap("Plus_Btn");
			Tap("Plus_Btn");
			Tap("ok_btn");
			m_out.WriteLine("---- grown");
			Show();
			Tap("Pet_Grown(Clone)/Camera/view/Anchor_Left/Grown_btn");
			Wait(90);
			m_out.WriteLine("---- fed");
			Show();
			Assert.Equal(2, KGlobalData.Ins.MyUserData.GetPetData(frost.PetUID).Level);
			// enchant
			Tap("Pet_Grown(Clone)/Camera/view/Anchor_Left/Close_btn");
			Tap(frost.PetUID.ToString());
			Tap("Enchant_btn");
			m_out.WriteLine("---- enchant");
			Show();
			Tap("Pet_Enchant(Clone)/Camera/view/Anchor_Center/Enchant_btn");
			Wait(30);
			m_out.WriteLine("---- enchanted");
			Show();
			Assert.Equal(1, KGlobalData.Ins.MyUserData.GetPetData(frost.PetUID).Strengthen);
			Tap("Pet_Enchant(Clone)/Camera/view/Anchor_Center/Close_btn");
			// the second frost pup grows and is enchanted too
			Tap(frost2.PetUID.ToString());
			Tap("Grown_btn");
			Tap(snack.ItemUID.ToString());
			Tap("Plus_Btn");
			Tap("Plus_Btn");
			Tap("ok_btn");
			Tap("Pet_Grown(Clone)/Camera/view/Anchor_Left/Grown_btn");
			Wait(90);
			Tap("Pet_Grown(Clone)/Camera/view/Anchor_Left/Close_btn");
			Tap(frost2.PetUID.ToString());
			Tap("Enchant_btn");
			Tap("Pet_Enchant(Clone)/Camera/view/Anchor_Center/Enchant_btn");
			Wait(30);
			Tap("Pet_Enchant(Clone)/Camera/view/Anchor_Center/Close_btn");
			// compose
			Tap("Btn_Evolution");
			Tap(frost.PetUID.ToString());
			Tap(frost.PetUID.ToString());
			m_out.WriteLine("---- same pet twice");
			Show();
			Tap(frost2.PetUID.ToString());
			m_out.WriteLine("---- compose");
			Show();
			Tap("Btn_Combination");
			Wait(60);
			m_out.WriteLine("---- composed");
			Show();
			Assert.Contains(pets, (Pet) => Pet.PetTID == 4004);
			// the book and a pet made from its materials
			Tap("Btn_Collection");
			Wait(10);
			m_out.WriteLine("---- book");
			Show();
			Tap("Pet_Book/ScrollView_CollectionNo/Grid/4001");
			Wait(10);
			m_out.WriteLine("---- book desc");
			Show();
			Tap("MakeByItem_Btn");
			Tap("ok_btn");
			Wait(30);
			m_out.WriteLine("---- made");
			Show();
			Tap("OK_Btn");
			Tap("Pet_BookDesc/Camera/view/Anchor_Center/Back_Btn");
			Tap("Pet_Book/View/Anchor_Left/Back_Btn");
			Wait(10);
			DbPetData ember2 = pets.FindLast((Pet) => Pet.PetTID == 4001);
			Assert.NotEqual(main, ember2);
			// the main pet is not upgraded; the other one is, once grown
			Tap(main.PetUID.ToString());
			Tap("Evolution_btn");
			m_out.WriteLine("---- main upgrade");
			Show();
			Tap("OK_Btn");
			Tap(ember2.PetUID.ToString());
			Tap("Grown_btn");
			Tap(snack.ItemUID.ToString());
			Tap("Plus_Btn");
			Tap("Plus_Btn");
			Tap("ok_btn");
			Tap("Pet_Grown(Clone)/Camera/view/Anchor_Left/Grown_btn");
			Wait(90);
			Tap("Pet_Grown(Clone)/Camera/view/Anchor_Left/Close_btn");
			Tap(ember2.PetUID.ToString());
			Tap("Evolution_btn");
			m_out.WriteLine("---- upgrade");
			Show();
			Tap("Upgrade_btn");
			Wait(30);
			m_out.WriteLine("---- upgraded");
			Show();
			Tap("OK_Btn");
			Assert.Contains(pets, (Pet) => Pet.PetTID == 4003);
			// a pet returns to the story
			DbPetData hound = pets.Find((Pet) => Pet.PetTID == 4004);
			Tap(hound.PetUID.ToString());
			Tap("Cleanup_btn");
			Tap("ok_btn");
			Wait(30);
			m_out.WriteLine("---- returned");
			Show();
			Tap("ok_btn");
			// pet items combined
			Tap("Btn_ItemCombine");
			Wait(5);
			m_out.WriteLine("---- combine box");
			Show();
			Tap("Grid/Pet_CombineSlot(Clone)");
			Tap("Btn_Combine");
			Wait(30);
			m_out.WriteLine("---- combined");
			Show();
			m_out.WriteLine("snack " + snack.Stack + " " + KGlobalData.Ins.MyUserData.MyCharInfo.GetItemInfo(snack.ItemUID).Stack + " gold " + KGlobalData.Ins.MyUserData.MyWallet.Gold);
		}
		finally
		{
			DisconnectAll();
			host.Stop();
		}
	}
}
