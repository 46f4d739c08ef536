/*
 * One pet PvP ranking row: a player's class, level and nickname, PvP score and record, and the
 * party pets shown as TID and level pairs.
 */
using System;
using System.Collections.Generic;
using ENGINE;
using Nettention.Proud;

namespace Shared
{
    //펫 PvP 랭킹 정보
    public class DisplayPetInfo
    {
        public int PetTID;
        public byte PetLv;
    }

    //펫 PvP 랭킹 정보
    public class PetPvPRanking
    {
        // 캐릭터 정보
        public byte jobClass;
        public byte Level;
        public string Nickname;

        //pvp 정보
        public int Ranking;
        public int TotalPoint;
        public Int16 Win;
        public Int16 Lose;
        public byte StraightWin;
        public Int16 ParticipatingCnt;
        public double PercentRanking;

        public List<DisplayPetInfo> DisplayPetList; // 파티원 펫

        public PetPvPRanking()
        {
            Nickname = string.Empty;
            // Ranking starts at -1 until a value is set; the pet list starts empty, not null.
            Ranking = -1;

            DisplayPetList = new List<DisplayPetInfo>();
        }
    }
}
