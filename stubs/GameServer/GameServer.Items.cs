// Stand-in for the game's servers: the game server's answers to the inventory (equip, take off, use, sell, enchant, compose, jewels) and the items a new character starts with.
using System;
using System.Collections.Generic;
using Nettention.Proud;
using Shared;

namespace GameServer
{
	/// <summary>
	/// Prices, costs, growth and results come from the tables the client loads, read through the
	/// client's own table classes: ItemTable (sale price, enchant exp and gold, gem costs, stack
	/// size, the count an item is given in), ItemExpTable (the exp each item level needs), the five
	/// synthesis tables (compose results, weights and cost) and PcBaseTable (a new character's
	/// items). Two rules are not in those tables and stay plain: equipment is made with both
	/// sockets open, since the socket table is not among the client's tables; and JoinedItemReq,
	/// which no client screen sends, joins two items by the compose rule.
	/// </summary>
	public partial class GameServer
	{
		static readonly Random s_ItemRandom = new Random();

		void RegisterItems()
		{
			m_stub.EquipItemReq = EquipItemReq;
			m_stub.EquipCostumeItemReq = EquipCostumeItemReq;
			m_stub.TakeOffEquipitemReq = TakeOffEquipitemReq;
			m_stub.SellItemReq = SellItemReq;
			m_stub.UseItemReq = UseItemReq;
			m_stub.BuildUpItemReq = BuildUpItemReq;
			m_stub.ItemComposeReq = ItemComposeReq;
			m_stub.JoinedItemReq = JoinedItemReq;
			m_stub.InsertJemOnSocketReq = InsertJemOnSocketReq;
			m_stub.ExtractJemStoneReq = ExtractJemStoneReq;
			m_stub.JemStoneComposeReq = JemStoneComposeReq;
		}

		/// <summary>
		/// A new character holds the items its class's PcBaseTable row names, each in the count the
		/// item table gives, in its bag.
		/// </summary>
		static void GiveNewCharacterItems(Character character, UserStore users)
		{
			RecPcBaseTable row = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(character.Info.Class);
			if (row == null)
			{
				return;
			}
			int[] itemTIDs = { row.WeaponTID, row.ArmorTID, row.HeadTID, row.NeckTID, row.RingTID, row.CosWeaponTID, row.CosArmorTID, row.CosHeadTID };
			foreach (int itemTID in itemTIDs)
			{
				RecItemTable record = ItemTable.Ins.GetRecord(itemTID);
				if (record != null)
				{
					GiveItem(character, users, record, Math.Max((int)record.Count, 1), new List<UpdateItemStack>());
				}
			}
		}

		/// <summary>
		/// Puts count of the item in the bag: onto the stacks held up to the table's Stack, the rest
		/// as new items; costumes go to the costume list.
		/// </summary>
		static void GiveItem(Character character, UserStore users, RecItemTable record, int count, List<UpdateItemStack> updates)
		{
			List<ItemInfo> items = record.Type == (byte)eItemType.Costume ? character.Costumes : character.Items;
			int max = Math.Max((int)record.Stack, 1);
			foreach (ItemInfo held in items.FindAll((Item) => Item.ItemTID == record.TID && Item.Stack < max))
			{
				int add = Math.Min(count, max - held.Stack);
				if (add > 0)
				{
					held.Stack += add;
					count -= add;
					updates.Add(ItemStack(held, eItemWorkingType.Update));
				}
			}
			while (count > 0)
			{
				ItemInfo item = new ItemInfo();
				item.AccountUID = character.Info.AccountUID;
				item.CharUID = character.Info.CharUID;
				item.ItemUID = users.NewUID();
				item.ItemTID = record.TID;
				item.Stack = Math.Min(count, max);
				item.HoleCnt = (byte)(record.Type == (byte)eItemType.Parts ? 2 : 0);
				count -= item.Stack;
				items.Add(item);
				updates.Add(ItemStack(item, eItemWorkingType.Create));
			}
		}

