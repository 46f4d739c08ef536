using GameServer;
using Shared;
using Xunit;

/// <summary>
/// Jewels in a pet, a pet bought
/// with ruby from the pet book, and the stage reward's roulette, each typed at the start.
/// </summary>
public class PetAndRouletteTests
{
	const string Equip = "Inventory_jewalEquip(Clone)/Camera/view/Anchor_Left/", Jewel = "Inventory_JewalDesc(Clone)/Camera/view/Anchor_Right/";

	// A new warrior in the lobby; the account is changed on the server and the character chosen
	// again to load it.
	static Account Enter(Player player, System.Action<Account> change)
	{
		player.EnterLobby("Keeper");
		Account account = player.Host.Users.FindByNickName("Keeper");
		change(account);
		player.Play("tap btn_character", "wait 30", "tap Equ_Warrior_Base_Select/Body", "wait 10", "tap btn_select", "wait 60");
		return account;
	}

	/// <summary>
	/// A jewel the pet screen picks goes into the pet's first socket and is taken out again
	/// into the bag.
	/// </summary>
	[Fact]
	public void JewelGoesIntoAPetAndOut()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				ItemInfo gem = new ItemInfo { ItemUID = host.Users.NewUID(), ItemTID = 2020, Stack = 1 };
				Account account = Enter(player, (Account) =>
				{
					Account.Selected.Items.Add(gem);
					Account.Pets[1].SocketCnt = 2;
				});
				DbPetData pet = account.Pets[1];
				string screen = player.Play("tap btn_pet", "wait 10", "tap Inven_Area/" + pet.PetUID, "wait 5", "tap Jewal_btn", "wait 5", "tap Inven_Area/" + gem.ItemUID, "wait 5",
					"tap " + Jewel + "equip_btn", "wait 15", "show");
				Assert.Contains(Equip + "slot_item1/Unlock/Item_icon [Icon_RedGem1]", screen);
				Assert.Equal(gem.ItemTID, pet.Socket1);
				Assert.DoesNotContain(gem, account.Selected.Items);

				screen = player.Play("tap " + Equip + "slot_item1", "wait 5", "tap " + Jewel + "out_btn", "wait 5", "tap ItemJewalOutPopup/Camera/View/Anchor_Center/ok_btn", "wait 15", "show",
					"tap ItemResultPopup/Camera/View/Anchor_Center/ok_btn", "wait 5", "show");
				Assert.Contains("ItemResultPopup/Camera/View/Anchor_Center/Title \"Jewel taken out\"", screen);
				string shown = screen.Substring(screen.LastIndexOf("--\n", screen.Length - 4));
				Assert.Matches(@"Inven_Area/\d+/Unlock/Item_icon \[Icon_RedGem1\]", shown);
				Assert.DoesNotContain(Equip + "slot_item1/Unlock/Item_icon", shown);
				// taking it out costs the jewel's price the question shows
				Assert.Contains("gold/Label \"19,980\"", shown);
				Assert.Equal(0, pet.Socket1);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	/// <summary>
	/// A pet bought for its table's ruby price from the pet book joins the pets, and the top
	/// bar's ruby drops by it; its page, the pet screen and the lobby build it and name its skill,
	/// as the wolf's page does; with too few rubies left the book offers the shop and buys nothing.
	/// </summary>
	[Fact]
	public void PetBoughtWithRubyShowsAmongThePets()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				Account account = Enter(player, (Account) => Account.Wallet.Ruby = 40);
				const string Book = "Pet_BookDesc/Camera/view/Anchor_Center/";
				string screen = player.Play("tap btn_pet", "wait 10", "tap Btn_Collection", "wait 10", "tap SortGrade_Btn", "tap Grid/3001", "wait 10", "show",
					"tap " + Book + "MakeByRuby_Btn", "wait 5", "show", "tap PetSalePopup/Camera/View/Anchor_Center/Btn_OK", "wait 30", "tap " + Book + "Back_Btn",
					"tap Grid/6001", "wait 10", "show", "tap " + Book + "Back_Btn", "tap Pet_Book/View/Anchor_Left/Back_Btn", "wait 10", "show");
				string[] shows = screen.Split("--\n");
				Assert.Contains(Book + "Pet_HP/Value \"100\"", shows[0]);
				Assert.Contains(Book + "SkillScrollView/Grid/Skill_Act/name \"Pet Bite\"", shows[0]);
				Assert.Contains("PetSalePopup/Camera/View/Anchor_Center/Ruby_Count \"30\"", shows[1]);
				Assert.Contains(Book + "PetName \"Wolf\"", shows[2]);
				Assert.Contains(Book + "SkillScrollView/Grid/Skill_Act/name \"Bite\"", shows[2]);
				DbPetData bought = account.Pets[account.Pets.Count - 1];
				Assert.Equal(3001, bought.PetTID);
				Assert.Contains("Inven_Area/" + bought.PetUID + "/Icon [Pet_EmberFox]", shows[3]);
				Assert.Contains("ruby/Label \"10\"", shows[3]);

