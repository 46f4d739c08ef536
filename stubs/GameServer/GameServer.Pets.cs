// Stand-in for the game's servers: the game server's pet answers, from the client's pet tables and what the account holds.
using System;
using System.Collections.Generic;
using LitJson;
using Nettention.Proud;
using Shared;
using UnityEngine;

namespace GameServer
{
	/// <summary>
	/// Pets belong to the account. Growth, enchanting, upgrading, composing, returning and making
	/// pets spend and give what the client's tables say; the client removes the pets it sent away
	/// itself, and learns of a new pet from CreatePetRet before the request's own reply.
	/// </summary>
	public partial class GameServer
	{
		const byte MainPetPos = 1;
		const byte SubPetPos = 2;

		void RegisterPets()
		{
			m_stub.PetTogetherReq = PetTogetherReq;
			m_stub.TakeOffSubPetReq = TakeOffSubPetReq;
			m_stub.UsePetItemReq = UsePetItemReq;
			m_stub.StrengthenPetReq = StrengthenPetReq;
			m_stub.UpgradePetReq = UpgradePetReq;
			m_stub.PetCompositeReq = PetCompositeReq;
			m_stub.ReturnPetToStoryReq = ReturnPetToStoryReq;
			m_stub.InsertJemOnSocketToPetReq = InsertJemOnSocketToPetReq;
			m_stub.ExtractJemStoneToPetReq = ExtractJemStoneToPetReq;
			m_stub.CombinePetItemReq = CombinePetItemReq;
			m_stub.CreatePetByCollectionReq = CreatePetByCollectionReq;
		}

		// The account's pet of that UID, or an empty one for a reply about a pet it lacks.
		DbPetData Pet(HostID remote, int petUID)
		{
			Account account = Session(remote);
			DbPetData pet = account != null ? account.Pets.Find((Pet) => Pet.PetUID == petUID) : null;
			return pet ?? new DbPetData();
		}

		static RecPetTable PetRecord(DbPetData pet)
		{
			return SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(pet.PetTID);
		}

		// The highest level of the pet's level group.
		static int MaxLevel(DbPetData pet)
		{
			RecPetDetailTable detail = SingletonSD<PetDetailTable, int, RecPetDetailTable>.Ins.GetRecord(pet.PetTID, pet.Type);
			return detail != null ? SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetMaxLevel(detail.LevelGID) : 0;
		}

		// Rows of a table the client keeps no class for, read from the same folder as its tables.
		static T[] ReadRows<T>(string fileName)
		{
			TextAsset text = Resources.Load<TextAsset>("Tables/" + fileName);
			return text != null ? JsonMapper.ToObject<T[]>(text.text) : new T[0];
		}

		/// <summary>
		/// A new pet of the table ID, of the type given or one drawn at random, at level 1 with the
		/// sockets its grade's row of the pet upgrade table draws. The account's first main pet
		/// stands beside the character at once, as the pet screens expect one there.
		/// </summary>
		DbPetData CreatePet(Account account, Character character, int petTID, byte type)
		{
			RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTID);
			DbPetData pet = new DbPetData();
			pet.CharUID = character.Info.CharUID;
			pet.PetUID = m_host.Users.NewUID();
			pet.PetTID = petTID;
			pet.Type = type > 0 ? type : (byte)m_random.Next((int)ePetType.Attack, (int)ePetType.MaxCount);
			RecPetDetailTable detail = SingletonSD<PetDetailTable, int, RecPetDetailTable>.Ins.GetRecord(petTID, pet.Type);
			pet.DetailTID = (ushort)detail.TID;
			SetLevel(pet, 1);
			foreach (RecPetUpgradeTable row in ReadRows<RecPetUpgradeTable>("PetUpgradeTable_json"))
			{
				if (row.GroupTID == petTable.Grade)
				{
					pet.SocketCnt = (byte)Draw(new int[] { row.Socket_0, row.Socket_1, row.Socket_2 });
				}
			}
			if (!account.Pets.Exists((Pet) => Pet.EquipPos == MainPetPos))
			{
				pet.EquipPos = MainPetPos;
			}
			account.Pets.Add(pet);
			if (!account.PetBook.Contains(petTID))
			{
				account.PetBook.Add(petTID);
			}
			return pet;
		}