		static ItemInfo BagItem(Character character, int itemUID)
		{
			return character != null ? character.Items.Find((Item) => Item.ItemUID == itemUID) : null;
		}

		// Gold the wallet pays, with its new total sent.
		void PayGold(HostID remote, Account account, int gold)
		{
			if (gold != 0)
			{
				account.Wallet.Gold -= gold;
				m_proxy.UpdateGoldRet(remote, Reliable, account.Wallet.Gold);
			}
		}

#region # Equip, take off, use and sell
		bool EquipItemReq(HostID remote, RmiContext rmiContext, int equipItemUID, byte equipPos)
		{
			Character character = Selected(remote);
			ItemInfo item = BagItem(character, equipItemUID);
			if (item == null)
			{
				m_proxy.EquipItemRet(remote, Reliable, Code(ErrorCode.NotExistsItem), equipItemUID, 0, equipPos);
				return true;
			}

			// The item worn in that slot goes back to the bag.
			ItemInfo worn = character.Items.Find((Item) => Item.EquipPos == equipPos && Item != item);
			if (worn != null)
			{
				worn.EquipPos = (int)eItemPosition.Inven;
			}
			item.EquipPos = equipPos;
			m_proxy.EquipItemRet(remote, Reliable, Code(ErrorCode.Success), equipItemUID, worn != null ? worn.ItemUID : 0, equipPos);
			return true;
		}

		bool EquipCostumeItemReq(HostID remote, RmiContext rmiContext, int equipItemUID, byte equipPos)
		{
			Character character = Selected(remote);
			ItemInfo item = character != null ? character.Costumes.Find((Item) => Item.ItemUID == equipItemUID) : null;
			if (item == null)
			{
				m_proxy.EquipCostumeItemRet(remote, Reliable, Code(ErrorCode.NotExistsItem), equipItemUID, equipPos);
				return true;
			}

			ItemInfo worn = character.Costumes.Find((Item) => Item.EquipPos == equipPos && Item != item);
			if (worn != null)
			{
				worn.EquipPos = (int)eItemPosition.Inven;
			}
			item.EquipPos = equipPos;
			m_proxy.EquipCostumeItemRet(remote, Reliable, Code(ErrorCode.Success), equipItemUID, equipPos);
			return true;
		}

		bool TakeOffEquipitemReq(HostID remote, RmiContext rmiContext, int itemUID, bool isCostume)
		{
			Character character = Selected(remote);
			ItemInfo item = character != null ? (isCostume ? character.Costumes : character.Items).Find((Item) => Item.ItemUID == itemUID) : null;
			ErrorCode result = item == null ? ErrorCode.NotExistsItem : item.EquipPos == (int)eItemPosition.Inven ? ErrorCode.NotEquipItem : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				item.EquipPos = (int)eItemPosition.Inven;
			}
			m_proxy.TakeOffEquipitemRet(remote, Reliable, Code(result), itemUID, isCostume);
			return true;
		}

