using System.Collections.Generic;
using GameServer;
using Shared;
using Xunit;

public class PetTests
{
	// A new guest from the title to the lobby, and on to its pets, which the basic setting gave.
	static List<DbPetData> OpenPets(Player player)
	{
		player.EnterLobby();
		player.Play("tap btn_pet", "wait 10");
		return KGlobalData.Ins.MyUserData.PetList;
	}

	static string SnackUid()
	{
		return KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList.Find((Item) => Item.ItemTID == 4001).ItemUID.ToString();
	}

	static string Uid(List<DbPetData> pets, int petTID, int nth)
	{
		return pets.FindAll((Pet) => Pet.PetTID == petTID)[nth].PetUID.ToString();
	}

	// Opens the pet's growth and feeds it two snacks.
	static string Grow(string petUID, string snackUID)
	{
		return string.Join("\n", "tap Inven_Area/" + petUID, "tap Grown_btn", "wait 5", "tap Inven_Area/" + snackUID, "tap Plus_Btn", "tap ok_btn",
			"tap Anchor_Left/Grown_btn", "wait 90");
	}

	/// <summary>
	/// From the start: a new account's pets go beside the character and off, grow on pet
	/// snacks by the experience table, compose into the table's pet, which is enchanted, the
	/// other pup is upgraded, and the pet book then counts every pet met.
	/// </summary>
	[Fact]
	public void PetsGoBesideGrowComposeEnchantUpgradeAndFillTheBook()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				List<DbPetData> pets = OpenPets(player);
				string emberB = Uid(pets, 4001, 1), frostA = Uid(pets, 4002, 0), frostB = Uid(pets, 4002, 1);
				string snack = SnackUid();

				string screen = player.Play("tap Btn_Collection", "wait 10", "show", "tap Pet_Book/View/Anchor_Left/Back_Btn", "wait 10");
				Assert.Contains("Pet_Book/View/Anchor_Right/makePet/Value \"2/6\"", screen);
				Assert.Contains("Grid/4003/Slot/Lock/Value \"Opens at Lv.10\"", screen);

				screen = player.Play("tap Inven_Area/" + frostA, "tap Equip_btn", "tap Bravo_Frame", "tap Btn_Ok", "wait 10", "show",
					"tap Btn_Selected", "wait 5", "show", "tap Bravo_Frame", "tap Btn_Cancel", "wait 10", "tap Btn_Selected", "wait 5", "show",
					"tap Selected_Popup/Btn_Close");
				Assert.Contains("DefaultToast(Clone)/Text \"The pet is beside your character.\"", screen);
				string[] shows = screen.Split("--\n");
				Assert.Contains("Selected_Popup/Pet_Info_1/PetName \"Frost Pup\"", shows[1]);
				Assert.DoesNotContain("Pet_Info_1", shows[2]);

				screen = player.Play("tap Inven_Area/" + frostA, "tap Grown_btn", "wait 5", "show", "tap Inven_Area/" + snack, "tap Plus_Btn", "tap ok_btn",
					"tap Anchor_Left/Grown_btn", "wait 90", "show");
				shows = screen.Split("--\n");
				Assert.Contains("Anchor_Left/Level \"Lv.1\"", shows[0]);
				Assert.Contains("Anchor_Left/Exp/Value \"0/20\"", shows[0]);
				Assert.Contains("Anchor_Left/Level \"Lv.2\"", shows[1]);
				Assert.Contains("Anchor_Left/Exp/Value \"0/30\"", shows[1]);

				// both pups at the top of grade 1 compose into the combination table's pet, which the effect names;
				// emptying the partner slot first turns the merge off until it is filled again
				screen = player.Play("tap Anchor_Left/Close_btn", Grow(frostB, snack), "tap Anchor_Left/Close_btn", "tap Btn_Evolution",
					"tap Inven_Area/" + frostA, "tap Inven_Area/" + frostB, "tap Pet_Combination(Clone)/View/Anchor_Left/" + frostB, "show");
				Assert.DoesNotMatch(@"Anchor_Left/Btn_Combination[^\n]*\(tap\)", screen);
				screen = player.Play("tap Inven_Area/" + frostB, "tap Btn_Combination");
				for (int i = 0; i < 40 && !screen.Contains("Pet_CombinationEffect(Clone)/Camera/View/Anchor_Center/Name \"Frost Hound\""); i++)
					screen = player.Play("wait 2", "show");
				Assert.Contains("Pet_CombinationEffect(Clone)/Camera/View/Anchor_Center/Name \"Frost Hound\"", screen);
				screen = player.Play("wait 30", "show");
				Assert.DoesNotContain("Pet_CombinationEffect", screen);
				DbPetData hound = pets.Find((Pet) => Pet.PetTID == 4004);
				Assert.Contains("Inven_Area/" + hound.PetUID + "/Icon [Pet_FrostHound]", screen);
				Assert.DoesNotContain("Inven_Area/" + frostA + "/", screen);