		// The index of a weight, drawn in proportion to the weights.
		int Draw(int[] weights)
		{
			int total = 0;
			Array.ForEach(weights, (Weight) => total += Weight);
			int roll = m_random.Next(Math.Max(total, 1));
			for (int i = 0; i < weights.Length; i++)
			{
				roll -= weights[i];
				if (roll < 0)
				{
					return i;
				}
			}
			return 0;
		}

		static void SetLevel(DbPetData pet, int level)
		{
			RecPetDetailTable detail = SingletonSD<PetDetailTable, int, RecPetDetailTable>.Ins.GetRecord(pet.PetTID, pet.Type);
			pet.Level = (byte)level;
			pet.LevelTID = SingletonSD<PetLevelTable, int, RecPetLevelTable>.Ins.GetRecord(detail.LevelGID, level).TID;
		}

		// Tells the client of new pets, and the pet book of their kinds.
		void SendNewPets(HostID remote, List<DbPetData> pets)
		{
			m_proxy.CreatePetRet(remote, Reliable, Code(ErrorCode.Success), pets);
			m_proxy.AddPetNotify(remote, Reliable, pets.ConvertAll((Pet) => Pet.PetTID));
		}

		// How many of the item the bag holds over all its stacks.
		static int CountItem(Character character, int itemTID)
		{
			int count = 0;
			character.Items.ForEach((Item) => count += Item.ItemTID == itemTID && Item.EquipPos == (int)eItemPosition.Inven ? Item.Stack : 0);
			return count;
		}

		// Takes count of the item from its stacks, the spent stacks into the list.
		static void TakeItemByTID(Character character, int itemTID, int count, List<UpdateItemStack> updates, List<CommodityItem> spent)
		{
			while (count > 0)
			{
				ItemInfo item = character.Items.Find((Item) => Item.ItemTID == itemTID && Item.EquipPos == (int)eItemPosition.Inven);
				int taken = Math.Min(count, item.Stack);
				spent.Add(new CommodityItem(item.ItemUID, taken));
				updates.Add(TakeItem(character.Items, item.ItemUID, taken));
				count -= taken;
			}
		}

		void SpendGold(HostID remote, Account account, int gold)
		{
			account.Wallet.Gold -= gold;
			m_proxy.UpdateGoldRet(remote, Reliable, account.Wallet.Gold);
		}

		void ChangeStones(HostID remote, Account account, int stones)
		{
			account.Wallet.PetUpgradeStone += stones;
			m_proxy.UpdatePetUpgradeStoneRet(remote, Reliable, account.Wallet.PetUpgradeStone);
		}

#region # Together
		/// <summary>
		/// Slot 1 is the main pet, slot 2 the sub pet. A pet already beside the character trades
		/// places with the one in the slot asked for, as the client does with the reply; else
		/// the pet in that slot leaves it.
		/// </summary>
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
				leave.EquipPos = pet.EquipPos;
			}
			pet.EquipPos = equipPos;
			m_proxy.PetTogetherRet(remote, Reliable, Code(ErrorCode.Success), togetherPetUID, equipPos, leave != null ? leave.PetUID : 0);
			return true;
		}

		bool TakeOffSubPetReq(HostID remote, RmiContext rmiContext)
		{
			Account account = Session(remote);
			DbPetData pet = account != null ? account.Pets.Find((Pet) => Pet.EquipPos == SubPetPos) : null;
			if (pet != null)
			{
				pet.EquipPos = 0;
			}
			m_proxy.TakeOffSubPetRet(remote, Reliable, Code(pet != null ? ErrorCode.Success : ErrorCode.NotEquipPet), SubPetPos);
			return true;
		}
#endregion

