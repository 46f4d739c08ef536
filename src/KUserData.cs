/*
 * Holds the logged-in account's client-side state in one object: wallet, selected character with
 * its equipment and costume lists, owned characters, pets and PvP pet decks, mailbox, quest aim
 * progress and mission book records. Set methods store the caller's list or object by reference,
 * and the Add and Remove methods then edit that same object in place. InitData empties most
 * collections but leaves the account UID, selected character, PvP decks, postState and the
 * remaining public members untouched. Mailbox queries feed Mail_CheckHasNew, which refreshes the
 * per-tab new and read flags on postState. missionDic is never created in this class, so it must
 * be assigned before any Mission_ method runs, or each of them throws a NullReferenceException.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shared;

//-----------------------------------------------------------------------------
// 유저 정보
public class KUserData
{
	protected int accountUID;// 계정 UID
	protected Wallet myWallet;
    protected DisplayCharInfo mySeleCharInfo = new DisplayCharInfo();
    protected List<DbPetData> myPetList = new List<DbPetData>();
    /// <summary>
    /// Maps a deck number to the list of pet UIDs placed in that deck.
    /// </summary>
    protected Dictionary<int, List<int>> myPetPVPList = new Dictionary<int, List<int>>(); // key -덱넘버, value - 펫유아이디들리스트
    public KLearnSkillList mySkillList = new KLearnSkillList();
    protected List<DisplayCharInfo> myCharInfoList = new List<DisplayCharInfo>();// 캐릭터 정보리스트
	protected List<MailInfo> mailInfoList = new List<MailInfo>();	// 메일함 정보
	public KPostState postState = new KPostState();
    public List<QuestProgressData> questList = new List<QuestProgressData>();
    /// <summary>
    /// Has no initializer here and stays null until assigned from outside; the Mission_ methods
    /// dereference it without a null check.
    /// </summary>
    public Dictionary<int, BookMissionCleared> missionDic;
	public List<AttendanceEventProgress> attendEventList = new List<AttendanceEventProgress>();
	
	public int AccountUID{ get{ return accountUID; } set{ accountUID = value; } }
	public Wallet MyWallet{ get{ return myWallet; } }
	/// <summary>
	/// Despite the name, this is simply the number of owned characters currently in the list.
	/// </summary>
	public int HaveDisplayCharacterMax { get { return myCharInfoList.Count; } }
	public DisplayCharInfo MyCharInfo { get { return mySeleCharInfo; } }
    public List<DbPetData> PetList { get { return myPetList; } }
    public Dictionary<int, List<int>> PetPvPList { get { return myPetPVPList; } }
    public InfinityTowerInfo infinityTowerInfo = new InfinityTowerInfo();
    
	// 초기화
	public void InitData()
	{
		// myWallet is null until SetWallet is called, and the list fields can be replaced with
		// null through their Set methods, so each one is checked before Clear. Clear empties the
		// very object the caller passed in, so every other holder of that reference sees it
		// emptied too.
		if ( null != myWallet )
			myWallet.Clear();

        if (null != myPetList)
            myPetList.Clear();

        if (null != myCharInfoList)
            myCharInfoList.Clear();

		if ( null != mailInfoList )
			mailInfoList.Clear();

		if ( null != attendEventList )
			attendEventList.Clear();

        if ( null != questList )
            questList.Clear();

        if ( null != missionDic )
            missionDic.Clear();
	}

	// 캐릭터 소유 정보
	public void SetWallet(Wallet wallet) { myWallet = wallet; }

    // 선택한 캐릭터 정보
    public void SetMyCharacter(CharacterInfo charInfo) { mySeleCharInfo.CharDisplayInfo = charInfo; }
    /// <summary>
    /// Stores the caller's list itself, so AddCharacterItem later appends to that same list;
    /// AddCharacterItem requires that a non-null list has been set first.
    /// </summary>
    public void SetCharacterItemInfo(List<ItemInfo> InvenDataList) { mySeleCharInfo.EquipItemList = InvenDataList; }
    public void AddCharacterItem(ItemInfo addItem) { mySeleCharInfo.EquipItemList.Add(addItem); }
    public void SetCharacterCostumeItemInfo(List<ItemInfo> InvenDataList) { mySeleCharInfo.CostumeItemList = InvenDataList; }
    public void AddCharacterCostumeItem(ItemInfo addItem) { mySeleCharInfo.CostumeItemList.Add(addItem); }

    // 펫
    public DbPetData GetSelectPetData(PETPOSITION petPosition)
    {
        // Casts the slot to byte and returns the first pet whose EquipPos matches it, or null when
        // no pet sits in that slot.
        for (int i = 0; i < myPetList.Count; i++)
        {
            if (myPetList[i].EquipPos == (byte)petPosition)
                return myPetList[i];
        }
        return null;
    }
    public DbPetData GetPetData(int petUID)
    {
        for(int i = 0; i < myPetList.Count; i++)
        {
            if (myPetList[i].PetUID == petUID)
                return myPetList[i];
        }
        return null;
    }

    /// <summary>
    /// An EquipPos of 0 counts as unequipped here; an unknown UID also returns false.
    /// </summary>
    public bool IsEquipPet(int petUID)
    {
        for (int i = 0; i < myPetList.Count; i++)
        {
            if (myPetList[i].PetUID == petUID)
            {
                if (myPetList[i].EquipPos != 0)
                    return true;
                else
                    return false;
            }
        }

        return false;
    }

    /// <summary>
    /// A null list passed here makes AddPet and RemovePet return quietly, while GetSelectPetData,
    /// GetPetData, IsEquipPet and CopyPetData throw.
    /// </summary>
    public void SetPetList(List<DbPetData> petList) { myPetList = petList; }
    public void AddPet(DbPetData petData) 
    { 
        if(null == myPetList) {
            return;
        }
        myPetList.Add(petData); 
    }
    public void RemovePet(int petUID)
    {
        if(null == myPetList) {
            return;
        }

        // Removes only the first pet with this UID. The break is needed because RemoveAt shifts
        // the later elements down one index.
        for(int i = 0; i < myPetList.Count; i++)
        {
            if (myPetList[i].PetUID == petUID)
            {
                myPetList.RemoveAt(i);
                break;
            }
        }
    }
    public void CopyPetData(DbPetData petData)
    {
        for (int i = 0; i < myPetList.Count; i++)
        {
            if (myPetList[i].PetUID == petData.PetUID)
            {
                // Stores a copy, so later edits to petData do not reach the stored entry. If the
                // UID is not already in the list, nothing is added.
                myPetList[i] = petData.CopyData();
                break;
            }
        }
    }
    

    /// <summary>
    /// Replaces every deck with decks 1, 2 and 3, as each login sends them again.
    /// </summary>
    public void SetPetPVPList(List<int> petPVP1, List<int> petPVP2, List<int> petPVP3)
    {
        myPetPVPList.Clear();
        myPetPVPList.Add(1, petPVP1);
        myPetPVPList.Add(2, petPVP2);
        myPetPVPList.Add(3, petPVP3);
    }
    public void SetPetPVPList(int deckNo, List<int> petPVP)
    {
        // Removing and then adding makes this overload a replace-or-insert for a single deck, so
        // it is safe to call repeatedly.
        if(myPetPVPList.ContainsKey(deckNo))
        {
            myPetPVPList.Remove(deckNo);
        }

        myPetPVPList.Add(deckNo, petPVP);
    }
    public List<int> GetPetPVPList(int selectDeckNo)
    {
        // Returns the stored list itself, so edits made by the caller change the deck. An unknown
        // deck number returns null.
        if (myPetPVPList.ContainsKey(selectDeckNo))
            return myPetPVPList[selectDeckNo];
        else
            return null;
    }

	// 캐릭터 보유 닉네임 정보
    public void AddMyCharInfoList(DisplayCharInfo charInfo) { myCharInfoList.Add( charInfo ); } 
    /// <summary>
    /// Removing from the end and then calling Clear leaves the same result as Clear alone: an empty
    /// list of owned characters.
    /// </summary>
    public void RemoteAllMyCharinfoList() { for( int i = myCharInfoList.Count - 1 ; i >= 0 ; -- i ) myCharInfoList.RemoveAt( i ); myCharInfoList.Clear(); }
	public DisplayCharInfo GetMyCharInfoIdx( int idx )
	{
		// Only the upper bound is checked. A negative index reaches the indexer and throws
		// ArgumentOutOfRangeException.
		if ( idx >= myCharInfoList.Count )
			return null;

		return myCharInfoList[ idx ];
	}
	public DisplayCharInfo GetMyCharInfoIdx( CHARCLASS job )
	{
		foreach ( DisplayCharInfo temp in myCharInfoList )
 		{
			// Returns the first owned character in list order whose Class equals the job value.
			if ( temp.CharDisplayInfo.Class == (int)job )
				return temp;

		}	// foreach

		return null;
	}

	public bool SelectedMyCharClass( CHARCLASS job )
	{
		DisplayCharInfo temp = MyCharInfo;

		// mySeleCharInfo is created at construction, but its CharDisplayInfo stays unset until
		// SetMyCharacter, so calling this earlier dereferences nothing valid.
		if ( temp.CharDisplayInfo.Class == (byte)job )
		{
			return true;
		}

		return false;
	}

    public DisplayCharInfo GetMyCharInfoUID( int charUID )
    {
        foreach ( DisplayCharInfo temp in myCharInfoList )
        {
            if ( temp.CharDisplayInfo.CharUID == charUID )
                return temp;
        }	// foreach

        return null;
    }
	
	
	// 우편
	public void Mail_SetList( List<MailInfo> mailList ){ mailInfoList = mailList; }
	/// <summary>
	/// Linear search by mail UID, returning null when the UID is absent; Mail_GetItemInfo performs
	/// the same lookup.
	/// </summary>
	public MailInfo	 Mail_Get( int mailUID )
	{
		for( int i = 0; i < mailInfoList.Count; ++i )
		{
			if( mailInfoList[i].MailUID == mailUID )
			{
				return mailInfoList[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Builds a new list on each call, but the MailInfo objects in it are shared with the mailbox.
	/// </summary>
	public List<MailInfo> Mail_GetList( byte mailType )
	{
		List<MailInfo> list = new List<MailInfo>();
		for( int i = 0; i < mailInfoList.Count; ++i )
		{
			if( mailInfoList[i].MailType == mailType )
			{
				list.Add( mailInfoList[i] );
			}
		}
		return list;
	}

	/// <summary>
	/// Checks every mail against the whole type list, so the cost grows with mails times types.
	/// </summary>
	public List<MailInfo> Mail_GetList( List<byte> mailTypeList )
	{
		List<MailInfo> list = new List<MailInfo>();
		for( int i = 0; i < mailInfoList.Count; ++i )
		{
			bool bl_hasType = Mail_HasThisType( mailTypeList, mailInfoList[i].MailType );
			if( bl_hasType )
			{
				list.Add( mailInfoList[i] );
			}
		}
		return list;
	}

	public bool Mail_HasThisType( List<byte> mailTypeList , byte mailType )
	{
		for( int i = 0; i < mailTypeList.Count; ++i )
		{
			if( mailTypeList[i] == mailType )
			{
				return true;
			}
		}
		return false;
	}

	public bool Mail_HasThisType( byte mailType )
	{
		for( int i = 0; i < mailInfoList.Count; ++i )
		{
			if( mailInfoList[i].MailType == mailType )
			{
				return true;
			}
		}
		return false;
	}

	public int Mail_GetCount(byte mailType)
	{
		int count = 0;
		for( int i = 0; i < mailInfoList.Count; ++i )
		{
			if( mailInfoList[i].MailType == mailType )
			{
				++count;
			}
		}
		return count;
	}
	/// <summary>
	/// Keeps the requested types that have at least one mail, in the caller's order. A type listed
	/// twice in the input appears twice in the result.
	/// </summary>
	public List<byte> Mail_GetHasMailTypeList( List<byte> mailTypeList )
	{
		List<byte> list = new List<byte>();
		for( int i = 0; i < mailTypeList.Count; ++i )
		{
			bool bl_has = Mail_HasThisType( mailTypeList[i] );
			if( bl_has )
			{
				list.Add( mailTypeList[i] );
			}
		}
		return list;
	}
	public void Mail_Delete(int mailUID)
	{
		for( int i = 0; i < mailInfoList.Count; ++i )
		{
			if( mailInfoList[i].MailUID == mailUID )
			{
				// Remove searches the list again and takes out the first matching element. The
				// return stops the loop so no index is skipped after the shift.
				mailInfoList.Remove( mailInfoList[i] );
				return;
			}
		}		
	}
	public MailInfo Mail_GetItemInfo( int mailUID )
	{
		for( int i = 0; i < mailInfoList.Count; ++i )
		{
			if( mailInfoList[i].MailUID == mailUID )
			{
				return mailInfoList[i];
			}
		}

		return null;
	}

	public void Mail_Add(MailInfo mailInfo)
	{
		mailInfoList.Add( mailInfo );
	}

	/// <summary>
	/// True when any mail of any type still has IsNew set.
	/// </summary>
	public bool Mail_HasNew()
	{
		for( int i = 0; i < mailInfoList.Count; ++i )
		{
			if( mailInfoList[i].IsNew )
			{
				return true;
			}
		}
		return false;
	}

	public bool Mail_HasThisMailType(List<byte> mailTypeList,byte byMailType)
	{
		for( int i = 0; i < mailTypeList.Count; ++i )
		{
			if( mailTypeList[i] == byMailType )
			{
				return true;
			}
		}
		return false;
	}

	public bool Mail_HasNew(List<byte> mailTypeList)
	{
		for( int i = 0; i < mailInfoList.Count; ++i )
		{
			bool bl_hasType = Mail_HasThisMailType( mailTypeList , mailInfoList[i].MailType );
			if( bl_hasType && mailInfoList[i].IsNew )
			{
				return true;
			}
		}
		return false;
	}

	public bool Mail_HasNew(eMailType mailType)
	{
		byte byType = (byte)mailType;
		for( int i = 0; i < mailInfoList.Count; ++i )
		{
			if( mailInfoList[i].MailType == byType && mailInfoList[i].IsNew )
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Read flags are only ever cleared here, when new mail arrives for a tab; nothing in this
	/// method sets them back to true. The item tab covers every mail type that
	/// Mail_GetMailType_ItemTab returns, which excludes Present and Friendship.
	/// </summary>
	public void Mail_CheckHasNew()
	{
		Mail_HasNewMailAll			= Mail_HasNew();
		postState.bHasNewMail_Present	    = Mail_HasNew( eMailType.Present );
		postState.bHasNewMail_Friendship	= Mail_HasNew( eMailType.Friendship );
		List<byte>	mailTypeList		= Mail_GetMailType_ItemTab();
		postState.bHasNewMail_Item	    = Mail_HasNew( mailTypeList );
	
		if( Mail_HasNewMailAll )
		{
			postState.bReadMail_All = false;
		}	
		if( postState.bHasNewMail_Item )
		{
			postState.bReadMail_Item = false;
		}       
		if( postState.bHasNewMail_Present )
		{
			postState.bReadMail_Present = false;
		}
		if( postState.bHasNewMail_Friendship )
		{
			postState.bReadMail_Friendship	=false;
		}
	}

	public List<byte> Mail_GetMailType_ItemTab()
	{
		List<byte> mailTypeList = new List<byte>();

		// The first assignment is overwritten at once; the loop starts one past None.
		byte	 	byMail 					= (byte)eMailType.None;
									byMail 	= (byte)eMailType.None + 1;
		// Adds every byte value from just after None up to, but not including, MaxCount, so the enum
		// values in that range are treated as contiguous.
		for( int i = byMail ; i < (byte)eMailType.MaxCount ; ++i )
		{
			mailTypeList.Add( (byte) i );
		}

		for( int i = 0; i < mailTypeList.Count; ++i )
		{
			eMailType eType = (eMailType)mailTypeList[i];
			switch(eType)
			{
			case eMailType.Present:
			case eMailType.Friendship:
				{
					mailTypeList.Remove( (byte)eType );
					// After Remove, the next element shifts into index i, so i is stepped back to
					// avoid skipping it.
					--i;
				}
				break;
			}
		}
		return mailTypeList;

	}

	/// <summary>
	/// Both properties read and write postState directly, so they share state with
	/// Mail_CheckHasNew.
	/// </summary>
	public bool Mail_IsReadMailAll{ get{ return postState.bReadMail_All; } set{ postState.bReadMail_All = value; } }
	public bool Mail_HasNewMailAll{ get{ return postState.bHasNewMail_All; } set{ postState.bHasNewMail_All = value; } }

    /* 퀘스트 정보 */
    public bool Quest_IsFinished(int questTID)
    {
        // A quest counts as finished only when its record exists and its reward flag is set; a
        // quest with no record returns false.
        for(int i = 0; i < questList.Count; ++i)
        {
            if( questList[i].QuestTID == questTID
                && questList[i].IsGetPresent)
            {
                return true;
            }
        }
        return false;
    }

    public string Quest_InfoToString( int questTID)
    {
        // A quest TID that is not found returns only this prefix. For example, TID 7 with aims 3
        // and 5 yields "...QuesetTID:7, IsGetPresent:False, Aim:[3,5,]", trailing comma included.
        string strResult = "!![server]=> ";

        for(int i = 0; i < questList.Count; ++i)
        {
            if( questList[i].QuestTID == questTID)
            {
                strResult += string.Format("QuesetTID:{0}, IsGetPresent:{1}, Aim:["
                                                        , questList[i].QuestTID
                                                        , questList[i].IsGetPresent);
                for (int j = 0; j < questList[i].ClearAimList.Count; ++j)
                {
                    strResult += string.Format("{0},", questList[i].ClearAimList[j]);
                }
                strResult += "]";

                return strResult;
            }
        }
        return strResult;
    }

    public bool Quest_HasThisAim(int aimTID, List<int> clearAimList)
    {
        for(int i = 0; i < clearAimList.Count; ++i)
        {
            if( aimTID == clearAimList[i] )
            {
                return true;
            }
        }
        return false;
    }

    public bool Quest_IsCompletedAim( int questTID, int aimTID)
    {
        bool bl_aim = false;
        // Checks every record with a matching TID, returning true on the first one that holds the
        // aim.
        for(int i = 0;  i < questList.Count; ++i)
        {
            if( questList[i].QuestTID == questTID)
            {
                bl_aim = Quest_HasThisAim(aimTID, questList[i].ClearAimList);
                if(bl_aim)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool Quest_HasThisQuest( int questTID)
    {
        bool bl_quest = false;
        for(int i = 0; i < questList.Count; ++i)
        {
            if( questList[i].QuestTID == questTID)
            {
                bl_quest = true;
                break;
            }
        }
        return bl_quest;
    }

    /// <summary>
    /// An unknown quest gets a new record holding just this aim. A known quest gains the aim only
    /// if it is not already listed, so aims are never duplicated. Both paths rely on ClearAimList
    /// being non-null on a new QuestProgressData.
    /// </summary>
    public void Quest_AddAim( int questTID, int aimTID)
    {
        bool bl_quest = false;

        bl_quest = Quest_HasThisQuest(questTID);
        if( !bl_quest)
        {
            QuestProgressData qpData = new QuestProgressData();
            qpData.QuestTID = questTID;
            qpData.ClearAimList.Add(aimTID);
            questList.Add(qpData);
            return;
        }

        for(int i = 0; i < questList.Count; ++i)
        {
            if( questList[i].QuestTID == questTID )
            {
                bool aim = false;
                aim = Quest_HasThisAim(aimTID, questList[i].ClearAimList);
                if(aim)
                {
                    break;
                }

                questList[i].ClearAimList.Add(aimTID);
                break;
            }
        }
    }
    
    /// <summary>
    /// Only the first matching record is marked. An unknown TID is ignored and no record is
    /// created.
    /// </summary>
    public void Quest_Finish(int questTID)
    {
        for(int i = 0; i < questList.Count; ++i)
        {
            if( questList[i].QuestTID == questTID )
            {
                questList[i].IsGetPresent = true;
                break;
            }
        }
    }

	/* MissionData ------------------------------------------------------------------------------------------*/
	// BookDetailTID에 해당하는 미션 리스트패킷을 받음 ( 처음 메인공지사항 진입시 서버에서 내려옴 )
	public void Mission_AddMissionData (int bookDetailTID, int missionTID)
	{
		// Creates the book on first sight and adds the mission only if it is missing, so repeated
		// calls for the same pair add nothing more. The book is stored in the dictionary before
		// BookDetailTID is set; because the dictionary holds the same reference, the stored book
		// still ends up with the value.
		BookMissionCleared missonData = Mission_GetBookMission(bookDetailTID);			// BookDetailTID에 해당하는 Book을 가져옴

		if (null == missonData)
		{
			missonData = new BookMissionCleared();
			missonData.IsGetAllCleared = false;
			missionDic.Add (bookDetailTID, missonData); 
			missonData.BookDetailTID = bookDetailTID;
		}
			
		MissionClearedData kData = Mission_GetMissionData (missonData, missionTID);		// BookDetailTID에 해당하는 Book안에 MissionTID에 해당하는 데이터를 가져옴
		 
		if( null == kData )
		{
			// 데이터를 넣어준다
			kData				= new MissionClearedData();
			// A new mission starts with a count of zero and no reward claimed, until
			// Mission_FinishMissionRet updates it.
			kData.Count			= 0;
			kData.IsGetPresent	= false;
			kData.MissionTID	= missionTID;
			missonData.MissionClearedList.Add (kData);
		}
	}

	// BookDetailTID 에 해당하는 미션리스트 정보가 들어있는 BookMissionCleared를 가져옴
	public BookMissionCleared Mission_GetBookMission (int bookDetailTID)
	{
		// Returns null for an unknown book, so callers can test for null before reading its
		// missions.
		if (missionDic.ContainsKey (bookDetailTID))
		{
			return missionDic [bookDetailTID];
		}
		return null;
	}
	// BookMissionCleared 안에 내가 찾는 미션TID에 해당하는 데이터와 같은 데이터를 가져온다
	public MissionClearedData Mission_GetMissionData(BookMissionCleared kBookMission, int missionTID)
	{	
		for (int i = 0; i < kBookMission.MissionClearedList.Count; ++i)
		{	
			if (kBookMission.MissionClearedList [i].MissionTID == missionTID)
			{
				return kBookMission.MissionClearedList [i];
			}
		}

		return null;
	}

	// ProgressMissionReq 패킷 응답시 
	public void Mission_FinishMissionRet(int bookDetailTID, int missionTID, byte clearCount )
	{
		// An unknown book or mission is ignored. Count is overwritten with the server's clearCount
		// rather than incremented.
		BookMissionCleared kBook = Mission_GetBookMission (bookDetailTID);
		if (kBook == null)
		{
			return;
		}

		for (int i = 0; i < kBook.MissionClearedList.Count; ++i)
		{
			if (kBook.MissionClearedList [i].MissionTID == missionTID)
			{
				kBook.MissionClearedList [i].IsGetPresent = true;
				kBook.MissionClearedList [i].Count = clearCount;
				break;
			}
		}
	}

	// 해당 미션을 모두 클리했나?
	public bool Mission_IsClearedMission(int bookDetailTID, int missionTID )
	{
		// 미션정보에 미션이 없으면 안한거
		BookMissionCleared kBook = Mission_GetBookMission (bookDetailTID);
		// Cleared means the reward was claimed and Count has reached the table's RepeatCount. For
		// example, with RepeatCount 3 and Count 2, the result is false even though IsGetPresent is
		// true. A missing table record also yields false.
		if (null == kBook)
		{
			return false;
		}

		List<MissionClearedData> dataList = kBook.MissionClearedList;
		for (int i = 0; i < dataList.Count; ++i)
		{
			if (dataList [i].MissionTID == missionTID)
			{	
				// 보상 받았나?
				if (dataList [i].IsGetPresent == true )
				{
					// 지정 횟수만큼 했나?
					RecMissionTable rec = MissionTable.Ins.GetRecord (missionTID);
					if( rec == null )
					{
						return false;
					}
					if( dataList[i].Count >= rec.RepeatCount)
					{
						return true;
					}

				}
			}
		}

		return false;
	}

	// 미션 정보 가져오기
    public MissionClearedData Mission_GetMissionClearedData(int bookDetailTID, int missionTID)
	{
		BookMissionCleared kBook = Mission_GetBookMission (bookDetailTID);
		if (null == kBook)
		{
			return null;
		}

		List<MissionClearedData> dataList = kBook.MissionClearedList;
		for (int i = 0; i < dataList.Count; ++i)
		{
			if (dataList [i].MissionTID == missionTID)
			{
				return dataList [i];
			}
		}
        return null;    
    }
	
	// ProgressMissionReq 패킷을 보낼 수 있는지?
	// IsGetPresent가 false 일때만(보상 안받았을 때만) 보낼 수 있다
	// 메시지 정보가 한개도 없을때만 가능
	public bool Mission_CanISend_ProgressMissionReq (int bookDetailTID, int missionTID)
	{
		// Returns false only when a record for this mission exists with its reward unclaimed. A
		// missing book, an empty mission list, an absent mission or a claimed reward all return
		// true.
		BookMissionCleared kBook = Mission_GetBookMission (bookDetailTID);
		if (null == kBook)
		{
			return true;
		}

		List<MissionClearedData> dataList = kBook.MissionClearedList;

		if( dataList.Count <= 0 )
		{
			return true;
		}

		for (int i = 0; i < dataList.Count; ++i)
		{
			if (dataList [i].MissionTID == missionTID)
			{
				if (dataList [i].IsGetPresent == false)
				{
					return false;
				}
				else if (dataList [i].IsGetPresent == true)
				{
					return true;
				}
			}
		}
		return true;
	}

	// CompleteAllMissionReq 패킷을 보냈을 때
	public void Mission_CompleteAllMissionRet(int bookDetailTID)
	{
		BookMissionCleared kBook = Mission_GetBookMission (bookDetailTID);
		if (null == kBook)
		{
			return;
		}
		// Sets only the book-level flag; the individual mission records are left unchanged. An
		// unknown book is ignored.
		kBook.IsGetAllCleared = true;
	}

	// 미션 클리어 후 전체 보상까지 받은 거?
	public bool Mission_IsGetAllCleared(int bookDetailTID)
	{	
		BookMissionCleared kBook = Mission_GetBookMission (bookDetailTID);
		if ( null == kBook )
		{
			return false;
		}

		// An unknown book reports false.
		return kBook.IsGetAllCleared;
	}
    /* MissionData 끝 ------------------------------------------------------------------------------------------*/
}