		/// <summary>
		/// Every listed item must be in the bag, unworn and in the count asked; then all of them go
		/// and the wallet gets each one's sale price.
		/// </summary>
		bool SellItemReq(HostID remote, RmiContext rmiContext, List<SellItemInfo> sellItemList)
		{
			Account account = Session(remote);
			Character character = Selected(remote);
			ErrorCode result = character == null ? ErrorCode.InvalidAccountUID : ErrorCode.Success;
			for (int i = 0; result == ErrorCode.Success && i < sellItemList.Count; i++)
			{
				SellItemInfo sell = sellItemList[i];
				ItemInfo item = (sell.isCostume ? character.Costumes : character.Items).Find((Item) => Item.ItemUID == sell.ItemUID);
				// An item listed more than once must have the sum of the counts.
				int count = 0;
				sellItemList.ForEach((Other) => count += Other.ItemUID == sell.ItemUID && Other.isCostume == sell.isCostume ? Other.Count : 0);
				result = item == null ? ErrorCode.NotExistsItem
					: item.EquipPos != (int)eItemPosition.Inven ? ErrorCode.EquipItem
					: sell.Count <= 0 || item.Stack < count ? ErrorCode.NotEnoughCount : ErrorCode.Success;
			}
			if (result != ErrorCode.Success)
			{
				m_proxy.SellItemRet(remote, Reliable, Code(result), 0);
				return true;
			}

			int gold = 0;
			List<UpdateItemStack> updates = new List<UpdateItemStack>();
			foreach (SellItemInfo sell in sellItemList)
			{
				UpdateItemStack sold = TakeItem(sell.isCostume ? character.Costumes : character.Items, sell.ItemUID, sell.Count);
				gold += sell.Count * (int)ItemTable.Ins.GetRecord(sold.ItemTableId).SalePrice;
				updates.Add(sold);
			}
			m_proxy.UpdateItemRet(remote, Reliable, updates);
			PayGold(remote, account, -gold);
			m_proxy.SellItemRet(remote, Reliable, Code(ErrorCode.Success), gold);
			return true;
		}

		// Takes count from the item's stack, and the item itself once the stack is empty.
		static UpdateItemStack TakeItem(List<ItemInfo> items, int itemUID, int count)
		{
			ItemInfo item = items.Find((Item) => Item.ItemUID == itemUID);
			item.Stack -= count;
			if (item.Stack > 0)
			{
				return ItemStack(item, eItemWorkingType.Update);
			}
			items.Remove(item);
			return ItemStack(item, eItemWorkingType.Delete);
		}

		bool UseItemReq(HostID remote, RmiContext rmiContext, int itemUID, byte useCount)
		{
			Character character = Selected(remote);
			ItemInfo item = BagItem(character, itemUID);
			ErrorCode result = item == null ? ErrorCode.NotExistsItem : item.Stack < useCount || useCount == 0 ? ErrorCode.NotEnoughCount : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				m_proxy.UpdateItemRet(remote, Reliable, new List<UpdateItemStack>() { TakeItem(character.Items, itemUID, useCount) });
			}
			m_proxy.UseItemRet(remote, Reliable, Code(result), itemUID, useCount);
			return true;
		}
#endregion