#region # Growth
		/// <summary>
		/// Each unit of a pet item brings the item's experience and costs its gold. The pet's
		/// experience counts up over its levels: it is at the first level whose accrued experience
		/// it has not reached, and stops at the top of its level group's last level.
		/// </summary>
		bool UsePetItemReq(HostID remote, RmiContext rmiContext, int srcPetUID, List<CommodityItem> consumeItems)
		{
			Account account = Session(remote);
			Character character = Selected(remote);
			DbPetData pet = Pet(remote, srcPetUID);
			int gold = 0;
			int exp = 0;
			ErrorCode result = character == null || pet.PetUID == 0 ? ErrorCode.NotExistsPet
				: pet.Level >= MaxLevel(pet) ? ErrorCode.MaxLevel
				: consumeItems.Count == 0 ? ErrorCode.EmptyMaterialItem : ErrorCode.Success;
			foreach (CommodityItem consume in consumeItems)
			{
				ItemInfo item = character != null ? character.Items.Find((Item) => Item.ItemUID == consume.itemUID) : null;
				RecItemTable itemTable = item != null ? SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(item.ItemTID) : null;
				if (result == ErrorCode.Success)
				{
					result = itemTable == null || itemTable.Type != (byte)eItemType.Collection ? ErrorCode.NotExistsItem
						: consume.itemCount <= 0 || item.Stack < consume.itemCount ? ErrorCode.NotEnoughCount : ErrorCode.Success;
				}
				if (result == ErrorCode.Success)
				{
					gold += itemTable.NeedGold * consume.itemCount;
					exp += itemTable.ItemExp * consume.itemCount;
				}
			}
			if (result == ErrorCode.Success && account.Wallet.Gold < gold)
			{
				result = ErrorCode.NotEnoughGold;
			}
			if (result != ErrorCode.Success)
			{
				m_proxy.UsePetItemRet(remote, Reliable, Code(result), srcPetUID, pet.Level, pet.CurExp);
				return true;
			}

			List<UpdateItemStack> updates = new List<UpdateItemStack>();
			consumeItems.ForEach((Consume) => updates.Add(TakeItem(character.Items, Consume.itemUID, Consume.itemCount)));
			m_proxy.UpdateItemRet(remote, Reliable, updates);
			SpendGold(remote, account, gold);

			byte grade = PetRecord(pet).Grade;
			int maxLevel = MaxLevel(pet);
			pet.CurExp += exp;
			int level = pet.Level;
			RecPetExpTable expTable = SingletonSD<PetExpTable, int, RecPetExpTable>.Ins.GetRecord(level, grade);
			while (level < maxLevel && pet.CurExp >= expTable.AccrueExp)
			{
				expTable = SingletonSD<PetExpTable, int, RecPetExpTable>.Ins.GetRecord(++level, grade);
			}
			pet.CurExp = Math.Min(pet.CurExp, (int)expTable.AccrueExp);
			SetLevel(pet, level);
			m_proxy.UpdatePetInfo(remote, Reliable, pet);
			m_proxy.UsePetItemRet(remote, Reliable, Code(ErrorCode.Success), srcPetUID, pet.Level, pet.CurExp);
			return true;
		}

		/// <summary>
		/// The next enchant of the pet's grade costs its stones and gold and always takes.
		/// </summary>
		bool StrengthenPetReq(HostID remote, RmiContext rmiContext, int srcPetUID)
		{
			Account account = Session(remote);
			DbPetData pet = Pet(remote, srcPetUID);
			RecPetEnchantTable enchant = pet.PetUID != 0 ? SingletonSD<PetEnchantTable, int, RecPetEnchantTable>.Ins.GetRecordByGradeAndEnchant(PetRecord(pet).Grade, (byte)(pet.Strengthen + 1)) : null;
			ErrorCode result = pet.PetUID == 0 ? ErrorCode.NotExistsPet
				: enchant == null ? ErrorCode.MaxLevel
				: account.Wallet.PetUpgradeStone < enchant.StoneCount ? ErrorCode.NotEnoughPoint
				: account.Wallet.Gold < enchant.GoldCost ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				SpendGold(remote, account, (int)enchant.GoldCost);
				ChangeStones(remote, account, -(int)enchant.StoneCount);
				pet.Strengthen++;
			}
			m_proxy.StrengthenPetRet(remote, Reliable, Code(result), pet);
			return true;
		}

		/// <summary>
		/// A pet at the top level of its group becomes the pet its table row upgrades to, of the
		/// same type and in the same place, for the row's stones and gold. The reply names the new
		/// pet's UID, which the client looks the pet up by.
		/// </summary>
		bool UpgradePetReq(HostID remote, RmiContext rmiContext, int srcPetUID)
		{
			Account account = Session(remote);
			DbPetData pet = Pet(remote, srcPetUID);
			RecPetTable petTable = pet.PetUID != 0 ? PetRecord(pet) : null;
			ErrorCode result = petTable == null ? ErrorCode.NotExistsPet
				: petTable.UpgradeID == 0 ? ErrorCode.InvalidTableID
				: pet.Level < MaxLevel(pet) ? ErrorCode.UnsatisfactoryLevel
				: account.Wallet.PetUpgradeStone < petTable.UpStone ? ErrorCode.NotEnoughPoint
				: account.Wallet.Gold < petTable.UpGold ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			if (result != ErrorCode.Success)
			{
				m_proxy.UpgradePetRet(remote, Reliable, Code(result), 0);
				return true;
			}

			SpendGold(remote, account, petTable.UpGold);
			ChangeStones(remote, account, -petTable.UpStone);
			account.Pets.Remove(pet);
			DbPetData upgraded = CreatePet(account, Selected(remote), petTable.UpgradeID, pet.Type);
			upgraded.EquipPos = pet.EquipPos;
			SendNewPets(remote, new List<DbPetData>() { upgraded });
			m_proxy.UpgradePetRet(remote, Reliable, Code(ErrorCode.Success), upgraded.PetUID);
			return true;
		}

		/// <summary>
		/// Two pets of one grade, both resting and both at the top level and enchant of it, make
		/// a pet drawn by rate from the combination rows of that grade, for the grade's cost.
		/// </summary>
		bool PetCompositeReq(HostID remote, RmiContext rmiContext, int srcPetUID1, int srcPetUID2)
		{
			Account account = Session(remote);
			DbPetData pet1 = Pet(remote, srcPetUID1);
			DbPetData pet2 = Pet(remote, srcPetUID2);
			ErrorCode result = pet1.PetUID == 0 || pet2.PetUID == 0 || pet1 == pet2 ? ErrorCode.NotExistsPet
				: pet1.EquipPos != 0 || pet2.EquipPos != 0 ? ErrorCode.EquipPet
				: PetRecord(pet1).Grade != PetRecord(pet2).Grade ? ErrorCode.NotSameGrade
				: !IsTopPet(pet1) || !IsTopPet(pet2) ? ErrorCode.UnsatisfactoryLevel : ErrorCode.Success;
			byte grade = result == ErrorCode.Success ? PetRecord(pet1).Grade : (byte)0;
			List<RecPetCombinationTable> rows = SingletonSD<PetCombinationTable, int, RecPetCombinationTable>.Ins.GetList().FindAll((Row) => Row.Grade == grade);
			int cost = SingletonSD<PetCombinationTable, int, RecPetCombinationTable>.Ins.GetGradeCost(grade);
			if (result == ErrorCode.Success)
			{
				result = rows.Count == 0 ? ErrorCode.InvalidGrade : account.Wallet.Gold < cost ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			}
			if (result != ErrorCode.Success)
			{
				m_proxy.PetCompositeRet(remote, Reliable, Code(result), srcPetUID1, srcPetUID2, 0);
				return true;
			}

			SpendGold(remote, account, cost);
			account.Pets.Remove(pet1);
			account.Pets.Remove(pet2);
			int petTID = rows[Draw(rows.ConvertAll((Row) => (int)Row.Rate).ToArray())].PetTID;
			SendNewPets(remote, new List<DbPetData>() { CreatePet(account, Selected(remote), petTID, 0) });
			m_proxy.PetCompositeRet(remote, Reliable, Code(ErrorCode.Success), srcPetUID1, srcPetUID2, petTID);
			return true;
		}

		static bool IsTopPet(DbPetData pet)
		{
			return pet.Level >= MaxLevel(pet) && pet.Strengthen >= SingletonSD<PetEnchantTable, int, RecPetEnchantTable>.Ins.GetMaxEnchant(PetRecord(pet).Grade);
		}

		/// <summary>
		/// Resting pets return to the story, each leaving the stones the pet return table gives
		/// its grade and level.
		/// </summary>
		bool ReturnPetToStoryReq(HostID remote, RmiContext rmiContext, List<int> srcPetUIDList)
		{
			Account account = Session(remote);
			List<DbPetData> pets = srcPetUIDList.ConvertAll((PetUID) => Pet(remote, PetUID));
			ErrorCode result = account == null || pets.Count == 0 || pets.Exists((Pet) => Pet.PetUID == 0) ? ErrorCode.NotExistsPet
				: pets.Exists((Pet) => Pet.EquipPos != 0) ? ErrorCode.EquipPet : ErrorCode.Success;
			if (result != ErrorCode.Success)
			{
				m_proxy.ReturnPetToStoryRet(remote, Reliable, Code(result), 0, srcPetUIDList);
				return true;
			}

			RecPetReturnTable[] rows = ReadRows<RecPetReturnTable>("PetReturnTable_json");
			int stones = 0;
			foreach (DbPetData pet in pets)
			{
				RecPetReturnTable row = Array.Find(rows, (Row) => Row.Grade == PetRecord(pet).Grade && Row.Level == pet.Level);
				stones += row != null ? row.StoneCnt : 0;
				account.Pets.Remove(pet);
			}
			ChangeStones(remote, account, stones);
			m_proxy.ReturnPetToStoryRet(remote, Reliable, Code(ErrorCode.Success), stones, srcPetUIDList);
			return true;
		}