				screen = player.Play("tap Inven_Area/" + bought.PetUID, "wait 5", "show", "tap Equip_btn", "tap Alpah_Frame", "tap Btn_Ok", "wait 10", "show");
				Assert.Contains("Pet_Info/Skill/active/skillName \"Pet Bite\"", screen);
				Assert.Contains("PetSpawnPos/EmberFox(Clone)", screen.Split("--\n")[1]);
				Assert.Equal(1, bought.EquipPos);

				screen = player.Play("tap Btn_Collection", "wait 10", "tap SortGrade_Btn", "tap Grid/3001", "wait 10", "tap " + Book + "MakeByRuby_Btn", "wait 5", "tap PetSalePopup/Camera/View/Anchor_Center/Btn_OK", "wait 5", "show");
				Assert.Contains("Warning_Grade/Camera/View/Anchor_Center/Label \"Not enough rubies. Go to the shop?\"", screen);
				Assert.Equal(bought, account.Pets[account.Pets.Count - 1]);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	/// <summary>
	/// On the way through a stage: a health potion bought in the room goes on the
	/// stage's potion button, and ten reward points spin the reward's roulette to the prize the
	/// server drew, shown in its result box.
	/// </summary>
	[Fact]
	public void RoomPotionAndRewardRoulette()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				player.EnterLobby();
				Account account = host.Users.Get(KGlobalData.Ins.MyUserData.AccountUID);
				account.Wallet.RewardPoint = 10;
				KGlobalData.Ins.MyUserData.MyWallet.RewardPoint = 10;
				account.Wallet.ActivePoint = 30;
				KGlobalData.Ins.MyUserData.MyWallet.ActivePoint = 30;
				DbPetData pet = new DbPetData { CharUID = account.Selected.Info.CharUID, PetUID = host.Users.NewUID(), PetTID = 6001, Level = 1, EquipPos = 1 };
				account.Pets.Add(pet);
				KGlobalData.Ins.MyUserData.AddPet(pet.CopyData());
				player.Play("tap Btn_Main", "wait 5", "tap Battle/btn_stage", "wait 60", "tap StageSelect/View/Anchor_Left/Back_Btn", "wait 30");
				string screen = player.Play("tap btn_stage", "wait 60", "tap Book/Container/1", "wait 5", "tap Stage_Box/Together_Btn", "wait 30", "tap Bottom/HP", "wait 5",
					"tap OK_Btn", "wait 15", "show", "tap Start_Btn", "wait 300", "show");
				Assert.Contains("gold/Label \"19,970\"", screen);
				Assert.Contains("itemSlot_background/btn_hp/Label \"1\"", screen);

				screen = player.Play("hold btn_Attack 240", "wait 240", "tap Roulette_Func/Btn_Try", "wait 200", "show");
				// the first page's roulette holds the potion box alone
				Assert.Contains("ItemResultPopup/Camera/View/Anchor_Center/ItemName \"Health potion\"", screen);
				Assert.Equal(1, account.Wallet.RewardPoint);
			}
		}
		finally
		{
			host.Stop();
		}
	}
}
