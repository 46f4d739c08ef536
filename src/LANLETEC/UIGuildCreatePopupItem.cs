/*
 * Keeps an emblem's TID for the create popup to read on click, and shows the given icon on the
 * Emblem_Icon child sprite.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIGuildCreatePopupItem : UIBaseItemEx
    {
        public UIGuildCreatePopupItem()
        {
        }

        public int GuildEmblemTID { get; private set; }

        public void SetItemData(int guildEmblemTID, string iconName)
        {
            GuildEmblemTID = guildEmblemTID;

            Transform iconTransform = transform.Find("Emblem_Icon");
            iconTransform.GetComponent<UISprite>().spriteName = iconName;
        }
    }
}