#region # Enchant
		/// <summary>
		/// The materials are unworn equipment other than the item; they go, the wallet pays their
		/// NeedGold and the item gets their ItemExp, rising a level each time its exp reaches what
		/// ItemExpTable asks of its level, while the table has a next level.
		/// </summary>
		bool BuildUpItemReq(HostID remote, RmiContext rmiContext, int itemUID, List<int> materialItems)
		{
			Account account = Session(remote);
			Character character = Selected(remote);
			ItemInfo item = BagItem(character, itemUID);
			RecItemTable record = item != null ? ItemTable.Ins.GetRecord(item.ItemTID) : null;
			ErrorCode result = record == null ? ErrorCode.NotExistsItem
				: record.Type != (byte)eItemType.Parts ? ErrorCode.CanNotBuildUpItem
				: materialItems.Count == 0 ? ErrorCode.EmptyMaterialItem
				: item.ItemLv + 1 >= ItemExpTable.Ins.GetEnchantMax(record.ItemExpGroupID, record.Rare) ? ErrorCode.MaxLevel : ErrorCode.Success;
			int gold = 0;
			int exp = 0;
			for (int i = 0; result == ErrorCode.Success && i < materialItems.Count; i++)
			{
				ItemInfo material = BagItem(character, materialItems[i]);
				RecItemTable materialRecord = material != null && material != item && materialItems.IndexOf(materialItems[i]) == i ? ItemTable.Ins.GetRecord(material.ItemTID) : null;
				result = materialRecord == null || materialRecord.Type != (byte)eItemType.Parts ? ErrorCode.NotExistsItem
					: material.EquipPos != (int)eItemPosition.Inven ? ErrorCode.EquipItem : ErrorCode.Success;
				if (result == ErrorCode.Success)
				{
					gold += materialRecord.NeedGold;
					exp += materialRecord.ItemExp;
				}
			}
			if (result == ErrorCode.Success && account.Wallet.Gold < gold)
			{
				result = ErrorCode.NotEnoughGold;
			}
			if (result != ErrorCode.Success)
			{
				m_proxy.BuildUpItemRet(remote, Reliable, Code(result), itemUID, item != null ? item.CurExp : 0, item != null ? item.ItemLv : (byte)0);
				return true;
			}

			item.CurExp += exp;
			RecItemExpTable level = ItemExpTable.Ins.GetRecord(record.ItemExpGroupID, record.Rare, item.ItemLv);
			while (level != null && item.CurExp >= level.Exp)
			{
				RecItemExpTable next = ItemExpTable.Ins.GetRecord(record.ItemExpGroupID, record.Rare, (byte)(item.ItemLv + 1));
				if (next == null)
				{
					break;
				}
				item.CurExp -= (int)level.Exp;
				item.ItemLv++;
				level = next;
			}

			List<UpdateItemStack> updates = new List<UpdateItemStack>();
			foreach (int materialUID in materialItems)
			{
				updates.Add(TakeItem(character.Items, materialUID, BagItem(character, materialUID).Stack));
			}
			m_proxy.UpdateItemRet(remote, Reliable, updates);
			PayGold(remote, account, gold);
			m_proxy.BuildUpItemRet(remote, Reliable, Code(ErrorCode.Success), itemUID, item.CurExp, item.ItemLv);
			return true;
		}
#endregion

