/*
 * Asks the player whether to regenerate for rubies or give up the game. OnCreate reads the ruby
 * price from the shop table, shows it when a price label exists, and binds both buttons. OnStart
 * disables the regenerate button when the wallet holds fewer rubies than the price, and hides the
 * in-game UI. The answer goes to the callback given through InitPopup: true for regenerate, false
 * for exit.
 */
using LANLETEC;
using Net;
using Net.sendpacket;
using UnityEngine;

public class KRegenQuestion : LANLETEC.UIBaseRoot
{
    public delegate void OnMessageEvent(bool ok);

    private UIImageButton btnRegen;

    private UILabel rubyLabel;

    private KRegenQuestion.OnMessageEvent messageEvent;

    private int rubyPrice;

    protected override void OnCreate()
    {
        // The price comes from the ETC shop tab, entry 2, bought with rubies; it is cast to int so
        // it can be compared with the wallet balance in OnStart.
        RecShopTable recordT2T = SingletonSD<ShopTable, int, RecShopTable>.Ins.GetRecord(SHOP_TAB.ETC, 2, SHOP_BUYTYPE.RUBY);
        this.rubyPrice = (int)recordT2T.PurchasePrice;
        // The price label is optional in the prefab, so the lookup is tested before it is used.
        if (base.transform.Find("Camera/view/Anchor_Center/btn_Regen/RubyPrice"))
        {
            this.rubyLabel = base.transform.Find("Camera/view/Anchor_Center/btn_Regen/RubyPrice").GetComponent<UILabel>();
            this.rubyLabel.text = string.Format("{0:n0}", this.rubyPrice);
        }
        this.btnRegen = base.SetChildButtonMessage("Camera/view/Anchor_Center/btn_Regen", "ClickRegen", string.Empty, UIPlaySound.Trigger.OnClick).GetComponent<UIImageButton>();
        base.SetChildButtonMessage("Camera/view/Anchor_Center/btn_GoTown", "ClickExitGame", string.Empty, UIPlaySound.Trigger.OnClick);
    }

    protected override void OnStart()
    {
        // Equal funds are enough: a balance of 100 against a price of 100 leaves the button
        // enabled.
        if (KGlobalData.Ins.MyUserData.MyWallet.Ruby < this.rubyPrice)
        {
            this.btnRegen.isEnabled = false;
        }
        KIngameUI.Ins.SetActive(false);
    }

    public void InitPopup(KRegenQuestion.OnMessageEvent onMessageEvent)
    {
        this.messageEvent = onMessageEvent;
    }

    public void ClickRegen()
    {
        // If InitPopup was never called, a click does nothing.
        if (this.messageEvent != null)
        {
            this.messageEvent(true);
        }
    }

    public void ClickExitGame()
    {
        if (this.messageEvent != null)
        {
            this.messageEvent(false);
        }
    }
}
