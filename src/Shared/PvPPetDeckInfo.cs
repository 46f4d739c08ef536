/*
 * Keeps three PvP pet decks as lists of pet UIDs plus the number of the deck chosen for battle;
 * GetBattleDeck reads the chosen deck, and CheckValidDeck accepts it when any UID is positive.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using ENGINE;

namespace Shared
{
    /// <summary>
    /// PvP 펫 덱 정보
    /// </summary>
    public class PvPPetDeckInfo
    {
		public byte SelectedDeckNo;	// 실제 출전 Deck No
		public List<int> Deck1List = new List<int>(); // 1단계 펫 UID
		public List<int> Deck2List = new List<int>(); // 2단계 펫 UID
		public List<int> Deck3List = new List<int>(); // 3단계 펫 UID

        public PvPPetDeckInfo()
        {
        }

		public void Clear()
		{
			SelectedDeckNo = 0;
			Deck1List.Clear();
			Deck2List.Clear();
			Deck3List.Clear();
		}

		// 단일 State Deck 설정
		public void SetDeck(byte deckNo, List<int> petUIDList)
		{
			SelectedDeckNo = deckNo;
			// Any number other than stage one or two goes to deck 3; the caller's list is stored
			// as is, not copied.
			if(deckNo == ConstValue2.PVP_PET_STAGE_ONE)  Deck1List = petUIDList;
			else if(deckNo == ConstValue2.PVP_PET_STAGE_TWO) Deck2List = petUIDList;
			else Deck3List = petUIDList;
		}

		public void SetDeck(byte selectedDeckNo, byte deckNo, int petUID1, int petUID2, int petUID3, int petUID4, int petUID5)
		{
			// SelectedDeckNo changes only when the given value equals stage one; otherwise it
			// keeps its previous value.
			if(selectedDeckNo == ConstValue2.PVP_PET_STAGE_ONE) SelectedDeckNo = selectedDeckNo;
			if(deckNo == ConstValue2.PVP_PET_STAGE_ONE) Deck1List = new List<int>() { petUID1 , petUID2 , petUID3 , petUID4 , petUID5 };
			else if(deckNo == ConstValue2.PVP_PET_STAGE_TWO) Deck2List = new List<int>() { petUID1 , petUID2 , petUID3 , petUID4 , petUID5 };
			else Deck3List = new List<int>() { petUID1 , petUID2 , petUID3 , petUID4 , petUID5 };
		}

        public List<int> GetBattleDeck()
        {
            // Any other number, including 0 after Clear, returns deck 3.
            if (SelectedDeckNo == ConstValue2.PVP_PET_STAGE_ONE) return Deck1List;
            else if (SelectedDeckNo == ConstValue2.PVP_PET_STAGE_TWO) return Deck2List;
            else return Deck3List;
        }

		public bool CheckValidDeck()
		{
			List<int> deckList = GetBattleDeck();

			if(deckList.Count <= 0) return false; // 배틀덱이 비어있다면 false

			// A deck of 0, 0, 7, 0, 0 passes; one of all zeros fails.
			foreach(int petUID in deckList)
			{
				// 갯수에 상관없이 하나라도 펫이 존재한다면 배틀이 가능하다.
				if(petUID > 0) return true;
			}

			return false;
		}
    }
}