#region # Compose
		// The synthesis rows of the item's kind for its grade (and class, where the table has
		// one), each as result TID, weight and cost; the client reads the same tables by the same
		// kinds.
		static List<int[]> SynthesisRows(RecItemTable record)
		{
			List<int[]> rows = new List<int[]>();
			switch ((eEquipType)record.Kind)
			{
				case eEquipType.Weapon:
					foreach (RecWeaponSynthesisTable row in WeaponSynthesisTable.Ins.GetList())
						if (row.Grade == record.Rare && row.Class == record.Class) rows.Add(new int[] { row.ItemTID, row.Rate, (int)row.Cost });
					break;
				case eEquipType.Armor:
					foreach (RecArmorSynthesisTable row in ArmorSynthesisTable.Ins.GetList())
						if (row.Grade == record.Rare && row.Class == record.Class) rows.Add(new int[] { row.ItemTID, row.Rate, (int)row.Cost });
					break;
				case eEquipType.Hat:
					foreach (RecHeadSynthesisTable row in HeadSynthesisTable.Ins.GetList())
						if (row.Grade == record.Rare && row.Class == record.Class) rows.Add(new int[] { row.ItemTID, row.Rate, (int)row.Cost });
					break;
				case eEquipType.Ring:
					foreach (RecRingSynthesisTable row in RingSynthesisTable.Ins.GetList())
						if (row.Grade == record.Rare) rows.Add(new int[] { row.ItemTID, row.Rate, (int)row.Cost });
					break;
				case eEquipType.Necklace:
					foreach (RecNecklaceSynthesisTable row in NecklaceSynthesisTable.Ins.GetList())
						if (row.Grade == record.Rare) rows.Add(new int[] { row.ItemTID, row.Rate, (int)row.Cost });
					break;
			}
			return rows;
		}

		/// <summary>
		/// Two unworn pieces of equipment of the same type, kind, class and grade, both at their
		/// top level, make one item of the synthesis table, drawn by the rows' weights, for the
		/// cost of the first row; both go. The result's TID, or 0 with the error.
		/// </summary>
		int Compose(HostID remote, int itemUID1, int itemUID2, out ErrorCode result)
		{
			Account account = Session(remote);
			Character character = Selected(remote);
			ItemInfo item1 = BagItem(character, itemUID1);
			ItemInfo item2 = itemUID2 != itemUID1 ? BagItem(character, itemUID2) : null;
			RecItemTable record1 = item1 != null ? ItemTable.Ins.GetRecord(item1.ItemTID) : null;
			RecItemTable record2 = item2 != null ? ItemTable.Ins.GetRecord(item2.ItemTID) : null;
			List<int[]> rows = record1 != null ? SynthesisRows(record1) : new List<int[]>();
			result = record1 == null || record2 == null ? ErrorCode.NotExistsItem
				: item1.EquipPos != (int)eItemPosition.Inven || item2.EquipPos != (int)eItemPosition.Inven ? ErrorCode.EquipItem
				: record1.Type != record2.Type || record1.Kind != record2.Kind || record1.Class != record2.Class || record1.Rare != record2.Rare ? ErrorCode.NotSameParts
				: record1.Type != (byte)eItemType.Parts || rows.Count == 0
					|| !ItemExpTable.Ins.IsMaxLevel(record1.Kind, record1.Rare, item1.ItemLv) || !ItemExpTable.Ins.IsMaxLevel(record2.Kind, record2.Rare, item2.ItemLv) ? ErrorCode.CanNotComposeParts
				: account.Wallet.Gold < rows[0][2] ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			if (result != ErrorCode.Success)
			{
				return 0;
			}

			int weight = 0;
			rows.ForEach((Row) => weight += Row[1]);
			int draw = s_ItemRandom.Next(Math.Max(weight, 1));
			int[] made = rows.Find((Row) => (draw -= Row[1]) < 0) ?? rows[0];
			RecItemTable madeRecord = ItemTable.Ins.GetRecord(made[0]);
			if (madeRecord == null)
			{
				result = ErrorCode.InvalidTableID;
				return 0;
			}

			List<UpdateItemStack> updates = new List<UpdateItemStack>();
			updates.Add(TakeItem(character.Items, itemUID1, item1.Stack));
			updates.Add(TakeItem(character.Items, itemUID2, item2.Stack));
			GiveItem(character, m_host.Users, madeRecord, 1, updates);
			m_proxy.UpdateItemRet(remote, Reliable, updates);
			PayGold(remote, account, rows[0][2]);
			return madeRecord.TID;
		}

		bool ItemComposeReq(HostID remote, RmiContext rmiContext, int itemUID1, int itemUID2)
		{
			ErrorCode result;
			int madeTID = Compose(remote, itemUID1, itemUID2, out result);
			m_proxy.ItemComposeRet(remote, Reliable, Code(result), itemUID1, itemUID2, madeTID);
			return true;
		}

		bool JoinedItemReq(HostID remote, RmiContext rmiContext, int itemUID1, int itemUID2)
		{
			ErrorCode result;
			Compose(remote, itemUID1, itemUID2, out result);
			m_proxy.JoinedItemReq(remote, Reliable, Code(result));
			return true;
		}
#endregion

