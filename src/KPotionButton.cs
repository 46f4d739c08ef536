/*
 * Drives the belt potion button. InitButton takes the item's icon from the item table and its
 * stack count. UsePotion spends one potion, sends a use request to the server and starts a
 * cooldown overlay that Update drains each frame. When the cooldown ends, the button is enabled
 * again if potions remain; otherwise the overlay stays full and the button stays disabled.
 * NotUsedPotion empties the count and locks the button the same way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using LANLETEC;

public class KPotionButton : UIBaseRoot
{
    Shared.ItemInfo potionItemInfo;
    UIImageButton button;
    UISprite fillIcon;
    UILabel cntLabel;
    int potionCnt;
    float maxTime;
    float currentTime;

    public bool isUsed
    {
        get
        {
            // Ready means no cooldown overlay showing and at least one potion left.
            if (false == fillIcon.gameObject.activeSelf && 0 < potionCnt)
                return true;

            return false;
        }
    }

    protected override void OnCreate()
    {
        button = gameObject.GetComponent<UIImageButton>();
        cntLabel = transform.Find("Label").GetComponent<UILabel>();
        fillIcon = transform.Find("fillicon").GetComponent<UISprite>();

        fillIcon.gameObject.SetActive(false);

        potionCnt = 0;
    }

	// Update is called once per frame
	void Update ()
    {
        if(fillIcon.gameObject.activeSelf)
        {
            currentTime -= KTime.deltaTime;
            fillIcon.fillAmount = currentTime / maxTime;

            // With no potions left the overlay is reset to full and kept on, so an empty button
            // stays visibly locked.
            if (fillIcon.fillAmount <= 0f)
            {
                if (0 < potionCnt)
                {
                    button.isEnabled = true;
                    fillIcon.gameObject.SetActive(false);
                }
                else
                {
                    button.isEnabled = false;
                    fillIcon.fillAmount = 1f;
                    fillIcon.gameObject.SetActive(true);
                }
            }
        }
	}

    public void InitButton(Shared.ItemInfo itemInfo)
    {
        potionItemInfo = itemInfo;

        // With no item the button object is hidden, and potionCnt stays 0.
        if( null != itemInfo )
        {
            var recordData = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(itemInfo.ItemTID);

            SetImageButton( recordData.ItemIcon );
            potionCnt = itemInfo.Stack;

            if (0 < potionCnt)
                button.isEnabled = true;
            else
                button.isEnabled = false;

            cntLabel.text = string.Format("{0}", potionCnt);
        }
        else
            button.gameObject.SetActive(false);

    }

    // self use potion
    public void UsePotion(float delayTime)
    {
        if (0 < potionCnt)
        {
            --potionCnt;

            // delayTime is in milliseconds: 1500 becomes a 1.5 second cooldown.
            maxTime = delayTime / 1000f;
            currentTime = delayTime / 1000f;

            fillIcon.gameObject.SetActive(true);
            fillIcon.fillAmount = 1f;
            button.isEnabled = false;

            cntLabel.text = string.Format("{0}", potionCnt);

            // Sends the item's UID with the Belt category over a reliable send. The count has
            // already been decremented locally before any server reply.
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.UseItemReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, potionItemInfo.ItemUID, (byte)Shared.EquipCategory.Belt);
        }
    }

    public void SetImageButton(string spriteName)
    {
        // All four button states use the same sprite, so the icon does not change on hover, press
        // or disable.
        button.normalSprite = spriteName;
        button.hoverSprite = spriteName;
        button.disabledSprite = spriteName;
        button.pressedSprite = spriteName;

        button.target.spriteName = spriteName;

        // The overlay uses the same sprite so its fill shows as a shaded copy of the icon.
        fillIcon.spriteName = spriteName;
    }

    // other who use potion(for sync)
    public void NotUsedPotion()
    {
        potionCnt = 0;
        cntLabel.text = string.Format("{0}", potionCnt);
        
        button.isEnabled = false;
        // Showing the overlay with a zero count makes Update keep the button disabled and the
        // overlay full.
        fillIcon.gameObject.SetActive(true);
    }
}
