/*
 * Keeps the client's list of open quests, keyed by quest TID, built from the quest table and the
 * user's saved progress, and reports aim progress to the game server. GenerateQuestData rebuilds
 * the whole list, and RefreshQuestData removes finished quests and fills it back up; both stop at
 * maxQuestCount. Report_QuestAim and Report_MultiAND raise aim counts from game events. Aims
 * flagged immediateSend are sent at once, other aims wait for Send_BatchQuestAim, and MultiAND
 * quests are sent whole by Send_BatchMultiAND. Server replies come through handlers registered in
 * Init and set bCompletedAtServer, and CheckCompletedAim turns that into bCompletedAllAim for the
 * UI.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;
using Shared;
using Net;

public class TestLangManager : SingletonSD<TestLangManager, int, TestLangData>
{
	/// <summary>
	/// Gate flag: generating, refreshing, reporting, resetting and batch sending all return at once
	/// while this is false.
	/// </summary>
	bool bWorking = false;
	
	public bool IsWorking
	{
		get { return bWorking; }
		set { bWorking = value; }
	}
	int maxQuestCount = 30;		// 클라이언트 테이블에서 한번에 만들어지는 퀘스트 개수

	public string strErrorText = "Quest error from server:";
	public TestLangManager()
	{
	
	}

	/// <summary>
	/// Registers the two progress reply handlers under the "QuestManager" key, which the finalizer
	/// removes again, and loads the localized error prefix.
	/// </summary>
	public override void Init()
	{
		KEventManager.Ins.Add(CHARACTER_TYPE.SYSTEM, "QuestManager", KEventType.ProgressQuestRet, new EventDele.OnProgressQuestRet(OnProgressQuestRet));
		KEventManager.Ins.Add(CHARACTER_TYPE.SYSTEM, "QuestManager", KEventType.ProgressQuest_MultiAndRet, new EventDele.OnProgressQuest_MultiAndRet(OnProgressQuest_MultiAndRet));

		strErrorText = KLangManager.Ins.GetData("Client_QuestManager_ErrorFromServer");
	}

	~TestLangManager()
	{
		KEventManager.Ins.Remove(CHARACTER_TYPE.SYSTEM, "QuestManager", KEventType.ProgressQuestRet);
		KEventManager.Ins.Remove(CHARACTER_TYPE.SYSTEM, "QuestManager", KEventType.ProgressQuest_MultiAndRet);
	}

	public void GenerateQuestData()	// 테이블 정보기준으로 퀘스트 생성
	{
		// Without IsWorking the existing list is left as is; when it is set, Clear wipes all
		// progress held on the client before the rebuild.
		if (!IsWorking)
			return;

		Clear();
		TestLangData execQData = null;

		SortedDictionary<int, RecTestLangTable> table = TestLangTable.Ins.GetTable();
		foreach (KeyValuePair<int, RecTestLangTable> pair in table)		// 테이블에서 퀘스트타입별로 QuestGroupID로 가져온다.
		{
			// 열수 있는 퀘스트인가
			if (CanIOpen(pair.Value) == false)
				continue;

			// 최대 퀘스트 갯수만큼 만들고 멈추기
			if (GetCount() >= maxQuestCount)
				break;

			List<RecQuestAimTable> aimList = QuestAimTable.Ins.GetList(pair.Value.GroupID);
			
			bool bIs = KGlobalData.Ins.MyUserData.Quest_IsFinished(pair.Value.TID);
			if (bIs)
				continue;

			execQData = new TestLangData();
			execQData.recQuest = pair.Value;

			for (int i = 0; i < aimList.Count; i++)
			{
				QuestAimData aimData = new QuestAimData();

				aimData.recAim = aimList[i];
				// Sets immediateSend before the saved-progress check, so an aim already done on
				// the server still keeps its flag.
				CheckImmediateSend(execQData, ref aimData);

				bIs = KGlobalData.Ins.MyUserData.Quest_IsCompletedAim(execQData.recQuest.TID, aimData.recAim.TID);
				if (bIs)
				{
					// For aims the server already has, resultCount is set to RefCount, so the
					// count check below and later reports see them as full and never send them
					// again.
					aimData.bRequestToServer = true;
					aimData.bCompletedAtServer = true;
					aimData.resultCount = aimData.recAim.RefCount;
				}

				// The auto checks can fill an aim from the current equipment or character class,
				// even though no event has been reported yet.
				CompleteAimAuto_ItemEnchant(ref aimData);	// 템강시 자동완료
				CompleteAimAuto_CreateCharacter(ref aimData);	// 캐릭터생성 자동완료

				execQData.aimList.Add(aimData);
				// Aims that are already full are sent right away, whatever immediateSend says;
				// with RefCount 1 and one matching character class, the count goes 0 to 1 and is
				// sent here.
				if (aimData.resultCount >= aimData.recAim.RefCount && !aimData.bCompletedAtServer)	// 바로보내기
				{
					aimData.bRequestToServer = true;
					Send_ProgressQuestReq(execQData.recQuest.TID, aimData);
				}
			}
			AddRecord(pair.Value.TID, execQData);
		}
	}

	// 바로 보내는것인지 체크하는 로직(즉시보내는것 true)
	public void CheckImmediateSend(TestLangData qdata, ref QuestAimData aimData)
	{
		EQAimCategory eAimCategory = (EQAimCategory)aimData.recAim.Category;
		EQAimSubCategory eAimSubCategory = (EQAimSubCategory)aimData.recAim.SubCategory;

		if (qdata.recQuest.GroupLogic == (int)EQuestGroupLogic._3_MultiAND) // MultiAND는 제외
			return;

		switch (eAimCategory)
		{
			case EQAimCategory.Pet:
				switch (eAimSubCategory)
				{
					case EQAimSubCategory.Stage_SingleEnter:
						aimData.immediateSend = true;
						break;
				}
				break;
			case EQAimCategory.Item:
				switch (eAimSubCategory)
				{
					case EQAimSubCategory.Stage_SingleEnter:
					case EQAimSubCategory.Stage_SingleClear:
						aimData.immediateSend = true;
						break;
				}
				break;
			case EQAimCategory.Class:
				switch (eAimSubCategory)
				{
					case EQAimSubCategory.Stage_SingleEnter:
					case EQAimSubCategory.Stage_SingleClear:
					case EQAimSubCategory.Stage_MultiPlayEnter:
					case EQAimSubCategory.Class_CreateAssissin:
						aimData.immediateSend = true;
						break;
				}
				break;
		}
	}

	/// <summary>
	/// Level opens the quest once the character level is at least OpenValue, StageClear asks
	/// whether the stage OpenValue is cleared, and Class needs an exact class match. Any other
	/// qualifier keeps the quest closed.
	/// </summary>
	public bool CanIOpen(RecTestLangTable recQuest)		// 열수 있는 퀘스트 인가
	{
		EOpenQualify openQualify = (EOpenQualify)recQuest.OpenQualify;

		switch (openQualify)
		{
			case EOpenQualify.Level:
				if (KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Level >= recQuest.OpenValue)
					return true;
				break;
			case EOpenQualify.StageClear:
				return KGlobalData.Ins.BookUnlockCondition.IsClear(recQuest.OpenValue);
			case EOpenQualify.Class:
				if (KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class == recQuest.OpenValue)
					return true;
				break;				
		}

		return false;
	}

	// 서버로 보내지 않은 completedAim 이 있나 체크하기
	public void CheckCompletedAim()
	{
		TestLangData qData = null;
		int count = 0;
		foreach (KeyValuePair<int, TestLangData> pair in m_Table)
		{
			count = 0;
			qData = pair.Value;
			if (qData.recQuest.GroupLogic == (int)EQuestGroupLogic._2_AND)		// 1개이상이 달성됐을때 성공
			{
				for (int i = 0; i < qData.aimList.Count; i++)
				{
					if (qData.aimList[i].bCompletedAtServer)
					{
						qData.bCompletedAllAim = true;
						break;
					}
				}
			}
			else
			{
				for (int i = 0; i < qData.aimList.Count; i++)
				{
					if (qData.aimList[i].bCompletedAtServer)
						count++;
				}

				if (qData.aimList.Count == count)
				{
					qData.bCompletedAllAim = true;
				}
			}
		}
	}

	/// <summary>
	/// Completion flags are brought up to date before the list is handed to the UI.
	/// </summary>
	public List<TestLangData> RequestQuestList()
	{
		CheckCompletedAim();
		return GetList();
	}

	/// <summary>
	/// Advances every matching aim in every open quest for one game event. An aim matches when its
	/// category and subcategory are equal to the event's and its referenced record's ID equals
	/// inIDInfo. Aims that are already full are never touched again.
	/// </summary>
	public void Report_QuestAim(EQAimCategory eAimCategory, EQAimSubCategory eAimSubCategory, int inIDInfo, int targetUID = 0, byte enchantItemLevel = 0)
	{
		if (!IsWorking)
			return;

		TestLangData qData = null;
		QuestAimData aimData = null;
		int idInfo = inIDInfo;

		foreach (KeyValuePair<int, TestLangData> pair in m_Table)
		{
			qData = pair.Value;
			if (qData.aimList == null)
				continue;

			for (int x = 0; x < qData.aimList.Count; x++)
			{
				aimData = qData.aimList[x];
				if (aimData == null)
					continue;

				// 돌파퀘스트 예외
				if (qData.recQuest.GroupLogic == (int)EQuestGroupLogic._3_MultiAND )
				{
					if (eAimSubCategory != EQAimSubCategory.Stage_SingleEnter)
						continue;
				}

				int idTable = -1;
				bool bIs = GetTableTID(ref idTable, eAimCategory, eAimSubCategory, aimData);
				// An item-enchant aim with RefTID 0 accepts any item, so the event's own ID is
				// taken as the match.
				if (eAimCategory == EQAimCategory.Item && eAimSubCategory == EQAimSubCategory.Stage_SingleClear
					&& eAimCategory == (EQAimCategory)aimData.recAim.Category && eAimSubCategory == (EQAimSubCategory)aimData.recAim.SubCategory
					&& aimData.recAim.RefTID == 0)
				{
					idTable = idInfo;
					bIs = true;
				}

				if (!bIs)
					continue;
				
				if (idTable == idInfo && aimData.resultCount < aimData.recAim.RefCount)
				{
					aimData.targetUID = targetUID;
					if (eAimCategory == EQAimCategory.Item && eAimSubCategory == EQAimSubCategory.Stage_SingleClear)
					{
						// For enchant aims the count is replaced, not incremented: with RefCount
						// 7, reporting level 5 sets it to 5, and a later level 8 sets it to 8,
						// which fills the aim.
						aimData.resultCount = enchantItemLevel;		// 강화레벨을 넣어준다
					}
					else
					{
						aimData.resultCount++;
					}

					// 진행중인 퀘스트는 바로 보내는것만 보낸다.(그외는 배치로 보냄)
					if (aimData.immediateSend && aimData.resultCount >= aimData.recAim.RefCount && !aimData.bCompletedAtServer)	// 바로 보내는것
					{
						aimData.bRequestToServer = true;
						Send_ProgressQuestReq(qData.recQuest.TID, aimData);
					}
				}
			}
		}
	}

	/// <summary>
	/// Same matching as Report_QuestAim, but only for MultiAND quests; it always adds one and never
	/// sends anything.
	/// </summary>
	public void Report_MultiAND(EQAimCategory eAimCategory, EQAimSubCategory eAimSubCategory, int inIDInfo, int targetUID = 0)
	{
		if (!IsWorking)
			return;
	
		TestLangData qData = null;
		QuestAimData aimData = null;
		int idInfo = inIDInfo;

		foreach (KeyValuePair<int, TestLangData> pair in m_Table)
		{
			qData = pair.Value;
			if (qData.recQuest.GroupLogic != (int)EQuestGroupLogic._3_MultiAND)		// Multiband그룹만 검사한다
				continue;

			if (qData.aimList == null)
				continue;

			for (int x = 0; x < qData.aimList.Count; x++)
			{
				aimData = qData.aimList[x];
				if (aimData == null)
					continue;

				int idTable = -1;
				bool bIs = GetTableTID(ref idTable, eAimCategory, eAimSubCategory, aimData);
				if (!bIs)
					continue;

				if (idTable == idInfo && aimData.resultCount < aimData.recAim.RefCount)
				{
					aimData.targetUID = targetUID;
					aimData.resultCount++;
				}
			}
		}
	}

	/// <summary>
	/// Zeroes the progress of every MultiAND quest that isn't full yet, so its aims have to be
	/// reached again from the start; quests already full are left alone.
	/// </summary>
	public void Reset_MultiAND()
	{
		if (!IsWorking)
			return;

		TestLangData qData = null;
		QuestAimData aimData = null;
		foreach (KeyValuePair<int, TestLangData> pair in m_Table)
		{
			qData = pair.Value;

			if (qData.recQuest.GroupLogic != (int)EQuestGroupLogic._3_MultiAND)		// Multiband그룹만 검사한다
				continue;

			if (IsCompletedMultiAND(qData))
				continue;

			if (qData.aimList == null)
				continue;

			InitializeQuest(ref qData);
		}
	}

	/// <summary>
	/// True when every aim has reached RefCount; a null aim counts as not reached, and an empty
	/// list counts as full.
	/// </summary>
	public bool IsCompletedMultiAND(TestLangData qData)
	{
		QuestAimData aimData = null;
		for (int x = 0; x < qData.aimList.Count; x++)
		{
			aimData = qData.aimList[x];
			if (aimData == null)
				return false;
			if (aimData.resultCount < aimData.recAim.RefCount)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Clears the completion and finish flags and every aim's counters. It does not touch
	/// immediateSend or targetUID.
	/// </summary>
	public void InitializeQuest(ref TestLangData qData)
	{
		qData.bCompletedAllAim = false;
		qData.bFinish = false;
		if (qData.aimList == null)
			return;
		
		QuestAimData aimData = null;
		for (int x = 0; x < qData.aimList.Count; x++)
		{
			aimData = qData.aimList[x];
			if (aimData == null)
				continue;
			aimData.bRequestToServer = false;
			aimData.bCompletedAtServer = false;
			aimData.resultCount = 0;
		}
	}

	/// <summary>
	/// Looks up the record that the aim refers to and writes its ID to idTable; for PcBaseTable
	/// that ID is the class value, not a TID. Returns false when the category or subcategory
	/// differs, when the reference table is not one of the six handled here, or when the record is
	/// missing, and idTable is then left unchanged.
	/// </summary>
	public bool GetTableTID(ref int idTable, EQAimCategory eAimCategory, EQAimSubCategory eAimSubCategory, QuestAimData aimData)
	{
		bool bIs = false;
		if (eAimCategory == (EQAimCategory)aimData.recAim.Category && eAimSubCategory == (EQAimSubCategory)aimData.recAim.SubCategory)
		{
			EQAimRefTable eAimRefTable = (EQAimRefTable)aimData.recAim.RefTable;
			switch (eAimRefTable)
			{
				case EQAimRefTable.NpcTable:		// 몬스터 처치(스테이지에서 몬스터처치도 여기에 포함)
					RecNpcTable recItem = NpcTable.Ins.GetRecord((int)aimData.recAim.RefTID);
					if (recItem != null)
					{
						idTable = recItem.TID;
						bIs = true;
					}
					break;
				case EQAimRefTable.BookDetailTable:	// 스테이지 클리어
					RecBookDetailTable recBook = BookDetailTable.Ins.GetRecord((int)aimData.recAim.RefTID);
					if (recBook != null)
					{
						idTable = recBook.TID;
						bIs = true;
					}
					break;
				case EQAimRefTable.PcBaseTable:		// 클래스 생성
					RecPcBaseTable recPcBase = PcBaseTable.Ins.GetRecord((byte)aimData.recAim.RefTID);
					if (recPcBase != null)
					{
						idTable = recPcBase.Class;
						bIs = true;
					}
					break;
				case EQAimRefTable.PetTable:		// 펫 획득 및 레벨 업
					RecPetTable recPet = PetTable.Ins.GetRecord((byte)aimData.recAim.RefTID);
					if (recPet != null)
					{
						idTable = recPet.TID;
						bIs = true;
					}
					break;
				case EQAimRefTable.InfinityTowerTable:		// 무한탑 클리어 
					RecInfinityTowerTable recInfinityClear = InfinityTowerTable.Ins.GetRecord((int)aimData.recAim.RefTID);
					if (recInfinityClear != null)
					{
						idTable = recInfinityClear.TID;
						bIs = true;
					}
					break;
				case EQAimRefTable.ItemTable:		// 아이템 획득 및 강화정도
					RecItemTable recItemTable = ItemTable.Ins.GetRecord((int)aimData.recAim.RefTID);
					if (recItemTable != null)
					{
						idTable = recItemTable.TID;
						bIs = true;
					}
					break;
			}
		}
		return bIs;
	}

	/// <summary>
	/// Sends every full aim the server hasn't confirmed, in all quests except MultiAND ones. Aims
	/// whose earlier request failed or got no reply are included again, because bRequestToServer is
	/// not checked.
	/// </summary>
	public void Send_BatchQuestAim()
	{
		if (!IsWorking)
			return;

		TestLangData qData = null;
		QuestAimData aimData = null;
		foreach (KeyValuePair<int, TestLangData> pair in m_Table)
		{
			qData = pair.Value;
			if (qData.recQuest.GroupLogic == (int)EQuestGroupLogic._3_MultiAND)
				continue;

			if (qData.aimList == null)
				continue;

			for (int x = 0; x < qData.aimList.Count; x++)
			{
				aimData = qData.aimList[x];
				if (aimData == null)
					continue;

				if (aimData.bCompletedAtServer)
					continue;

				if (aimData.resultCount >= aimData.recAim.RefCount)
				{
					aimData.bRequestToServer = true;
					Send_ProgressQuestReq(qData.recQuest.TID, aimData);
				}
			}
		}
	}

	public void Send_BatchMultiAND()
	{
		if (!IsWorking)
			return;
		// Quest 완료를 서버로 보낸다.
		TestLangData qData = null;
		QuestAimData aimData = null;
		foreach (KeyValuePair<int, TestLangData> pair in m_Table)
		{
			qData = pair.Value;
			if (qData.recQuest.GroupLogic != (int)EQuestGroupLogic._3_MultiAND)
				continue;

			if (qData.aimList == null)
				continue;

			// A MultiAND quest is sent only once all of its aims are full, and never again after
			// the server has confirmed it.
			if (!IsCompletedMultiAND(qData))
				continue;

			if (qData.bCompletedAllAim || IsConfirmedAllAim(qData))
				continue;

			for (int x = 0; x < qData.aimList.Count; x++)
			{
				aimData = qData.aimList[x];
				if (aimData != null)
				{
					aimData.bRequestToServer = true;
					aimData.bCompletedAtServer = false;
				}
			}
			Send_ProgressQuest_MultiAndReq(qData);
		}
	}

	/// <summary>
	/// True only when every aim is non-null and confirmed by the server; an empty list gives true.
	/// </summary>
	private bool IsConfirmedAllAim(TestLangData qData)
	{
		for (int x = 0; x < qData.aimList.Count; x++)
		{
			if (qData.aimList[x] == null || !qData.aimList[x].bCompletedAtServer)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Sends the quest TID with each aim's TID and targetUID in one reliable message. A null aim
	/// stops the method before anything is sent.
	/// </summary>
	public void Send_ProgressQuest_MultiAndReq(TestLangData qData)
	{
		List<QuestAim> aimList = new List<QuestAim>();

		QuestAimData aimData = null;
		for (int i = 0; i < qData.aimList.Count; i++)
		{
			aimData = qData.aimList[i];
			if (aimData == null)
				return;
			QuestAim aim = new QuestAim();
			aim.aimTID = aimData.recAim.TID;
			aim.targetUID = aimData.targetUID;
			aimList.Add(aim);
		}

		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ProgressQuest_MultiAndReq(
			HostID.HostID_Server
			, RmiContext.ReliableSend
			, qData.recQuest.TID
			, aimList);
	}

	public void Send_ProgressQuestReq(int questTID, QuestAimData aimData)
	{
		HostID hostID = HostID.HostID_Server;			// 메시지가 날아가는 대상.
		RmiContext rmiContext = RmiContext.ReliableSend;

		TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ProgressQuestReq(hostID, rmiContext
			, questTID, aimData.recAim.TID, aimData.targetUID);
	}

	/// <summary>
	/// Passes the result on to SetCompleteAim: success confirms the aim, failure only clears
	/// bRequestToServer.
	/// </summary>
	public void OnProgressQuestRet(int errorCode, int QuestTID, int aimTID)
	{
		if (errorCode != (int)EServerErrorCode.Success)
		{
			SetCompleteAim(QuestTID, aimTID, false);
			return;
		}
		SetCompleteAim(QuestTID, aimTID, true);
	}

	public void OnProgressQuest_MultiAndRet(int errorCode, int QuestTID)
	{
		if (errorCode != (int)EServerErrorCode.Success)
		{
			SetCompleteAllAim(QuestTID, false);
			return;
		}
		// Success confirms all aims and also sets bCompletedAllAim at once, so the UI doesn't have
		// to wait for the next CheckCompletedAim.
		SetCompleteAllAim(QuestTID, true);

		TestLangData qData = GetRecord(QuestTID);
		if (qData != null)
			qData.bCompletedAllAim = true;
	}

	/// <summary>
	/// Only the first quest with this TID is changed. On failure only bRequestToServer is cleared,
	/// so the aims stay unconfirmed.
	/// </summary>
	public void SetCompleteAllAim(int QuestTID, bool bComplete)
	{
		TestLangData qData = null;

		SortedDictionary<int, TestLangData> table = GetTable();
		foreach (KeyValuePair<int, TestLangData> pair in table)
		{
			qData = pair.Value;

			if (qData.recQuest.TID == QuestTID)
			{
				List<QuestAimData> aimList = qData.aimList;
				for (int i = 0; i < aimList.Count; i++)
				{
					if (bComplete)
						aimList[i].bCompletedAtServer = true;
					else
						aimList[i].bRequestToServer = false;
				}
				return;
			}
		}
	}

	/// <summary>
	/// Changes every aim with this aim TID in every quest with this quest TID; unknown TIDs change
	/// nothing.
	/// </summary>
	public void SetCompleteAim(int QuestTID, int aimTID, bool bComplete)
	{
		TestLangData qData = null;

		SortedDictionary<int, TestLangData> table = GetTable();
		foreach (KeyValuePair<int, TestLangData> pair in table)
		{
			qData = pair.Value;
			if (qData.recQuest.TID != QuestTID)
				continue;

			List<QuestAimData> aimList = qData.aimList;
			for (int i = 0; i < aimList.Count; i++)
			{
				if (aimList[i].recAim.TID != aimTID)
					continue;

				if (bComplete)
					aimList[i].bCompletedAtServer = true;
				else
					aimList[i].bRequestToServer = false;
			}
		}
	}

	/// <summary>
	/// Fills an item-enchant aim from the equipment the character is wearing: the first item at or
	/// above RefCount (any item when RefTID is 0, otherwise only that item TID) sets resultCount to
	/// its level and sets targetUID. For example, with RefCount 7 and worn levels 3 and 9,
	/// resultCount becomes 9. Aims the server has already confirmed are skipped.
	/// </summary>
	public void CompleteAimAuto_ItemEnchant(ref QuestAimData aimData)	// 내장비중 조건에 부합되면 자동으로 완료
	{
		EQAimCategory eAimCategory = (EQAimCategory)aimData.recAim.Category;
		EQAimSubCategory eAimSubCategory = (EQAimSubCategory)aimData.recAim.SubCategory;

		if (aimData.bCompletedAtServer)
			return;

		if (eAimCategory == EQAimCategory.Item && eAimSubCategory == EQAimSubCategory.Stage_SingleClear)
		{
			List<ItemInfo> equipItemList = KGlobalData.Ins.MyUserData.MyCharInfo.EquipItemList;
			if (aimData.recAim.RefTID == 0)
			{
				for (int i = 0; i < equipItemList.Count; i++)
				{
					if (equipItemList[i].ItemLv >= aimData.recAim.RefCount)
					{
						aimData.resultCount = equipItemList[i].ItemLv;
						aimData.targetUID = equipItemList[i].ItemUID;
						return;
					}
				}
			}
			else
			{
				for (int i = 0; i < equipItemList.Count; i++)
				{
					if (equipItemList[i].ItemTID == aimData.recAim.RefTID)
					{
						if (equipItemList[i].ItemLv >= aimData.recAim.RefCount)
						{
							aimData.resultCount = equipItemList[i].ItemLv;
							aimData.targetUID = equipItemList[i].ItemUID;
							return;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// For Class aims, each subcategory stands for one character class; if the user already has
	/// that class, the count goes up by one. The method adds to the count rather than setting it,
	/// so calling it twice on the same aim counts twice.
	/// </summary>
	public void CompleteAimAuto_CreateCharacter(ref QuestAimData aimData)		// 내장비중 조건에 부합되면 자동으로 완료
	{
		EQAimCategory eAimCategory = (EQAimCategory)aimData.recAim.Category;
		EQAimSubCategory eAimSubCategory = (EQAimSubCategory)aimData.recAim.SubCategory;

		if (aimData.bCompletedAtServer)
			return;

		bool bIs = false;
		if (eAimCategory == EQAimCategory.Class)
		{
			switch (eAimSubCategory)
			{
				case EQAimSubCategory.Stage_SingleEnter:	// 전사 캐릭 생성
					bIs = KGlobalData.Ins.MyUserData.SelectedMyCharClass(CHARCLASS.CLASS_WARRIOR);
					break;
				case EQAimSubCategory.Stage_SingleClear:	// 마법사 캐릭 생성
					bIs = KGlobalData.Ins.MyUserData.SelectedMyCharClass(CHARCLASS.CLASS_WIZARD);
					break;
				case EQAimSubCategory.Stage_MultiPlayEnter:	// 아처 캐릭 생성
					bIs = KGlobalData.Ins.MyUserData.SelectedMyCharClass(CHARCLASS.CLASS_ARCHER);
					break;
				case EQAimSubCategory.Class_CreateAssissin: // 어쌔신 캐릭 생성
					bIs = KGlobalData.Ins.MyUserData.SelectedMyCharClass(CHARCLASS.CLASS_ASSISSIN);
					break;
			}

			if (bIs)
			{
				aimData.resultCount++;
				return;
			}
		}
	}

	public List<int> GetFinishedQuest()
	{
		List<int> result = new List<int>();

		List<TestLangData> list = GetList();
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].bFinish == true)
				result.Add(list[i].recQuest.TID);
		}
		return result;
	}

	/// <summary>
	/// Removes the quests marked finished by the FinishQuestRet reply, which frees room under the
	/// cap before RefreshQuestData adds new ones.
	/// </summary>
	public void DeleteFinishedQuestData()
	{
		List<int> deleteList = GetFinishedQuest();
		for (int i = 0; i < deleteList.Count; i++)
		{
			Remove(deleteList[i]);
		}
	}

	/// <summary>
	/// Unlike GenerateQuestData, this keeps the quests already held (IsHave) and their progress,
	/// and only adds new openable, unfinished quests until the count reaches maxQuestCount.
	/// </summary>
	public void RefreshQuestData()
	{
		if (!IsWorking)
			return;
		// 완료된 퀘스트 아이템 삭제 하기
		DeleteFinishedQuestData();

		TestLangData execQData = null;
		RecTestLangTable recQuest = null;

		SortedDictionary<int, RecTestLangTable> table = TestLangTable.Ins.GetTable();
		foreach (KeyValuePair<int, RecTestLangTable> pair in table)		// 테이블에서 퀘스트타입별로 QuestGroupID로 가져온다.
		{
			if (GetCount() >= maxQuestCount)
				break;

			if (IsHave(pair.Value.TID))
				continue;

			recQuest = pair.Value;

			// 완료된 퀘스트 인가
			bool bIs = KGlobalData.Ins.MyUserData.Quest_IsFinished(recQuest.TID);
			if (bIs)
				continue;

			// 열수 있는 퀘스트인가
			if (CanIOpen(pair.Value) == false)
				continue;

			List<RecQuestAimTable> recAimList = QuestAimTable.Ins.GetList(recQuest.GroupID);

			execQData = new TestLangData();
			execQData.recQuest = pair.Value;

			for (int i = 0; i < recAimList.Count; i++)
			{
				QuestAimData aimData = new QuestAimData();

				aimData.recAim = recAimList[i];
				CheckImmediateSend(execQData, ref aimData);

				bIs = KGlobalData.Ins.MyUserData.Quest_IsCompletedAim(execQData.recQuest.TID, aimData.recAim.TID);
				if (bIs)
				{
					aimData.bRequestToServer = true;
					aimData.bCompletedAtServer = true;
					aimData.resultCount = aimData.recAim.RefCount;
				}

				// QuestAimData is a reference type, so the changes the auto checks make after this
				// Add still show in the stored list.
				execQData.aimList.Add(aimData);

				CompleteAimAuto_ItemEnchant(ref aimData);		// 템강시 자동완료
				CompleteAimAuto_CreateCharacter(ref aimData);	// 캐릭터생성자동완료

				if(aimData.resultCount >= aimData.recAim.RefCount && !aimData.bCompletedAtServer)	// 다른 목표는 완료했다.
				{
					aimData.bRequestToServer = true;
					Send_ProgressQuestReq(execQData.recQuest.TID, aimData);
				}
			}

			AddRecord(pair.Value.TID, execQData);
		}
	}


	/// <summary>
	/// Builds a debug line with the quest's flags and each aim as aimTID:count/RefCount; returns an
	/// empty string if the quest is not held.
	/// </summary>
	public string Quest_InfoToString(int questTID)
	{
		string strAdd = string.Empty;
		List<TestLangData> qList = GetList();
		for (int i = 0; i < qList.Count; i++)
		{
			if (qList[i].recQuest.TID == questTID)
			{
				strAdd = string.Format("**[Client]=> QuesetTID:{0}, bCompAllAim:{1}, bFinish:{2} =>Aim[", qList[i].recQuest.TID, qList[i].bCompletedAllAim, qList[i].bFinish);
				for (int x = 0; x < qList[i].aimList.Count; x++)
				{
					strAdd += string.Format("{0}:{1}/{2}, ", qList[i].aimList[x].recAim.TID, qList[i].aimList[x].resultCount, qList[i].aimList[x].recAim.RefCount);
				}
				strAdd += "]";
			}
		}
		return strAdd;
	}

	/// <summary>
	/// Returns the aim TIDs of the held quest with this TID; the list is empty when the quest is
	/// missing or has no aim list.
	/// </summary>
	public List<int> GetAimTidList(int questTID)
	{
		List<int> aimList = new List<int>();

		TestLangData qData = null;
		QuestAimData aimData = null;

		foreach (KeyValuePair<int, TestLangData> pair in m_Table)
		{
			qData = pair.Value;
			if (qData.recQuest.TID == questTID)
			{
				if (qData.aimList == null)
					break;

				for (int i = 0; i < qData.aimList.Count; i++)
				{
					aimData = qData.aimList[i];
					if (aimData != null)
						aimList.Add(aimData.recAim.TID);
				}
			}
		}
		return aimList;
	}
}
