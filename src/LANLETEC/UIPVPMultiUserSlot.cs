/*
 * Shows one team slot in the PvP room as exactly one of three child objects: Wait for an empty
 * slot that can be clicked to invite, Inviting, or Profile with a member's level, name, points,
 * face and pet icons plus a captain marker. The parent screen switches it between these through
 * Wait, Inviting and Enter and keeps slotIndex, isInviteEnable and inviteAccountUID on it.
 */
using UnityEngine;

namespace LANLETEC
{
public class UIPVPMultiUserSlot : LANLETEC.UIBaseItemEx
{
    public UIPVPMultiUserSlot() : base()
    {

    }

    public GameObject activeWaitObj { get; private set; }
    public GameObject activeInvitingObj { get; private set; }
    public GameObject activeProfileObj { get; private set; }

    protected override void OnCreate()
    {
        base.OnCreate();

        activeWaitObj = transform.FindChild("Wait").gameObject;
        activeInvitingObj = transform.FindChild("Inviting").gameObject;
        activeProfileObj = transform.FindChild("Profile").gameObject;

        // The captain marker is hidden by setting its alpha to zero, not by deactivating it.
        SetChildWidgetAlpha("Captain_Sprite", 0.0f);


        Wait();
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();

        // Sends clicks on the Wait child as the OnClickInvite message to the parent's game object,
        // where the slot is found again from the clicked object.
        SetChildButtonMessage(this.parent.gameObject, "Wait", "OnClickInvite");
    }

        
    /// <summary>
    /// These flags read activeSelf, so they follow whichever of Wait, Inviting or Enter was called
    /// last.
    /// </summary>
    public bool isWait { get { return activeWaitObj.activeSelf; } }
    public bool isInviting { get { return activeInvitingObj.activeSelf; } }
    public bool isEnter { get { return activeProfileObj.activeSelf; } }

    public bool isInviteEnable { get; set; }

    public int slotIndex { get; set; }

    public int inviteAccountUID { get; set; }

    protected void OnInvateFinish()
    {
        Wait();
    }

    
    public void Wait()
    {
        activeWaitObj.SetActive(true);
        activeInvitingObj.SetActive(false);
        activeProfileObj.SetActive(false);

        SetChildWidgetAlpha("Captain_Sprite", 0.0f);
    }

    public void Inviting()
    {
        // Does nothing when invites are disabled, so a slot in a non-captain view or a filled slot
        // keeps its current look.
        if(!isInviteEnable)
        {
            return;
        }


        activeWaitObj.SetActive(false);
        activeInvitingObj.SetActive(true);
        activeProfileObj.SetActive(false);

        SetChildWidgetAlpha("Captain_Sprite", 0.0f);
    }

    public void Enter(string name, string point, string playerIcon, string petIcon, bool isCaptain)
    {
        activeWaitObj.SetActive(false);
        activeInvitingObj.SetActive(false);
        activeProfileObj.SetActive(true);

        SetChildLabel("Profile/Level_Text", name);
        SetChildLabel("Profile/Point_Text", point);
        SetChildSpriteName("Profile/Player/Icon", playerIcon);
        // The pet sprite name is the icon name with "_default" appended, so an icon "A" uses
        // sprite "A_default".
        SetChildSpriteName("Profile/Pet/Icon", string.Format("{0}_default", petIcon));

        SetChildWidgetAlpha("Captain_Sprite", isCaptain ? 1.0f : 0.0f);
    }
}
}
