namespace LANLETEC
{
    /// <summary>
    /// Screen shown by the home manager. STATE_TITLE is first, so the home scene opens on the
    /// title while KGlobalData.HomeState still holds its default.
    /// </summary>
    public enum HOMESTATE
    {
        STATE_TITLE,
        STATE_RAID_STAGESELECT,
        STATE_STAGE_SELECT,
        STATE_MULTIREADY_GAME,
        STATE_RAID_ROOM,
        STATE_PVP_SINGLE_GAME,
        STATE_PVP_MULTI_GAME,
        STATE_LOBBY,
        STATE_POST,
        STATE_NOTICE,
        STATE_GUILD_LOBBY,
        STATE_PVP_CHAMPIONLEAGUE,
        STATE_PETPVP,
        STATE_SELECTSERVER,
        STATE_INFINITYTOWER,
        STATE_DAILYDUNGEON,
        STATE_PETPVPROOM,
        STATE_SINGLEREADY_GAME,
        STATE_GUILD_DETAIL,
        STATE_PETINVEN,
        STATE_ITEMSHOP,
        STATE_ITEMINVEN,
        STATE_SKILLTREE,
        STATE_QUEST,
        STATE_CHAR_CREATEANDSELECT,
        STATE_EVENT,
        STATE_PETBOOK_DESC,
        STATE_LOGIN,
        STATE_PET_BOOK,
    }
}
