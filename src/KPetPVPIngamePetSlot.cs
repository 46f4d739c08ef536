/*
 * Shows one pet in the pet PVP in-game slot bar. SetSlot with data looks up the pet's table record
 * for its icon, shows its level and fills the HP bar; a null argument clears the slot instead.
 * UpdateHP and ActiveSelect then update the bar and the selection highlight during play.
 */
using UnityEngine;
using Shared;

public class KPetPVPIngamePetSlot : LANLETEC.UIBaseRoot
{
    UISprite icon;
    UILabel level;
    UISprite hp;
    UISprite select;

    public DbPetData DbPetData { get; private set; }

    protected override void OnCreate()
    {
        icon = transform.Find("Icon").GetComponent<UISprite>();
        level = transform.Find("Lv").GetComponent<UILabel>();
        hp = transform.Find("Hp/Value").GetComponent<UISprite>();
        select = transform.Find("Select_Slot").GetComponent<UISprite>();
    }

    public void SetSlot(DbPetData dbPetData)
    {
        if(null == dbPetData)
        {
            SetNonSlot();
        }
        else
        {
            // The data is kept so callers can read back which pet this slot holds.
            DbPetData = dbPetData;

            // The display record is found by the pet's table id, PetTID, and its PetIcon names the
            // sprite.
            RecPetTable recordData = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(dbPetData.PetTID);
            icon.spriteName = recordData.PetIcon;
            icon.gameObject.SetActive(true);
            level.text = string.Format("Lv.{0}", dbPetData.Level);
            // A newly set pet starts with a full bar until UpdateHP reports its health.
            hp.fillAmount = 1f;
        }
    }

    public void SetNonSlot()
    {
        // Only SetNonSlot hides the icon, and SetSlot reshows it.
        icon.gameObject.SetActive(false);
        level.text = string.Empty;
        hp.fillAmount = 0f;
    }

    public void UpdateHP(float maxHP, float currentHP)
    {
        // The fill is a plain ratio: 30 of 120 gives 0.25.
        hp.fillAmount = currentHP / maxHP;
    }

    public void ActiveSelect(bool active)
    {
        select.gameObject.SetActive(active);
    }
}
