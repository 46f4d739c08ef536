/*
 * Shows a portrait icon and level text for a pet or character slot, or shows an empty slot. Awake
 * caches the UISprite under the child "Icon" and the UILabel under "Lv", so both children must
 * exist. Each SetSlot overload then looks up the record in its table to pick the sprite.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIIconSlot : MonoBehaviour
    {
        private UISprite iCon = null;
        private UILabel level = null;

        private void Awake()
        {
            iCon = transform.Find("Icon").GetComponent<UISprite>();
            level = transform.Find("Lv").GetComponent<UILabel>();
        }

        public void SetSlot(Shared.DbPetData petData)
        {
            if (petData == null)
            {
                NonSlot();
                return;
            }

            // The icon comes from the PetTable record for PetTID.
            RecPetTable detail = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);

            // Like the DisplayPetInfo overload, this reactivates the icon after NonSlot
            // has hidden it.
            iCon.gameObject.SetActive(true);
            iCon.spriteName = detail.PetIcon;
            level.text = petData.Level.ToString();
        }
        public void SetSlot(Shared.DisplayCharInfo charInfo)
        {
            if (charInfo == null)
            {
                NonSlot();
                return;
            }

            RecPcBaseTable charDetail = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(charInfo.CharDisplayInfo.Class);

            iCon.gameObject.SetActive(true);
            iCon.spriteName = charDetail.FaceIcon;
            level.text = charInfo.CharDisplayInfo.Level.ToString();
        }

        /// <summary>
        /// A PetTID of zero or below also counts as empty. The sprite name adds "_default" to the
        /// record's icon, so an icon "Pet01" shows "Pet01_default".
        /// </summary>
        public void SetSlot(Shared.DisplayPetInfo petInfo)
        {
			if(petInfo == null || (petInfo != null && petInfo.PetTID <= 0))
            {
                NonSlot();
                return;
            }

            RecPetTable petDetail = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petInfo.PetTID);

            iCon.gameObject.SetActive(true);
            iCon.spriteName = string.Format("{0}_default", petDetail.PetIcon);
            level.text = petInfo.PetLv.ToString();
        }

        /// <summary>
        /// Hides the icon and blanks the level; each SetSlot overload that gets data reactivates
        /// the icon.
        /// </summary>
        public void NonSlot()
        {
            iCon.gameObject.SetActive(false);
            level.text = string.Empty;
        }
    }
}
