// Stand-in for the game's servers: what a new account starts with, by the basic setting table.
using Shared;

namespace GameServer
{
	/// <summary>
	/// One row of the basic setting table: an E_BASIC_SETTING_TYPE, the item or pet table ID it
	/// names, and how many.
	/// </summary>
	public class RecBasicSettingTable
	{
		public byte Type;
		public int TID;
		public int Count;
	}

	public partial class GameServer
	{
		/// <summary>
		/// The account's first character receives the table's items and pets, and the account
		/// its points; rubies are bought, so no row gives them.
		/// </summary>
		void GiveBasicSetting(Account account, Character character)
		{
			foreach (RecBasicSettingTable row in ReadRows<RecBasicSettingTable>("BasicSettingTable_json"))
			{
				switch ((E_BASIC_SETTING_TYPE)row.Type)
				{
					case E_BASIC_SETTING_TYPE.Item:
						ItemInfo item = new ItemInfo();
						item.AccountUID = account.AccountUID;
						item.CharUID = character.Info.CharUID;
						item.ItemUID = m_host.Users.NewUID();
						item.ItemTID = row.TID;
						item.Stack = row.Count;
						character.Items.Add(item);
						break;
					case E_BASIC_SETTING_TYPE.Pet:
						for (int i = 0; i < row.Count; i++)
						{
							CreatePet(account, character, row.TID, 0);
						}
						break;
					case E_BASIC_SETTING_TYPE.Gold: account.Wallet.Gold += row.Count; break;
					case E_BASIC_SETTING_TYPE.RewardPoint: account.Wallet.RewardPoint += row.Count; break;
					case E_BASIC_SETTING_TYPE.Friendship: account.Wallet.FriendshipPoint += row.Count; break;
					case E_BASIC_SETTING_TYPE.Activity: account.Wallet.ActivePoint += (short)row.Count; break;
					case E_BASIC_SETTING_TYPE.PetUpgradStone: account.Wallet.PetUpgradeStone += row.Count; break;
				}
			}
		}
	}
}
