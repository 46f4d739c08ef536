/*
 * Sends developer commands to the game server through the ProudNet proxy as reliable text
 * requests, each prefixed with the player's nickname.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Nettention.Proud;
using GameS2C;
using Net;

public class KServerCheatManager
{
    static public String NickName
    {
        get
        {
            return KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName;
        }
    }
    static public void Cheat(string CheatCode)
    {
        if (string.IsNullOrEmpty(CheatCode) == true)
            return;

        // The code is appended directly after the nickname, with no separator added.
        GameServerEvent.Ins.Proxy.CheatReq(HostID.HostID_Server, RmiContext.ReliableSend, string.Format("{0}{1}", NickName, CheatCode));
    }
    static public void Cheat()
    {
        // Outside dev builds nothing is sent.
        if (KSystemInfo.IsDevBuild == false)
        {
            return;
        }

        // Sends one request per table row whose type is the reward-pet cheat, each in the form
        // nickname/CreatePet/value.
        List<RecCheatBaseItemTable> TableList = SingletonSD<CheatBaseItemTable, int, RecCheatBaseItemTable>.Ins.GetList();
        for (int i = 0; i < TableList.Count; ++i)
        {
            if (TableList[i].CheatType == (byte)CheatType.CHEAT_TYPE_REWARD_PET)
            {
                GameServerEvent.Ins.Proxy.CheatReq(HostID.HostID_Server, RmiContext.ReliableSend, string.Format("{0}/CreatePet/{1}", NickName, TableList[i].CheatValue));
            }
        }
    }

    static public void CreateMaxCharLevel()
    {
    }


    static public void ResetQuest()
    {
    }
}
