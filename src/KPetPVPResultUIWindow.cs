/*
 * Reuses the PvP result layout for pet PvP and replaces both exits. Leaving goes to the pet PvP
 * home state. Playing again sends a matching request to the game server and starts a coroutine.
 * That coroutine installs the reply handler, waits behind a network-wait popup, stores both sides'
 * rankings and pet lists in KGlobalData on success, and then opens the pet PvP room. On failure it
 * shows a toast built from the recorded error code.
 */
using LANLETEC;
using Net;
using Net.sendpacket;
using Nettention.Proud;
using Shared;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KPetPVPResultUIWindow : KPVPResultUIWindow
{
    public override void ClickReturnLobby()
    {
        KGlobalData.Ins.HomeState = HOMESTATE.STATE_PETPVP;
        KSingleton<KSceneSystem>.ins.LoadScene("Home");
    }

    public override void ClickReturnPVP()
    {
        TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.StartPetPvPMatchingReq(HostID.HostID_Server, RmiContext.ReliableSend);
        // StartCoroutine runs RecvPetPVPMatching synchronously up to its first yield, so the reply
        // handler is in place before any frame passes after the request.
        base.StartCoroutine(this.RecvPetPVPMatching());
    }

    private IEnumerator RecvPetPVPMatching()
    {
        // A local captured by the handler closure, shared between the reply callback and this wait
        // loop; Ready means no reply has arrived yet.
        ServerState serverState = ServerState.Ready;
        UINetWaitPopup.Open();
        TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Stub.StartPetPvPMatchingRet = delegate(HostID remote, RmiContext rmiContext, int errorCode, PetPvPRanking myRanking, List<DbPetData> myPetEntryList, PetPvPRanking tarRanking, List<DbPetData> tarPetEntryList)
        {
            // The error code is recorded for every reply, including success, so ParseMsg further
            // down reads the code of this reply.
            KErrorCodeMgr.SetErrorCode(errorCode);
            if (errorCode == 0)
            {
                KGlobalData.Ins.myPetRanking = myRanking;
                KGlobalData.Ins.tarPetRanking = tarRanking;
                KGlobalData.Ins.myPetEntryList = myPetEntryList;
                KGlobalData.Ins.tarPetEntryList = tarPetEntryList;
                serverState = ServerState.Success;
            }
            else
            {
                serverState = ServerState.Fail;
            }
            return true;
        };
        // Polls once per frame until the handler sets Success or Fail; the wait popup stays open
        // for that whole time.
        while (serverState == ServerState.Ready)
        {
            yield return null;
        }
        UINetWaitPopup.Close();
        if (serverState == ServerState.Success)
        {
            // The room user list is cleared before the scene change so the room starts without
            // earlier entries.
            KGlobalData.Ins.RemoveAllRoomUserList();
            KGlobalData.Ins.HomeState = HOMESTATE.STATE_PETPVPROOM;
            KSingleton<KSceneSystem>.ins.LoadScene("Home");
        }
        else
        {
            UIToast.Show(KErrorCodeMgr.ParseMsg());
        }
        yield break;
    }
}