				// the grade 2 pet takes an enchant for its stones and gold
				screen = player.Play("tap Inven_Area/" + hound.PetUID, "tap Enchant_btn", "wait 5", "show", "tap Anchor_Center/Enchant_btn", "wait 30", "show",
					"tap Anchor_Center/Close_btn");
				shows = screen.Split("--\n");
				Assert.Contains("Anchor_Center/NeedStone \"3\"", shows[0]);
				Assert.Contains("Anchor_Center/NeedGold \"500\"", shows[0]);
				Assert.Contains("PrevStat/EnchantLevel \"Enchant +1\"", shows[1]);
				Assert.Contains("Inven_Area/" + hound.PetUID + "/Enchant_Value \"+1\"", shows[1]);
				Assert.Contains("Anchor_Left/Stone/Label \"17\"", shows[1]);
				Assert.Contains("gold/Label \"18,100\"", shows[1]);

				// the other ember pup grows and is upgraded to the pet its row names
				screen = player.Play(Grow(emberB, snack), "tap Anchor_Left/Close_btn", "tap Inven_Area/" + emberB, "tap Evolution_btn", "wait 5", "show",
					"tap Upgrade_btn", "wait 60", "show", "tap OK_Btn", "wait 5", "tap Btn_Collection", "wait 10", "show");
				shows = screen.Split("--\n");
				Assert.Contains("ChangePet_Slot/Name_Value \"Ember Hound\"", shows[0]);
				Assert.Contains("MessageBox(Clone)/Label \"The pet has been upgraded.\"", shows[1]);
				Assert.Contains("Pet_Book/View/Anchor_Right/makePet/Value \"4/6\"", shows[2]);
				Assert.DoesNotContain("Lock/Value", shows[2]);
			}
		}
		finally
		{
			host.Stop();
		}
	}

	/// <summary>
	/// What the pet screens refuse before asking the server: a pet composed with itself (the
	/// second tap on it leaves the partner slot empty and the button off), upgrading the main pet
	/// (a message), and making a pet whose materials the bag lacks (the button stays off until
	/// the missing pet feast is combined).
	/// </summary>
	[Fact]
	public void PetScreensRefuseWhatTheClientChecks()
	{
		GameServerHost host = GameServerHost.Start();
		try
		{
			using (Player player = new Player(host))
			{
				List<DbPetData> pets = OpenPets(player);
				string emberA = Uid(pets, 4001, 0), frostA = Uid(pets, 4002, 0);
				string snack = SnackUid();

				string screen = player.Play("wait 10", Grow(frostA, snack), "tap Anchor_Left/Close_btn", "tap Btn_Evolution", "tap Inven_Area/" + frostA,
					"tap Inven_Area/" + frostA, "tap Btn_Combination", "wait 10", "show", "tap Anchor_Left/Btn_Close");
				Assert.Contains("Anchor_Left/Pet1Name \"Frost Pup\"", screen);
				Assert.DoesNotContain("Pet2Name", screen);
				Assert.Equal(2, pets.FindAll((Pet) => Pet.PetTID == 4002).Count);

				screen = player.Play("tap Inven_Area/" + emberA, "tap Evolution_btn", "wait 5", "show", "tap OK_Btn");
				Assert.Contains("MessageBox(Clone)/Label \"The main pet cannot be upgraded.\"", screen);
				Assert.DoesNotContain("PetUpgradePopup", screen);

				screen = player.Play("tap Btn_Collection", "wait 10", "tap Grid/4002", "wait 10", "show", "tap MakeByItem_Btn", "wait 5", "show",
					"tap Pet_BookDesc/Camera/view/Anchor_Center/Back_Btn", "tap Pet_Book/View/Anchor_Left/Back_Btn", "wait 5",
					"tap Btn_ItemCombine", "wait 5", "tap Grid/Pet_CombineSlot(Clone)", "tap Btn_Combine", "wait 30", "tap ItemResultPopup/Camera/View/Anchor_Center/ok_btn",
					"tap Cancel_Btn", "tap Btn_Collection", "wait 10", "tap Grid/4002", "wait 10", "show",
					"tap MakeByItem_Btn", "tap Warning_Grade/Camera/View/Anchor_Center/ok_btn", "wait 30", "show");
				string[] shows = screen.Split("--\n");
				Assert.Contains("Pet_BookItemSlot1/Unlock/Item_Count \"0/1\"", shows[0]);
				Assert.DoesNotContain("Warning_Grade", shows[1]);
				Assert.Contains("Pet_BookItemSlot1/Unlock/Item_Count \"1/1\"", shows[2]);
				Assert.Contains("MessageBox(Clone)/Label \"The pet has been made.\"", shows[3]);
				Assert.Equal(3, pets.FindAll((Pet) => Pet.PetTID == 4002).Count);
			}
		}
		finally
		{
			host.Stop();
		}
	}
}
