/*
 * Keeps the battle's player characters keyed by character UID and the live player bullet effects,
 * and answers host, ownership and team queries over them. OnCreate runs from Awake and installs
 * the network handler that copies remote HP and MP into the stored characters and refreshes the
 * in-game UI, so a character must be registered through AddPartyCharacter before its updates can
 * land. The current host is the HostIDList entry at hostListIndex. ChangeHostUser moves that index
 * when a peer leaves and, in party play, hands the leaver's character and pet to bot components on
 * the new host. OnFinalize destroys every tracked bullet object.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class KPlayerManager : KSingleton<KPlayerManager>
{
    /// <summary>
    /// Keyed by Info.CharUID. CreateCharacter does not insert here, so callers register each
    /// character through AddPartyCharacter.
    /// </summary>
    private Dictionary<int, KPlayerCharacter> characterList = new Dictionary<int, KPlayerCharacter>();
    /// <summary>
    /// Searched linearly by ObjectID, so the order of entries does not matter.
    /// </summary>
    private List<KFxPlayerBullet> bulletList = new List<KFxPlayerBullet>();

    /// <summary>
    /// Index into KGlobalData.Ins.HostIDList for the current host. It starts at 0 in OnCreate, and
    /// only ChangeHostUser moves it.
    /// </summary>
    public int hostListIndex;
    public int sirialNumber;

    private StringBuilder stringBuilder = new StringBuilder();

    public int GameHostID
    {
        get
        {
            // An empty host list yields 0 instead of indexing. Example: with entries for UIDs 10
            // and 20 and hostListIndex 1, this returns 20.
            if (KGlobalData.Ins.HostIDList.Count <= 0)
                return 0;
            else
                return KGlobalData.Ins.HostIDList[hostListIndex].charUID;
        }
    }

    public int MyClientID
    {
        get
        {
            return KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.CharUID;
        }
    }

    public bool IsDeadAll
    {
        get
        {
            // An empty character list has no living character, so the property returns true.
            foreach (var character in characterList)
            {
                if (character.Value.BaseAbility.hp > 0)
                {
                    return false;
                }
            }
            return true;
        }
    }

    public int GetPlayerCount()
    {
        return characterList.Count;
    }

    protected override void Awake()
    {
        base.Awake();

        // Calling OnCreate here puts the RMI handler in place as soon as the singleton wakes.
        OnCreate();
    }

    protected override void OnCreate()
    {
        hostListIndex = 0;

        // Assigning replaces any handler the stub held. The handler returns true on every path,
        // including for UIDs not in characterList.
        Net.BattleServerClientEvent.Ins.Stub.P2P_RemoteUserHPMP = delegate (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int charUID, float hp, float mp, float petHP)
        {
            // Updates sent by this client itself are skipped, so only other peers' values are
            // applied.
            if (KGlobalData.Ins.IsMe(remote))
                return true;

            Debug.LogWarning("P2P_RemoteUserHPMP - UID : " + charUID + ", RemoteHostID : " + (int)remote);

            if (characterList.ContainsKey(charUID))
            {
                KPlayerCharacter character = characterList[charUID];
                character.BaseAbility.hp = hp;
                character.BaseAbility.mp = mp;

                // This only flips isDead on a character still counted alive; no death routine for
                // the character is called here.
                if (character.BaseAbility.hp <= 0 && character.isAlive)
                    character.isDead = true;

                character.Pet.BaseAbility.hp = petHP;
                if (character.Pet.BaseAbility.hp <= 0)
                {
                    // Pet.Dead runs only while the pet is still alive or its object is still
                    // active.
                    if (character.Pet.isAlive || character.Pet.gameObject.activeSelf)
                        character.Pet.Dead();
                }
                KIngameUI.Ins.UpDateHP(character);
                KIngameUI.Ins.UpdateMP(character);
            }

            return true;
        };
    }

    protected override void OnFinalize()
    {
        // Iterating backwards keeps RemoveAt from shifting entries that have not been visited yet.
        for (int i = bulletList.Count - 1; i >= 0; --i)
        {
            DestroyObject(bulletList[i].gameObject);
            bulletList.RemoveAt(i);
        }
        bulletList.Clear();
        // No bullet method may run after this, since the list is gone.
        bulletList = null;
        stringBuilder = null;
    }

    public void ChangeHostUser(int leaverUID)
    {
        // Only party, PVP and raid modes track host changes. In other modes the host state is left
        // as it is.
        if (!KGlobalData.Ins.isParty && !KGlobalData.Ins.isPVP && !KGlobalData.Ins.isRaid)
            return;

        KPlayerCharacter pc = null;
        KPetBase pet = null;
        // First pass: the leaver's still-active entry is marked out and its UID is zeroed, which
        // also keeps it from being picked as host below.
        for (int i = 0; i < KGlobalData.Ins.HostIDList.Count; i++)
        {
            KPeerData data = KGlobalData.Ins.HostIDList[i];
            if (!data.isOut && data.charUID == leaverUID)
            {
                if (characterList.ContainsKey(data.charUID))
                {
                    pc = characterList[data.charUID];
                    pet = pc.Pet;
                }
                data.charUID = 0;
                data.isOut = true;
                break;
            }
        }

        // Second pass: the first active entry with a positive UID becomes host, and if there is
        // none, hostListIndex keeps its value. Example: for UIDs 10, 20 and 30 with leaver 10,
        // entry 0 goes out and the index becomes 1 (UID 20).
        for (int i = 0; i < KGlobalData.Ins.HostIDList.Count; i++)
        {
            KPeerData data = KGlobalData.Ins.HostIDList[i];
            if (!data.isOut && data.charUID > 0)
            {
                hostListIndex = i;
                break;
            }
        }

        if (KGlobalData.Ins.isParty)
        {
            // Only the client that has become host takes over the leaver's character; other
            // clients leave it untouched.
            if (IsMyPlayer(KGlobalData.Ins.HostIDList[hostListIndex].charUID))
            {
                if (pc != null)
                {
                    if (pc.isAlive)
                    {
                        // The character is removed from both managers before the bot component is
                        // added, so it is no longer handled as a party player. The coroutine runs
                        // on this manager, so it lives only as long as the manager does.
                        KSingleton<KCharacterManager>.ins.Remove(pc);
                        characterList.Remove(pc.UniqID);

                        KBotPlayerEx bot = pc.gameObject.AddComponent<KBotPlayerEx>();
                        StartCoroutine(bot.ActiveBotMode());
                    }
                    if (pet.isAlive)
                    {
                        Shared.DbPetData info = pet.Info;
                        KSingleton<KCharacterManager>.ins.Remove(pet);
                        KSingleton<KPetManager>.ins.Remote(pet.Info.PetUID);

                        KBotPetEx petBot = pet.gameObject.AddComponent<KBotPetEx>();
                        StartCoroutine(petBot.ActivePet(info));
                    }
                }
            }
        }
        else
        {
            // In PVP and raid, the leaver's character and pet are killed rather than converted to
            // bots.
            if (pc != null && pc.isAlive)
                pc.Dead();
            if (pet != null && pet.isAlive)
                pet.Dead();
        }
    }

    public void RemoveAllPartyCharacter()
    {
        characterList.Clear();
    }

    public void AddPartyCharacter(KPlayerCharacter partyChar)
    {
        // Dictionary.Add throws on a duplicate UID, so a character must be cleared before it can
        // be added again.
        characterList.Add(partyChar.Info.CharUID, partyChar);
    }

    public void AddFxPlayerBullet(KFxPlayerBullet bullet)
    {
        bulletList.Add(bullet);
    }

    /// <summary>
    /// A linear search that returns null when no bullet has the given ID.
    /// </summary>
    public KFxPlayerBullet FindFxPlayerBullet(long objectID)
    {
        for (int i = 0; i < bulletList.Count; i++)
        {
            if (bulletList[i].ObjectID == objectID)
                return bulletList[i];
        }
        return null;
    }

    public void RemoveFxPlayerBullet(long objectID)
    {
        KFxPlayerBullet bullet = FindFxPlayerBullet(objectID);
        if (bullet != null)
        {
            // The GameObject is destroyed before the entry leaves the list.
            DestroyObject(bullet.gameObject);
            bulletList.Remove(bullet);
            bullet = null;
        }
    }

    public KPlayerCharacter CreateCharacter(Shared.DisplayCharInfo charInfo, bool local)
    {
        GameObject pc = null;
        GameObject go = null;
        KPlayerCharacter player = null;
        // The class value selects both the table record and the base prefab prefix.
        RecPcBaseTable recBase = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord((int)charInfo.CharDisplayInfo.Class);

        // The bundle path is the class's prefix from BASE_CHAR_PREFAB followed by the record's
        // PCPrefab name.
        pc = ABI.AssetBundleMgr.LoadBundle(string.Format("{0}{1}", KGlobalData.BASE_CHAR_PREFAB[(int)charInfo.CharDisplayInfo.Class], recBase.PCPrefab), false, ".txt") as GameObject;
        go = (GameObject)Instantiate(pc);

        // A local character gets KLocalCharacter. A remote bot gets KBotPlayer and also sets the
        // global IsBotMode flag. Any other remote character gets KRemoteCharacter.
        if (local)
            player = go.AddComponent<KLocalCharacter>();
        else
        {
            if (charInfo.IsBot)
            {
                player = go.AddComponent<KBotPlayer>();
                KGlobalData.Ins.IsBotMode = true;
            }
            else
                player = go.AddComponent<KRemoteCharacter>();
        }

        player.InitParts((CHARCLASS)charInfo.CharDisplayInfo.Class, false);

        // Hat, armor and weapon use the name from GetEquipPartsName with true when it is
        // non-empty, and fall back to the false variant otherwise.
        if (string.IsNullOrEmpty(charInfo.GetEquipPartsName(Shared.eEquipType.Hat, true)))
            player.AttachParts(Shared.eEquipType.Hat, charInfo.GetEquipPartsName(Shared.eEquipType.Hat, false));
        else
            player.AttachParts(Shared.eEquipType.Hat, charInfo.GetEquipPartsName(Shared.eEquipType.Hat, true));

        if (string.IsNullOrEmpty(charInfo.GetEquipPartsName(Shared.eEquipType.Armor, true)))
            player.AttachParts(Shared.eEquipType.Armor, charInfo.GetEquipPartsName(Shared.eEquipType.Armor, false));
        else
            player.AttachParts(Shared.eEquipType.Armor, charInfo.GetEquipPartsName(Shared.eEquipType.Armor, true));

        // Wing has no fallback, so nothing is attached when the true variant is empty.
        if (!string.IsNullOrEmpty(charInfo.GetEquipPartsName(Shared.eEquipType.Wing, true)))
            player.AttachParts(Shared.eEquipType.Wing, charInfo.GetEquipPartsName(Shared.eEquipType.Wing, true));

        if (string.IsNullOrEmpty(charInfo.GetEquipPartsName(Shared.eEquipType.Weapon, true)))
            player.AttachWeapon(charInfo.GetEquipPartsName(Shared.eEquipType.Weapon, false));
        else
            player.AttachWeapon(charInfo.GetEquipPartsName(Shared.eEquipType.Weapon, true));

        player.SetCharacterInfo(charInfo);

        player.CollectMaterial(KPlayerCharacter.CLASS_NAME[(int)player.Job]);
        player.layer = "Player";
        return player;
    }

    public void SetRoomMaster()
    {
        // Room master flags are not touched in PVP, infinity tower or daily dungeon modes.
        if (KGlobalData.Ins.isPVP || KGlobalData.Ins.isInfinityTower || KGlobalData.Ins.isDailyDungeon)
            return;

        foreach (KPlayerCharacter pc in characterList.Values)
        {
            // The captain's account UID is compared with each UniqID; matching characters are
            // flagged and all others cleared.
            if (KGlobalData.Ins.RoomInfo.CaptainAccountUID == pc.UniqID)
                pc.IsRoomMaster = true;
            else
                pc.IsRoomMaster = false;
        }
    }

    public void LeaveGameUser(int charUID)
    {
        // The indexer throws KeyNotFoundException for an unregistered UID. The character stays in
        // characterList after dying.
        characterList[charUID].Dead();
        characterList[charUID].Pet.Dead();
    }

    public bool IsMyPlayer(out KPlayerCharacter player, int UID)
    {
        bool isExist = characterList.TryGetValue(UID, out player);
        // Returns true when the UID is absent or is the local player's. player holds the found
        // character, or null when the UID is absent.
        if (!isExist || UID == MyClientID) return true;

        return false;
    }

    public bool IsMyPlayer(int UID)
    {
        if (UID == MyClientID) return true;

        return false;
    }

    public KPlayerCharacter GetCharacter(int UID)
    {
        KPlayerCharacter character;
        // Returns null for an unregistered UID instead of throwing.
        if (characterList.TryGetValue(UID, out character))
        {
            return character;
        }

        return null;
    }

    public List<KPlayerCharacter> GetBotCharacter()
    {
        List<KPlayerCharacter> botChar = new List<KPlayerCharacter>();

        foreach (var pair in characterList)
        {
            if (pair.Value.DisplayInfo.IsBot)
                botChar.Add(pair.Value);
        }

        return botChar;
    }

    public KPlayerCharacter GetMyCharacter()
    {
        return GetCharacter(KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.CharUID);
    }

    public int partyCharacterCount
    {
        get
        {
            return characterList.Count;
        }
    }

    public List<KCharacter> CharList
    {
        get
        {
            // Builds a new list on each call, so changes to it leave characterList untouched.
            List<KCharacter> list = new List<KCharacter>();
            foreach (KeyValuePair<int, KPlayerCharacter> pair in characterList)
            {
                list.Add(pair.Value);
            }
            return list;
        }
    }

    public List<KCharacter> GetTeamCharList(TEAMTYPE eTeamID)
    {
        List<KCharacter> list = new List<KCharacter>();
        foreach (KeyValuePair<int, KPlayerCharacter> pair in characterList)
        {
            if (eTeamID == pair.Value.teamID)
                list.Add(pair.Value);
        }
        return list;
    }


    public void UpdateUserLevelUp(int charUID, int level)
    {
        // Throws for an unregistered UID. Level tracking happens only for the local player, and
        // the UI is updated only when the in-game UI exists.
        characterList[charUID].UpdateLevelUp(level);

        if (MyClientID == charUID)
        {
            KSingleton<KTuneManager>.ins.Track_CharLevelUp(level);
        }
        if (KIngameUI.Ins != null)
            KIngameUI.Ins.UpdatePlayerLevel(charUID, level);
    }

    public void OffAutoMode()
    {
        // Requires a KLocalCharacter registered under MyClientID.
        if ((characterList[MyClientID] as KLocalCharacter).AUTOMODE != KLocalCharacter.AUTO_MODE.NONE)
            (characterList[MyClientID] as KLocalCharacter).AutoModeOff();
    }

    public void StartSlowTime()
    {
        var localCharacter = characterList[MyClientID] as KLocalCharacter;
        // Unity's bool conversion skips the call when the cast gives null or a destroyed object.
        if (localCharacter) localCharacter.StartSlowTime(4.0f);
    }
}
