/*
 * Adds up an item's stat bonuses in a 13-slot float array, one slot per option type, with slot 0
 * unused by the setters. Init must run first to allocate or zero the array. SetVaule then adds the
 * base stats, scaling the enchantable stat by item level and rarity, and after that up to three
 * packed random sub-options. SetSocketVaule adds a socketed item's raw table stats. Every setter
 * adds with +=, so values stack across calls until the next Init, and a static constructor fills
 * localized labels in the same slot order.
 */
using System;
using UnityEngine;

namespace KClient
{
	public struct ItemAttributeValue
	{
		/// <summary>
		/// Localized label per slot index; index 0 is empty so each name lines up with its
		/// attribute slot.
		/// </summary>
		public static string[] ITEMOPTRIONTYPE_NAME = new string[13];

		/// <summary>
		/// Null in a default struct; every method except Init uses it without a null check.
		/// </summary>
		public float[] attribute;

		/// <summary>
		/// Runs once before the type is first used and replaces the placeholder array, so
		/// KLangManager must be able to return strings by then.
		/// </summary>
		static ItemAttributeValue()
		{
			ItemAttributeValue.ITEMOPTRIONTYPE_NAME = new string[]
			{
				string.Empty,
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_AddHP"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_AddSP"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_AddAtkDmg"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_AddSklDmg"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_AddAtkDef"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_AddSklDef"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_CriPer"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_CriFactor"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_ThreeSecHPRegen"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_ThreeSecSPRegen"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_SkillDmg"),
				Singleton<KLangManager>.Ins.GetData("Client_Data_KClientData_SkillCoolTime")
			};
		}

		/// <summary>
		/// Reuses an existing array instead of allocating, so struct copies that share the same
		/// array reference are cleared too.
		/// </summary>
		public void Init()
		{
			if (this.attribute == null)
			{
				this.attribute = new float[13];
			}
			Array.Clear(this.attribute, 0, this.attribute.Length);
		}

		/// <summary>
		/// Only positive values count, so a slot holding -2 still returns true; a null array throws
		/// on Length.
		/// </summary>
		public bool IsZero()
		{
			for (int i = 0; i < this.attribute.Length; i++)
			{
				if (this.attribute[i] > 0f)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The enum's numeric value is used directly as the slot index.
		/// </summary>
		public float GetValue(ITEMOPTIONTYPE type)
		{
			return this.attribute[(int)type];
		}

		/// <summary>
		/// Base stats are added first, then sub-options, both onto whatever is already stored.
		/// </summary>
		public void SetVaule(Shared.ItemInfo itemInfo)
		{
			this.GetAttributeValue(itemInfo);
			this.SetSubStats(itemInfo);
		}

		/// <summary>
		/// Adds the socket item's table values as they are, without the enchant scaling that
		/// GetAttributeValue applies.
		/// </summary>
		public void SetSocketVaule(int itemTID)
		{
			RecItemTable record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemTID);
			this.attribute[3] += record.AP;
			this.attribute[8] += record.CD;
			this.attribute[7] += record.CR;
			this.attribute[5] += record.DP;
			this.attribute[1] += (float)record.HP;
			this.attribute[2] += (float)record.MP;
			this.attribute[6] += record.MR;
			this.attribute[4] += record.SP;
			this.attribute[11] += record.SD;
			this.attribute[12] += record.CoolTime;
			this.attribute[9] += record.HPRegen;
			this.attribute[10] += record.MPRegen;
		}

		/// <summary>
		/// Each of Option1 to Option3 is a packed long; a zero option is skipped.
		/// </summary>
		public void SetSubStats(Shared.ItemInfo itemInfo)
		{
			this.SetRandomValue(itemInfo, itemInfo.Option1);
			this.SetRandomValue(itemInfo, itemInfo.Option2);
			this.SetRandomValue(itemInfo, itemInfo.Option3);
		}

		/// <summary>
		/// Items of Kind 7 or 8 add nothing. For any other item, only the stat that GetOptionType
		/// picks from the record is passed through GetItemEnchantVariable, with the item level, its
		/// table value, the rarity and that rarity's variable for the type. The rest are added as
		/// stored, and if the picked type matches none of the twelve branches, all twelve are added
		/// raw.
		/// </summary>
		private void GetAttributeValue(Shared.ItemInfo itemInfo)
		{
			RecItemTable record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
			if ((int)record.Kind == 7 || (int)record.Kind == 8)
			{
				return;
			}
			ITEMOPTIONTYPE optionType = KGlobalData.Ins.GetOptionType(record);
			// Enchant variables are looked up by the item's rarity.
			RecExItemEnchantVariableTable record2 = SingletonSD<ItemEnchantVariableTable, int, RecExItemEnchantVariableTable>.Ins.GetRecord((int)record.Rare);
			uint itemEnchantVariable = record2.GetItemEnchantVariable(optionType);
			if (optionType == ITEMOPTIONTYPE.AP)
			{
				this.attribute[3] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, record.AP, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[3] += record.AP;
			}
			if (optionType == ITEMOPTIONTYPE.CD)
			{
				this.attribute[8] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, record.CD, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[8] += record.CD;
			}
			if (optionType == ITEMOPTIONTYPE.CR)
			{
				this.attribute[7] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, record.CR, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[7] += record.CR;
			}
			if (optionType == ITEMOPTIONTYPE.DP)
			{
				this.attribute[5] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, record.DP, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[5] += record.DP;
			}
			if (optionType == ITEMOPTIONTYPE.HP)
			{
				this.attribute[1] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, (float)record.HP, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[1] += (float)record.HP;
			}
			if (optionType == ITEMOPTIONTYPE.MP)
			{
				this.attribute[2] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, (float)record.MP, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[2] += (float)record.MP;
			}
			if (optionType == ITEMOPTIONTYPE.MR)
			{
				this.attribute[6] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, record.MR, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[6] += record.MR;
			}
			if (optionType == ITEMOPTIONTYPE.SP)
			{
				this.attribute[4] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, record.SP, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[4] += record.SP;
			}
			if (optionType == ITEMOPTIONTYPE.SD)
			{
				this.attribute[11] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, record.SD, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[11] += record.SD;
			}
			if (optionType == ITEMOPTIONTYPE.CT)
			{
				this.attribute[12] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, record.CoolTime, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[12] += record.CoolTime;
			}
			if (optionType == ITEMOPTIONTYPE.HPR)
			{
				this.attribute[9] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, record.HPRegen, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[9] += record.HPRegen;
			}
			if (optionType == ITEMOPTIONTYPE.MPR)
			{
				this.attribute[10] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, record.MPRegen, record2.Rare, itemEnchantVariable);
			}
			else
			{
				this.attribute[10] += record.MPRegen;
			}
		}