#endregion

#region # Jewels
		/// <summary>
		/// A jewel from the bag goes into an empty socket of the pet (sockets count from 1) for the
		/// jewel's gold.
		/// </summary>
		bool InsertJemOnSocketToPetReq(HostID remote, RmiContext rmiContext, int srcPetUID, int itemJemUID, byte socket)
		{
			Account account = Session(remote);
			Character character = Selected(remote);
			DbPetData pet = Pet(remote, srcPetUID);
			ItemInfo jewel = character != null ? character.Items.Find((Item) => Item.ItemUID == itemJemUID) : null;
			RecItemTable jewelTable = jewel != null ? SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(jewel.ItemTID) : null;
			ErrorCode result = pet.PetUID == 0 ? ErrorCode.NotExistsPet
				: jewelTable == null || jewelTable.Type != (byte)eItemType.JemStone ? ErrorCode.NotExistsItem
				: socket < 1 || socket > pet.SocketCnt || (socket == 1 ? pet.Socket1 : pet.Socket2) != 0 ? ErrorCode.NotInsertSocketItem
				: account.Wallet.Gold < jewelTable.NeedGold ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				SpendGold(remote, account, jewelTable.NeedGold);
				m_proxy.UpdateItemRet(remote, Reliable, new List<UpdateItemStack>() { TakeItem(character.Items, itemJemUID, 1) });
				if (socket == 1)
				{
					pet.Socket1 = jewel.ItemTID;
				}
				else
				{
					pet.Socket2 = jewel.ItemTID;
				}
			}
			m_proxy.InsertJemOnSocketToPetRet(remote, Reliable, Code(result), pet);
			return true;
		}

		/// <summary>
		/// The jewel in the socket goes back to the bag for the gold the client's question shows.
		/// </summary>
		bool ExtractJemStoneToPetReq(HostID remote, RmiContext rmiContext, int srcPetUID, byte socket)
		{
			Account account = Session(remote);
			DbPetData pet = Pet(remote, srcPetUID);
			int jewelTID = socket == 1 ? pet.Socket1 : socket == 2 ? pet.Socket2 : 0;
			RecItemTable jewelTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(jewelTID);
			ErrorCode result = pet.PetUID == 0 ? ErrorCode.NotExistsPet
				: jewelTable == null ? ErrorCode.NoJemItem
				: account.Wallet.Gold < jewelTable.JewalCpdGold ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				SpendGold(remote, account, jewelTable.JewalCpdGold);
				List<UpdateItemStack> updates = new List<UpdateItemStack>();
				AddItem(account, jewelTID, 1, updates);
				m_proxy.UpdateItemRet(remote, Reliable, updates);
				if (socket == 1)
				{
					pet.Socket1 = 0;
				}
				else
				{
					pet.Socket2 = 0;
				}
			}
			m_proxy.ExtractJemStoneToPetRet(remote, Reliable, Code(result), pet);
			return true;
		}
