/*
 * Drives a multiplayer PvP room screen with two teams of five slots each, filling them from the
 * member, pet and rank lists held in KGlobalData. OnCreate builds the slots once, giving blue
 * slots odd indexes and red slots even ones. OnEnable then hides slots beyond the selected member
 * count and redraws the room. Each redraw resets visible slots to waiting, puts each member whose
 * team and slot number match into a slot, and decides whether leaving is allowed. A start-battle
 * notice waits three seconds, then loads the PvP scene named in the PVP table.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace LANLETEC
{
public class UIPVPMulti : LANLETEC.UIBaseRootEx
{

    /// <summary>
    /// Slot whose Wait button was clicked last; OnClickInviteFriend reads it after the friend list
    /// popup returns, so it must be set before the popup opens.
    /// </summary>
    UIPVPMultiUserSlot lastInviteSlot;

    public UIPVPMulti() : base()
    {

    }

    protected override void OnCreate()
    {
        base.OnCreate();

        this.SetChildButtonMessage("View/Anchor_Left/Back_Btn", "OnClickBack");


        blueSlots = new List<UIPVPMultiUserSlot>(); //블루팀 슬롯들
        redSlots = new List<UIPVPMultiUserSlot>(); //레드팀 슬롯들

        // Slot i gets slotIndex 1+2i on blue and 2+2i on red, so blue holds 1,3,5,7,9 and red
        // holds 2,4,6,8,10; these numbers are matched against each member's PvPSlot and sent as
        // the reserved slot byte.
        for (int i = 0; i < 5; i++)
        {
            UIPVPMultiUserSlot slotBlue = UIPVPMultiUserSlot.CreateUIItemExist<UIPVPMultiUserSlot>(string.Format("View/Anchor_Left/Team_Blue/Slot_{0}", i + 1), this);
            blueSlots.Add(slotBlue);
            slotBlue.slotIndex = 1 + (2 * i);

            UIPVPMultiUserSlot slotRed = UIPVPMultiUserSlot.CreateUIItemExist<UIPVPMultiUserSlot>(string.Format("View/Anchor_Right/Team_Red/Slot_{0}", i + 1), this);
            redSlots.Add(slotRed);
            slotRed.slotIndex = 2 + (2 * i);
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();


        // Reset first; the redraw below sets it again from the current member count.
        canLeaveRoom = true;
        // Slots must be shown or hidden before the redraw, because the redraw only resets slots
        // that are active.
        SetMaxMemberCount(KGlobalData.Ins.SelectPVPMemberCount);


        Response_NotifyBattleMemberInfo(KGlobalData.Ins.lastPVPRoomCaptainCharUID, KGlobalData.Ins.RoomUserList, KGlobalData.Ins.RoomPetList, KGlobalData.Ins.RoomRankList);
    }
    
    /// <summary>
    /// True while the room has fewer members than both teams can hold together; OnClickBack ignores
    /// clicks while it is false.
    /// </summary>
    public bool canLeaveRoom { get; private set; }

    protected void OnClickBack()
    {
        // Once the room is full, for example six members with three per team, the back button does
        // nothing.
        if(!canLeaveRoom)
        {
            return;
        }

        //뒤로 눌렀을때 방을 나간다.
        Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.LeaveRoomReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
    }

    protected void OnClickInvite(UnityEngine.GameObject clickedObject)
    {
        // The button sits on the slot's Wait child, so the slot is found by walking up from the
        // clicked object; slots with isInviteEnable false do not open the popup.
        lastInviteSlot = clickedObject.GetComponentInParent<UIPVPMultiUserSlot>();
        if(!lastInviteSlot.isInviteEnable)
        {
            return;
        }

        CUIHomeManager.OpenFriendListPopup(EFRIENDLISTPOPUPTYPE.INVITE, OnClickInviteFriend, null, null);
    }

    /// <summary>
    /// Callback from the friend list popup, returning false when no slot was clicked first. The
    /// slot reservation goes to the battle server, then a separate invite goes to the game server
    /// with true for a non-guild friend and false for a guild member; any other group type gets
    /// only the reservation.
    /// </summary>
    protected bool OnClickInviteFriend(int accountUID, EFRIENDLISTGROUPTYPE FRIENDLISTGROUPTYPE)
    {
        if (lastInviteSlot == null)
        {
            return false;
        }

        Net.TemplateServerEvent<Net.BattleServerEvent, PvPS2C.Stub, PvPC2S.Proxy>.Ins.Proxy.InviteReserveSlotReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, (byte)lastInviteSlot.slotIndex, accountUID);
        // Inviting changes nothing unless isInviteEnable is set, but the account UID is stored
        // either way so EmptySlot can match it later.
        lastInviteSlot.Inviting();
        lastInviteSlot.inviteAccountUID = accountUID;

        // 친구초대
        if (FRIENDLISTGROUPTYPE == EFRIENDLISTGROUPTYPE.NOTGUILD)
        {
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.PvPInviteFriendOrGuildReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, KGlobalData.Ins.groupID, accountUID, true);
        }
        // 길드 초대
        else if (FRIENDLISTGROUPTYPE == EFRIENDLISTGROUPTYPE.GUILD)
        {
            Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.PvPInviteFriendOrGuildReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, KGlobalData.Ins.groupID, accountUID, false);
        }

        CUIHomeManager.CloseFriendListPopup();
        return true;
    }

    /// <summary>
    /// Rebuilds every slot from the given lists. Members are split by PvPTeam, where 1 is blue, 2
    /// is red and other values are ignored. Each slot takes the first member whose PvPSlot equals
    /// its slotIndex, and that member's pet and rank entries are looked up by CharUID. Filled slots
    /// drop any pending invite and cannot be invited into.
    /// </summary>
    public void Response_NotifyBattleMemberInfo(int captainCharUID, List<Shared.DisplayCharInfo> charList, List<Shared.DbPetData> petList, List<Shared.CharacterData> rankList)
    {

        // With SelectPVPMemberCount of 3, six or more members lock the room and five or fewer
        // allow leaving.
        if(charList.Count < KGlobalData.Ins.SelectPVPMemberCount * 2)
        {
            canLeaveRoom = true;
        }
        else
        {
            canLeaveRoom = false;
        }


        bool isCaptain = KGlobalData.Ins.MyCharUID == captainCharUID;
        if (isCaptain)
        {
            Debug.Log("내가 방장이다.");
        }
        else
        {
            Debug.Log("내가 방장이 아니다.");
        }

        List<Shared.DisplayCharInfo> blues = new List<Shared.DisplayCharInfo>();
        List<Shared.DisplayCharInfo> reds = new List<Shared.DisplayCharInfo>();

        for (int i = 0; i < charList.Count; i++)
        {
            if (charList[i].PvPTeam == 1)
            {
                blues.Add(charList[i]);
            }
            else if (charList[i].PvPTeam == 2)
            {
                reds.Add(charList[i]);
            }
        }

        //일단 Active된 슬릇은 Wait으로 리셋
        for (int i = 0; i < blueSlots.Count; i++)
        {
            if (blueSlots[i].gameObject.activeSelf)
            {
                blueSlots[i].Wait();
                // Only the room captain's view lets empty visible slots send invites; hidden slots
                // keep their old state.
                blueSlots[i].isInviteEnable = isCaptain;
            }
        }
        for (int i = 0; i < redSlots.Count; i++)
        {
            if (redSlots[i].gameObject.activeSelf)
            {
                redSlots[i].Wait();
                redSlots[i].isInviteEnable = isCaptain;
            }
        }

        for (int i = 0; i < blueSlots.Count; i++)
        {
            for (int j = 0; j < blues.Count; j++)
            {
                if (blues[j].PvPSlot == blueSlots[i].slotIndex)
                {
                    var applyData = blues[j];
                    var dbPetData = petList.Find(pet => pet.CharUID == applyData.CharDisplayInfo.CharUID);
                    var charData = rankList.Find(rank => rank.CharUID == applyData.CharDisplayInfo.CharUID);

                    RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(dbPetData.PetTID);
                    RecPcBaseTable pcBaseData = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(applyData.CharDisplayInfo.Class);

                    bool isRoomCaptain = blues[j].CharDisplayInfo.CharUID == captainCharUID;

                    // The label is the localized profile format filled with level, then nickname;
                    // N0 adds group separators, so 12345 shows as "12,345" under an en-US culture.
                    blueSlots[i].Enter(string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Profile"), applyData.CharDisplayInfo.Level, applyData.CharDisplayInfo.NickName), charData.TotalPoint.ToString("N0"), pcBaseData.FaceIcon, petTable.PetIcon, isRoomCaptain);

                    blueSlots[i].inviteAccountUID = 0;
                    blueSlots[i].isInviteEnable = false;

                    // Stops at the first matching member, so a second member with the same PvPSlot
                    // on that team is not shown.
                    break;
                }
            }
        }

        // Same fill as the blue side, using the red members and red slots.
        for (int i = 0; i < redSlots.Count; i++)
        {
            for (int j = 0; j < reds.Count; j++)
            {
                if (reds[j].PvPSlot == redSlots[i].slotIndex)
                {
                    var applyData = reds[j];
                    var dbPetData = petList.Find(pet => pet.CharUID == applyData.CharDisplayInfo.CharUID);
                    var charData = rankList.Find(rank => rank.CharUID == applyData.CharDisplayInfo.CharUID);

                    RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(dbPetData.PetTID);
                    RecPcBaseTable pcBaseData = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(applyData.CharDisplayInfo.Class);

                    bool isRoomCaptain = reds[j].CharDisplayInfo.CharUID == captainCharUID;

                    redSlots[i].Enter(string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Profile"), applyData.CharDisplayInfo.Level, applyData.CharDisplayInfo.NickName), charData.TotalPoint.ToString("N0"), pcBaseData.FaceIcon, petTable.PetIcon, isRoomCaptain);

                    redSlots[i].inviteAccountUID = 0;
                    redSlots[i].isInviteEnable = false;

                    break;
                }
            }
        }
    }

    public void OnClickGameStart()
    {
        //방장이 게임시작 누른다.
        if (KGlobalData.Ins.MyCharUID == KGlobalData.Ins.lastPVPRoomCaptainCharUID)
        {
        }
    }

    public void Response_NotifyStartBattle()
    {
        // Runs as a coroutine so the three-second wait in DoStartBattle does not block the caller.
        StartCoroutine(DoStartBattle());
    }

    /// <summary>
    /// Called with the account whose invite ended; any slot on either team still in the inviting
    /// state for that UID goes back to waiting and forgets it, while filled slots are skipped
    /// because isInviting is false for them.
    /// </summary>
    public void EmptySlot(int inviteAccountUID)
    {
        for (int i = 0; i < blueSlots.Count; i++)
        {
            if(blueSlots[i].isInviting && blueSlots[i].inviteAccountUID == inviteAccountUID)
            {
                blueSlots[i].Wait();
                blueSlots[i].inviteAccountUID = 0;
            }
        }

        for (int i = 0; i < redSlots.Count; i++)
        {
            if (redSlots[i].isInviting && redSlots[i].inviteAccountUID == inviteAccountUID)
            {
                redSlots[i].Wait();
                redSlots[i].inviteAccountUID = 0;
            }
        }
    }

    public void Response_NotifyMemberLeave(int charUID)
    {

        // When the local character is the one who left, the home state switches back to the
        // champion league screen instead of redrawing.
        if (charUID == KGlobalData.Ins.MyCharUID)
        {
            //내가 나갔다.
            //대기실로 돌아간다.
            CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_PVP_CHAMPIONLEAGUE;
        }
        else
        {
            // Another member left, so the room is redrawn from the lists held in KGlobalData.
            Response_NotifyBattleMemberInfo(KGlobalData.Ins.lastPVPRoomCaptainCharUID, KGlobalData.Ins.RoomUserList, KGlobalData.Ins.RoomPetList, KGlobalData.Ins.RoomRankList);
        }
    }

    public int maxMemberCount { get; private set; }

    /// <summary>
    /// Slot i on each team stays visible only while i &lt; memberCount, so a count of 3 shows
    /// Slot_1 to Slot_3 (indexes 1,3,5 blue and 2,4,6 red) and hides the rest; any count of 5 or
    /// more shows all five.
    /// </summary>
    public void SetMaxMemberCount(int memberCount)
    {
        maxMemberCount = memberCount;

        for (int i = 0; i < blueSlots.Count; i++)
        {
            if (i < memberCount)
            {
                blueSlots[i].gameObject.SetActive(true);
            }
            else
            {
                blueSlots[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < redSlots.Count; i++)
        {
            if (i < memberCount)
            {
                redSlots[i].gameObject.SetActive(true);
            }
            else
            {
                redSlots[i].gameObject.SetActive(false);
            }
        }
    }

    public List<UIPVPMultiUserSlot> blueSlots { get; private set; }
    public List<UIPVPMultiUserSlot> redSlots { get; private set; }

    /// <summary>
    /// Waits three seconds, then looks up the PvP record by selected type and member count and
    /// stops with an error log if none exists. Otherwise it sets both continue flags on the network
    /// singleton, clears the three ingame load flags, starts an async load of the record's scene
    /// and disables the home UI.
    /// </summary>
    private IEnumerator DoStartBattle()
    {
        yield return new WaitForSeconds(3.0f);

        RecPVPTable recPVPTable = SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetRecord(KGlobalData.Ins.SelectPVPType, KGlobalData.Ins.SelectPVPMemberCount);
        if(recPVPTable == null)
        {
            Debug.LogError(string.Format("PVPTable을 찾을 수 없습니다."));
            yield break;
        }

        KSingleton<KServerNetwork>.ins.ContinueIngameSingleDone = true;
        KSingleton<KServerNetwork>.ins.ContinueIngameInfinityTowerDone = true;

        KClientData.IsIngameClientLoaded = false;
        KClientData.isIngameLoaded = false;
        KClientData.isRequestIngameReady = false;

        KSingleton<KSceneSystem>.ins.LoadSceneAsync(recPVPTable.Scene, true);
        CUIHomeManager.Ins.DisableAllUI();
    }
}
}
