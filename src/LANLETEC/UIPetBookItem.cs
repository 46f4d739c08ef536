/*
 * Shows one pet in the pet book grid, either as an empty slot or with icon and grade plus a lock
 * state based on the player's level and ownership history.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIPetBookItem : UIBaseItemEx
    {
        public RecPetTable PetTableData { get; private set; }
        public bool IsLevelUnlock { get; private set; }
        public bool IsExistHistory { get; private set; }

        public void NoneSlot()
        {
            SetChildEnable("NoneSlot", true);
            SetChildEnable("Slot", false);
        }

        /// <summary>
        /// Has three states. With history, the lock and not-bought marks are hidden. Otherwise, if
        /// the pet's CharLv exceeds characterLevel (CharLv 10, level 9), both show along with the
        /// required level. Otherwise, only the not-bought mark shows.
        /// </summary>
        public void SetItemData(RecPetTable recPetTable, int characterLevel, bool existHistory)
        {
            PetTableData = recPetTable;
            IsLevelUnlock = (recPetTable.CharLv <= characterLevel) ? true : false;
            IsExistHistory = existHistory;
            
            SetChildEnable("NoneSlot", false);
            SetChildEnable("Slot", true);

            SetChildSpriteName("Slot/Icon", recPetTable.PetIcon);
            SetChildLabel("Slot/Grade/Value", recPetTable.Grade.ToString());

            if (IsExistHistory)
            {
                SetChildEnable("Slot/Lock", false);
                SetChildEnable("Slot/Not_buyPet", false);
            }
            else if (!IsLevelUnlock)
            {
                SetChildEnable("Slot/Lock", true);
                SetChildEnable("Slot/Not_buyPet", true);
                SetChildLabel("Slot/Lock/Value", string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_UIPetBookItem_LockValue"), recPetTable.CharLv));
            }
            else
            {
                SetChildEnable("Slot/Lock", false);
                SetChildEnable("Slot/Not_buyPet", true);
            }
        }
    }
}