		/// <summary>
		/// Repeats the item and rarity lookups for each option; only the option's MaxValue is
		/// scaled and added, into the slot given by its Type.
		/// </summary>
		private void SetRandomValue(Shared.ItemInfo itemInfo, long optVal)
		{
			if (optVal != 0L)
			{
				RecItemOptionTable recItemOptionTable = this.MakeItemOptionTable(optVal);
				if (recItemOptionTable != null)
				{
					RecItemTable record = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);
					RecExItemEnchantVariableTable record2 = SingletonSD<ItemEnchantVariableTable, int, RecExItemEnchantVariableTable>.Ins.GetRecord((int)record.Rare);
					uint itemEnchantVariable = record2.GetItemEnchantVariable((ITEMOPTIONTYPE)recItemOptionTable.Type);
					this.attribute[(int)recItemOptionTable.Type] += KGlobalData.Ins.GetItemEnchantVariable((int)itemInfo.ItemLv, recItemOptionTable.MaxValue, record2.Rare, itemEnchantVariable);
				}
				recItemOptionTable = null;
			}
		}

		/// <summary>
		/// Unpacks a 64-bit option. Bits 56-63 are Type, 48-55 ValueType, 32-47 fill both MaxValue
		/// and MinValue, and 0-15 SkillTID; the ushort cast drops bits 16-31. For
		/// 0x0305006400000007 this gives Type 3, ValueType 5, MaxValue and MinValue 100, SkillTID
		/// 7. Type becomes the attribute index in SetRandomValue, so it must be below 13.
		/// </summary>
		public RecItemOptionTable MakeItemOptionTable(long optVal)
		{
			if (optVal != 0L)
			{
				return new RecItemOptionTable
				{
					Type = (byte)(optVal >> 56),
					ValueType = (byte)(optVal << 8 >> 56),
					MaxValue = (ushort)(optVal << 16 >> 48),
					MinValue = (ushort)(optVal << 16 >> 48),
					SkillTID = (ushort)(optVal << 32 >> 32)
				};
			}
			// Zero means no option; SetRandomValue checks for null.
			return null;
		}
	}
}