#region # Jewels
		/// <summary>
		/// One gem of the stack goes into the item's open socket (1 or 2, within its holes); the
		/// wallet pays the gem's NeedGold.
		/// </summary>
		bool InsertJemOnSocketReq(HostID remote, RmiContext rmiContext, int srcItemUID, int itemJemUID, byte socket)
		{
			Account account = Session(remote);
			Character character = Selected(remote);
			ItemInfo item = BagItem(character, srcItemUID);
			ItemInfo gem = BagItem(character, itemJemUID);
			RecItemTable gemRecord = gem != null ? ItemTable.Ins.GetRecord(gem.ItemTID) : null;
			ErrorCode result = item == null || gemRecord == null ? ErrorCode.NotExistsItem
				: gemRecord.Type != (byte)eItemType.JemStone || socket < 1 || socket > Math.Min((int)item.HoleCnt, 2)
					|| (socket == 1 ? item.Socket1 : item.Socket2) != 0 ? ErrorCode.NotInsertSocketItem
				: account.Wallet.Gold < gemRecord.NeedGold ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				if (socket == 1)
					item.Socket1 = gem.ItemTID;
				else
					item.Socket2 = gem.ItemTID;
				List<UpdateItemStack> updates = new List<UpdateItemStack>();
				updates.Add(ItemStack(item, eItemWorkingType.Update));
				updates.Add(TakeItem(character.Items, itemJemUID, 1));
				m_proxy.UpdateItemRet(remote, Reliable, updates);
				PayGold(remote, account, gemRecord.NeedGold);
			}
			m_proxy.InsertJemOnSocketRet(remote, Reliable, Code(result));
			return true;
		}

		/// <summary>
		/// The gem in the socket goes back to the bag; the wallet pays the gem's JewalCpdGold, the
		/// price the client shows for taking it out.
		/// </summary>
		bool ExtractJemStoneReq(HostID remote, RmiContext rmiContext, int srcItemUID, byte socket)
		{
			Account account = Session(remote);
			Character character = Selected(remote);
			ItemInfo item = BagItem(character, srcItemUID);
			int gemTID = item == null ? 0 : socket == 1 ? item.Socket1 : socket == 2 ? item.Socket2 : 0;
			RecItemTable gemRecord = ItemTable.Ins.GetRecord(gemTID);
			ErrorCode result = item == null ? ErrorCode.NotExistsItem
				: gemRecord == null ? ErrorCode.NoJemItem
				: account.Wallet.Gold < gemRecord.JewalCpdGold ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				if (socket == 1)
					item.Socket1 = 0;
				else
					item.Socket2 = 0;
				List<UpdateItemStack> updates = new List<UpdateItemStack>();
				updates.Add(ItemStack(item, eItemWorkingType.Update));
				GiveItem(character, m_host.Users, gemRecord, 1, updates);
				m_proxy.UpdateItemRet(remote, Reliable, updates);
				PayGold(remote, account, gemRecord.JewalCpdGold);
			}
			m_proxy.ExtractJemStoneRet(remote, Reliable, Code(result));
			return true;
		}

		/// <summary>
		/// Ten gems of the stack make one gem of the same type and kind a level up, for the gem's
		/// JewalCpdGold.
		/// </summary>
		bool JemStoneComposeReq(HostID remote, RmiContext rmiContext, int itemUID)
		{
			const int GemsPerCompose = 10;
			Account account = Session(remote);
			Character character = Selected(remote);
			ItemInfo gem = BagItem(character, itemUID);
			RecItemTable gemRecord = gem != null ? ItemTable.Ins.GetRecord(gem.ItemTID) : null;
			RecItemTable made = gemRecord != null ? ItemTable.Ins.GetRecord(gemRecord.Type, gemRecord.Kind, (byte)(gemRecord.Level + 1)) : null;
			ErrorCode result = gemRecord == null || gemRecord.Type != (byte)eItemType.JemStone ? ErrorCode.NotExistsItem
				: made == null ? ErrorCode.MaxLevel
				: gem.Stack < GemsPerCompose ? ErrorCode.NotEnoughCount
				: account.Wallet.Gold < gemRecord.JewalCpdGold ? ErrorCode.NotEnoughGold : ErrorCode.Success;
			if (result == ErrorCode.Success)
			{
				List<UpdateItemStack> updates = new List<UpdateItemStack>();
				updates.Add(TakeItem(character.Items, itemUID, GemsPerCompose));
				GiveItem(character, m_host.Users, made, 1, updates);
				m_proxy.UpdateItemRet(remote, Reliable, updates);
				PayGold(remote, account, gemRecord.JewalCpdGold);
			}
			m_proxy.JemStoneComposeRet(remote, Reliable, Code(result));
			return true;
		}
#endregion
	}
}