#endregion

#region # Pet items and the pet book
		/// <summary>
		/// A pet item combine row turns its materials and gold into its finished item.
		/// </summary>
		bool CombinePetItemReq(HostID remote, RmiContext rmiContext, int petItemCombineTID)
		{
			Account account = Session(remote);
			Character character = Selected(remote);
			RecPetItemCombineTable row = SingletonSD<PetItemCombineTable, int, RecPetItemCombineTable>.Ins.GetRecord(petItemCombineTID);
			int[] materials = row != null ? new int[] { row.MaterialItem1, row.MaterialCount1, row.MaterialItem2, row.MaterialCount2, row.MaterialItem3, row.MaterialCount3 } : new int[0];
			ErrorCode result = row == null ? ErrorCode.InvalidTableID
				: character == null ? ErrorCode.InvalidAccountUID
				: !HasItems(character, materials) ? ErrorCode.NotEnoughItem
				: account.Wallet.Gold < row.NeedGold ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			List<CommodityItem> spent = new List<CommodityItem>();
			if (result != ErrorCode.Success)
			{
				m_proxy.CombinePetItemRet(remote, Reliable, Code(result), 0, spent);
				return true;
			}

			SpendGold(remote, account, (int)row.NeedGold);
			List<UpdateItemStack> updates = new List<UpdateItemStack>();
			TakeItems(character, materials, updates, spent);
			AddItem(account, row.FinishItem, 1, updates);
			m_proxy.UpdateItemRet(remote, Reliable, updates);
			m_proxy.CombinePetItemRet(remote, Reliable, Code(ErrorCode.Success), row.FinishItem, spent);
			return true;
		}

		/// <summary>
		/// The client sends the pet's table ID: the pet create row of that pet turns its items
		/// into the pet. A row with no items makes no pet this way.
		/// </summary>
		bool CreatePetByCollectionReq(HostID remote, RmiContext rmiContext, int petCreateTableTID)
		{
			Account account = Session(remote);
			Character character = Selected(remote);
			RecPetCreateTable row = SingletonSD<PetCreateTable, int, RecPetCreateTable>.Ins.GetRecordByPetTID(petCreateTableTID);
			int[] materials = row != null ? new int[] { row.ItemTID1, row.ItemCount1, row.ItemTID2, row.ItemCount2, row.ItemTID3, row.ItemCount3,
				row.ItemTID4, row.ItemCount4, row.ItemTID5, row.ItemCount5, row.ItemTID6, row.ItemCount6 } : new int[0];
			ErrorCode result = row == null || SingletonSD<PetCreateTable, int, RecPetCreateTable>.Ins.IsGocha(row) ? ErrorCode.InvalidTableID
				: character == null ? ErrorCode.InvalidAccountUID
				: !HasItems(character, materials) ? ErrorCode.NotEnoughItem : ErrorCode.Success;
			List<CommodityItem> spent = new List<CommodityItem>();
			if (result != ErrorCode.Success)
			{
				m_proxy.CreatePetByCollectionRet(remote, Reliable, Code(result), 0, spent);
				return true;
			}

			List<UpdateItemStack> updates = new List<UpdateItemStack>();
			TakeItems(character, materials, updates, spent);
			m_proxy.UpdateItemRet(remote, Reliable, updates);
			SendNewPets(remote, new List<DbPetData>() { CreatePet(account, character, row.PetTID, 0) });
			m_proxy.CreatePetByCollectionRet(remote, Reliable, Code(ErrorCode.Success), row.PetTID, spent);
			return true;
		}

		// Materials come in pairs of item table ID and count; an empty ID is no material.
		static bool HasItems(Character character, int[] materials)
		{
			for (int i = 0; i + 1 < materials.Length; i += 2)
			{
				if (materials[i] > 0 && CountItem(character, materials[i]) < materials[i + 1])
				{
					return false;
				}
			}
			return true;
		}

		static void TakeItems(Character character, int[] materials, List<UpdateItemStack> updates, List<CommodityItem> spent)
		{
			for (int i = 0; i + 1 < materials.Length; i += 2)
			{
				if (materials[i] > 0)
				{
					TakeItemByTID(character, materials[i], materials[i + 1], updates, spent);
				}
			}
		}
#endregion
	}
}
