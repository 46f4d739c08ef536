/*
 * Keeps the client's chat history as a list of display entries and turns raw chat pushes into
 * display text. Push looks up a display-table template and fills its placeholders through
 * ParseDisplayTableMsg and GetTableData. It stores the result through AddAndOldRemove, which caps
 * each chatting type at 50 entries, and then raises OnChatUpdateEvent so subscribed UI layers can
 * show it. While the chat popup is closed, Push also raises the unread flag for the message's
 * channel group. Push_DirectMessage skips the tables and stores a message with an explicit view
 * mask, while ClearGuildText and Clear drop entries along with the per-type counters the cap
 * relies on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared;


public class KChatData
{
    // Remain ChatTime
    public float ReqGuildChatCoolTime;

    // Has Guild Request Start
    public bool ReqGuildInfoData;

    // Guild Chat Request Start
    public bool ReqGuildChatData;

    // Chat Show
    public bool OpenedChatPopup;

    // Normal Chat No Read
    public bool HasNoReadNormalMsg;

    // Whisper Chat No Read
    public bool HasNoReadWhisperMsg;

    // Guild Chat No Read
    public bool HasNoReadGuildMsg;

    // Party Chat No Read
    public bool HasNoReadPartyMsg;

    // FinalText List
    public List<FinalDisplayData> FinalDisplayDataList;

    // ChattingType Amount Count
    public Dictionary<E_CHATTING_TYPE, int> ChattingTypeCounter;

    /// <summary>
    /// The constructor seeds this with the empty OnChatUpdate handler, so it is non-null after
    /// construction and UI layers can attach with += and detach with -=.
    /// </summary>
    public CallbackChatUpdateEvent OnChatUpdateEvent;
    /// <summary>
    /// Left null by the constructor; ClearGuildText checks for null before raising it.
    /// </summary>
    public CallbackClearGuildTextEvent OnClearGuildTextEvent;

    /// <summary>
    /// Starting value of ReqGuildChatCoolTime. It is static and writable, so a change affects only
    /// instances built afterwards.
    /// </summary>
    public static float REQ_GUILDCHAT_COOLTIME = 300f;

    /// <summary>
    /// The list and counter are allocated before Clear runs, since Clear calls methods on both.
    /// </summary>
    public KChatData()
    {
        this.FinalDisplayDataList = new List<FinalDisplayData>();
        this.ChattingTypeCounter = new Dictionary<E_CHATTING_TYPE, int>();
        this.OnChatUpdateEvent = new CallbackChatUpdateEvent(OnChatUpdate);
        this.ReqGuildChatCoolTime = REQ_GUILDCHAT_COOLTIME;
        this.ReqGuildInfoData = false;
        this.ReqGuildChatData = false;
        this.OpenedChatPopup = false;
        this.HasNoReadNormalMsg = false;
        this.HasNoReadWhisperMsg = false;
        this.HasNoReadGuildMsg = false;
        this.HasNoReadPartyMsg = false;

        Clear();
    }

    /// <summary>
    /// History and counters are emptied together. If only the list were cleared, a counter above 50
    /// would remain, and from then on each add of that type would evict the previous one, holding
    /// that type to a single entry.
    /// </summary>
    public void Clear()
    {
        this.FinalDisplayDataList.Clear();
        this.ChattingTypeCounter.Clear();
    }


    /// <summary>
    /// Removes every Guild entry and the Guild counter, so the cap restarts from zero for guild
    /// chat, then notifies listeners.
    /// </summary>
    public void ClearGuildText()
    {
        for ( int Num = 0; Num < FinalDisplayDataList.Count; ++Num )
        {
            if(FinalDisplayDataList[ Num ].ChattingType == E_CHATTING_TYPE.Guild )
            {
                // Stepping the index back after RemoveAt keeps the element that slid into this
                // slot from being skipped; for [Guild, Guild, Normal] both Guild entries go.
                FinalDisplayDataList.RemoveAt(Num);
                Num -= 1;
            }
        }

        // Removing the key rather than zeroing it is enough, because AddAndOldRemove re-creates a
        // missing key at 0.
        ChattingTypeCounter.Remove(E_CHATTING_TYPE.Guild);

        if(OnClearGuildTextEvent != null)
            OnClearGuildTextEvent();
    }


    /// <summary>
    /// Scans from the newest entry backwards and returns the first one whose view mask includes
    /// DisplayView. Returns null when none does or the list is empty.
    /// </summary>
    public FinalDisplayData GetLastFinalDisplayDataByView(EDisplayView DisplayView)
    {
        for (int Num = FinalDisplayDataList.Count - 1; Num > -1; --Num)
        {
            // The entry's int view mask is expanded to a list of EDisplayView values and tested
            // for membership.
            List<EDisplayView> ViewKeyList = KEnumBitFlag<EDisplayView>.ParseFlag( FinalDisplayDataList[Num].View );

            if ( ViewKeyList.Contains( DisplayView ) == true )
                return FinalDisplayDataList[Num];
        }

        return null;
    }

    /// <summary>
    /// Empty handler placed in OnChatUpdateEvent by the constructor.
    /// </summary>
    protected void OnChatUpdate(FinalDisplayData Data)
    {
    }

    /// <summary>
    /// Appends Data while keeping at most 50 entries of each chatting type; null input is ignored
    /// and counts nothing. Example: with 50 Whisper entries stored, a 51st pushes the counter to
    /// 51, the oldest Whisper entry is removed and the new one is appended, leaving 50.
    /// </summary>
    protected void AddAndOldRemove(FinalDisplayData Data)
    {
        if (Data == null)
            return;

        if (ChattingTypeCounter.ContainsKey(Data.ChattingType) == false)
            ChattingTypeCounter[Data.ChattingType] = 0;

        ChattingTypeCounter[Data.ChattingType] += 1;

        if (ChattingTypeCounter[Data.ChattingType] > 50)
        {
            // Find scans from the front, and because entries are only ever appended, the first
            // match is the oldest of that type.
            FinalDisplayData OldData = FinalDisplayDataList.Find(delegate(FinalDisplayData Elem) { return Elem.ChattingType == Data.ChattingType; });
            if (OldData != null)
                FinalDisplayDataList.Remove(OldData);
        }

        FinalDisplayDataList.Add(Data);
    }


    /// <summary>
    /// Stores Msg as given under chatting type None with TID 0. It skips the table lookup and the
    /// unread flags, and shares the 50-entry cap with any other None entries.
    /// </summary>
    public void Push_DirectMessage(int View, string Msg)
    {
        FinalDisplayData ResultData = new FinalDisplayData(
            ChattingType: E_CHATTING_TYPE.None,
            Type: EDisplayTableType.None,
            TID: 0,
            Msg: Msg);

        // View is the display mask later read by GetLastFinalDisplayDataByView and by the chat
        // layers.
        ResultData.View = View;

        AddAndOldRemove(ResultData);

        if (OnChatUpdateEvent != null)
            OnChatUpdateEvent(ResultData);
    }

    /// <summary>
    /// ChattingType and Grade arrive as bytes and are the keys of the display-table lookup;
    /// ChattingType is also cast to E_CHATTING_TYPE for the stored entry.
    /// </summary>
    public void Push(EDisplayTableType DisplayTableType, byte ChattingType, byte Grade, string SenderName, string ReceiverName, int LinkTID, string Msg)
    {
        // For any DisplayTableType other than the two handled below, the entry is stored with TID
        // 0 and an empty message.
        int TID = 0;
        string FinalMsg = string.Empty;

        if (DisplayTableType == EDisplayTableType.DisplayTable)
        {
            // The record chosen by chatting type and grade supplies the TID, and
            // ParseDisplayTableMsg then reloads it by that TID to fill the template.
            RecDisplayTable RecDisplayTable =
                SingletonSD<DisplayTable, int, RecDisplayTable>.Ins
                .GetRecord(ChattingType, Grade);

            TID = RecDisplayTable.TID;

            FinalMsg = ParseDisplayTableMsg(RecDisplayTable.TID, SenderName, ReceiverName, LinkTID, Msg);
        }
        else if (DisplayTableType == EDisplayTableType.DisplayErrorTable)
        {
            // Error messages take the TID from KErrorCodeMgr's current error record and keep Msg
            // unchanged.
            TID = KErrorCodeMgr.RecErrorCode.TID;
            FinalMsg = Msg;
        }

        FinalDisplayData ResultData = new FinalDisplayData(
            ChattingType: (E_CHATTING_TYPE)ChattingType,
            Type: DisplayTableType,
            TID: TID,
            Msg: FinalMsg);

        AddAndOldRemove(ResultData);

        // Unread flags are raised only while the popup is closed and only for table messages, so
        // error and direct messages never set them.
        if (OpenedChatPopup == false)
        {
            if (ResultData.Type == EDisplayTableType.DisplayTable)
            {
                // The channel group comes from the record's Chat_Type, not from the ChattingType
                // argument.
                RecDisplayTable RecDisplayTable = SingletonSD<DisplayTable, int, RecDisplayTable>.Ins.GetRecord(ResultData.TID);
                if (RecDisplayTable != null)
                {
                    // Normal, Item, Pet and StoryChat share the normal-chat flag, while Whisper,
                    // Guild and Party each have their own; other types raise none.
                    if (RecDisplayTable.Chat_Type == (int)E_CHATTING_TYPE.Normal || RecDisplayTable.Chat_Type == (int)E_CHATTING_TYPE.Item ||
                        RecDisplayTable.Chat_Type == (int)E_CHATTING_TYPE.Pet || RecDisplayTable.Chat_Type == (int)E_CHATTING_TYPE.StoryChat)
                        HasNoReadNormalMsg = true;

                    if (RecDisplayTable.Chat_Type == (int)E_CHATTING_TYPE.Whisper)
                        HasNoReadWhisperMsg = true;

                    if (RecDisplayTable.Chat_Type == (int)E_CHATTING_TYPE.Guild)
                        HasNoReadGuildMsg = true;

                    if (RecDisplayTable.Chat_Type == (int)E_CHATTING_TYPE.Party)
                        HasNoReadPartyMsg = true;
                }
            }
        }        

        // Listeners are raised after the entry is stored and the flags are set, so a handler
        // already sees the new entry in FinalDisplayDataList.
        if (OnChatUpdateEvent != null)
            OnChatUpdateEvent(ResultData);
    }

    public static string ParseDisplayTableMsg( int DisplayTID, string SenderName, string ReceiverName, int LinkTID, string Msg)
    {
        RecDisplayTable RecDisplayTable =
            SingletonSD<DisplayTable, int, RecDisplayTable>.Ins
            .GetRecord(DisplayTID);

        string FinalMsg = RecDisplayTable.Msg;

        switch( (E_CHATTING_TYPE)RecDisplayTable.Chat_Type )
        {
            // The None type ignores the template and returns a localized text from KLangManager.
            case E_CHATTING_TYPE.None:
                {
                    return Singleton<KLangManager>.Ins.GetData("Client_System_KChatData_ChattingType_None");
                }
            case E_CHATTING_TYPE.Normal:
                {
                    FinalMsg = FinalMsg.Replace("@user", SenderName);
                    FinalMsg = FinalMsg.Replace("@Text", Msg);
                    break;
                }
            case E_CHATTING_TYPE.Whisper:
                {
                    FinalMsg = FinalMsg.Replace("@user", SenderName);
                    FinalMsg = FinalMsg.Replace("@Text", Msg);

                    break;
                }
            // Guild and System also put Msg in place of @Notice, so one template can use either
            // token.
            case E_CHATTING_TYPE.Guild:
                {
                    FinalMsg = FinalMsg.Replace("@user", SenderName);
                    FinalMsg = FinalMsg.Replace("@Text", Msg);
                    FinalMsg = FinalMsg.Replace("@Notice", Msg);
                    break;
                }
            case E_CHATTING_TYPE.System:
                {
                    FinalMsg = FinalMsg.Replace("@user", SenderName);
                    FinalMsg = FinalMsg.Replace("@Text", Msg);
                    FinalMsg = FinalMsg.Replace("@Notice", Msg);
                    break;
                }
            case E_CHATTING_TYPE.Item:
                {
                    RecItemTable RecItemTable =
                        SingletonSD<ItemTable, int, RecItemTable>.Ins
                        .GetRecord(LinkTID);

                    FinalMsg = FinalMsg.Replace("@user", SenderName);
                    // Item and Pet tokens are replaced with fields of the linked record through
                    // GetTableData; a missing record puts an empty string in place of the token.
                    FinalMsg = FinalMsg.Replace("@ItemTable:Rare", GetTableData("@ItemTable:Rare", LinkTID));
                    FinalMsg = FinalMsg.Replace("@ItemTable:Name", GetTableData("@ItemTable:Name", LinkTID));
                    break;
                }
            case E_CHATTING_TYPE.Pet:
                {
                    RecPetTable RecPetTable =
                        SingletonSD<PetTable, int, RecPetTable>.Ins
                        .GetRecord(LinkTID);

                    FinalMsg = FinalMsg.Replace("@user", SenderName);
                    FinalMsg = FinalMsg.Replace("@PetTable:Name", GetTableData("@PetTable:Name", LinkTID));
                    FinalMsg = FinalMsg.Replace("@PetTable:Grade", GetTableData("@PetTable:Grade", LinkTID));
                    break;
                }

            case E_CHATTING_TYPE.StoryChat:
                {
                    FinalMsg = FinalMsg.Replace("@user", SenderName);
                    FinalMsg = FinalMsg.Replace("@Text", Msg);
                    break;
                }
        }

        // Types without a case here, such as Party, return the stored template unchanged.
        return FinalMsg;
    }

    /// <summary>
    /// Maps a placeholder token to a field of the ItemTable or PetTable record with id LinkTID.
    /// Unknown tokens and missing records both give an empty string, and Rare and Grade are
    /// returned via ToString.
    /// </summary>
    public static string GetTableData( string Name, int LinkTID )
    {
        switch (Name)
        {
            case "@ItemTable:Rare":
                RecItemTable RecItemTable = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(LinkTID);
                if (RecItemTable != null)
                    return RecItemTable.Rare.ToString();
                break;
            case "@ItemTable:Name":
                RecItemTable RecItemTable1 = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(LinkTID);
                if (RecItemTable1 != null)
                    return RecItemTable1.Name;
                break;
            case "@PetTable:Name":
                RecPetTable RecPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(LinkTID);
                if (RecPetTable != null)
                    return RecPetTable.Name;
                break;
            case "@PetTable:Grade":
                RecPetTable RecPetTable1 = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(LinkTID);
                if (RecPetTable1 != null)
                    return RecPetTable1.Grade.ToString();
                break;
        }
        return string.Empty;
    }

    // ChatMessage Update CallbackEvent Class
    public delegate void CallbackChatUpdateEvent(FinalDisplayData Data);
    /// <summary>
    /// Raised by ClearGuildText with no arguments after the guild entries have been removed.
    /// </summary>
    public delegate void CallbackClearGuildTextEvent();
}
