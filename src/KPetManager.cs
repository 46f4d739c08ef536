/*
 * Keeps a singleton registry of pets keyed by PetUID. The create methods build an asset bundle
 * path from the pet table, load and instantiate the prefab, and attach a local, remote or bot pet
 * component with its data. The AddPet and AddBotPet variants tag the pet, set its team and
 * register it, and some also link the owner. The remaining methods read the registry for team HP
 * totals, a center point, screen margins, lists, emoticons and stopping. Each create call clears
 * the shared StringBuilder before building its path.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

//펫 클래스..
public class KPetManager : KSingleton<KPetManager>
{
    /// <summary>
    /// Dictionary.Add throws on a duplicate PetUID, so each pet must be removed before being
    /// registered again.
    /// </summary>
    private Dictionary<int, KPetBase> petList = new Dictionary<int, KPetBase>();
    private StringBuilder stringBuilder = new StringBuilder();

    protected override void OnFinalize()
    {
        // After finalization the builder is null and any create call would fail on it.
        stringBuilder = null;
    }

    //펫 추가..
    public KPetBase AddPet(KPlayerCharacter playerCharacter, Shared.DbPetData dbPetData, bool bLocal)
    {
        KPetBase petBase = CreatePet(dbPetData, bLocal);
        petBase.tag = "Pet";

        //화살기 맞을 팀 구하기..
        petBase.teamID = playerCharacter.teamID;

        // Only this overload and the one taking an existing pet link an owner; the team-based ones
        // leave parent unset.
        petBase.parent = playerCharacter;
        petBase.parentType = CHARACTER_TYPE.PLAYER;

        petList.Add(dbPetData.PetUID, petBase);

        return petBase;
    }

    //펫 추가..
    public KPetBase AddPet(Shared.DbPetData dbPetData, TEAMTYPE teamType, bool bLocal)
    {
        KPetBase petBase = CreatePet(dbPetData, bLocal);
        petBase.tag = "Pet";

        //화살기 맞을 팀 구하기..
        petBase.teamID = teamType;

        petList.Add(dbPetData.PetUID, petBase);

        return petBase;
    }


    public KPetBase AddBotPet(Shared.DbPetData dbPetData, TEAMTYPE teamType)
    {
        // The bot path skips skill event setup and material collection that CreatePet performs.
        KPetBase petBase = CreateBotPet(dbPetData);
        petBase.tag = "Pet";

        petBase.teamID = teamType;

        petList.Add(dbPetData.PetUID, petBase);

        return petBase;
    }


    public void AddPet(KPlayerCharacter playerCharacter, KPetBase petBase, Shared.DbPetData dbPetData)
    {
        petBase.tag = "Pet";

        //화살기 맞을 팀 구하기..
        petBase.teamID = playerCharacter.teamID;

        petBase.parent = playerCharacter;
        petBase.parentType = CHARACTER_TYPE.PLAYER;

        petList.Add(dbPetData.PetUID, petBase);
    }

    //펫 삭제..
    public void Remote(int UID)
    {
        // Only drops the registry entry; the pet object is not destroyed, and an unknown UID does
        // nothing.
        petList.Remove(UID);
    }

    //펫 데이터를 가져온다.
    public KPetBase GetPetData(int uniqID)
    {
        KPetBase pet;
        if (petList.TryGetValue(uniqID, out pet))
        {
            return pet;
        }
        return null;
    }

    public void GetTeamHP(ref float blueTeamHP, ref float redTeamHP)
    {
        // Both totals start from zero and sum current HP per team; pets of any other team are
        // ignored.
        blueTeamHP = 0;
        redTeamHP = 0;
        foreach (KeyValuePair<int, KPetBase> pair in petList)
        {
            KPetBase pet = pair.Value;
            if (pet.teamID == TEAMTYPE.BLUE)
            {
                blueTeamHP += pet.BaseAbility.hp;
            }
            else if (pet.teamID == TEAMTYPE.RED)
            {
                redTeamHP += pet.BaseAbility.hp;
            }
        }
    }

    public Vector3 GetPetsCenter()
    {
        // Returns the center of the box bounding living pets: pets at (0,0,0) and (4,0,2) give
        // (2,0,1). With no living pets the result is the zero vector.
        Vector3 maxPos = Vector3.zero;
        Vector3 minPos = Vector3.zero;
        bool first = true;

        foreach (KeyValuePair<int, KPetBase> pair in petList)
        {
            if (pair.Value.isAlive == false)
            {
                continue;
            }
            if (first)
            {
                maxPos = pair.Value.transform.position;
                minPos = pair.Value.transform.position;
                first = false;
            }
            maxPos = Vector3.Max(maxPos, pair.Value.transform.position);
            minPos = Vector3.Min(minPos, pair.Value.transform.position);
        }

        return (maxPos + minPos) * 0.5f;
    }

    public bool InPetScreen(Camera cam, float sub)
    {
        foreach (KeyValuePair<int, KPetBase> pair in petList)
        {
            Vector3 temp = cam.WorldToViewportPoint(pair.Value.transform.position);
            // sub is a viewport margin: with 0.1, a pet at x 0.05 makes this false. Dead pets are
            // checked too, and an empty registry returns true.
            if (temp.x <= sub || temp.x >= 1.0f - sub ||
                temp.y <= sub || temp.y >= 1.0f - sub)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 펫 제작... 동적 생성..
    /// </summary>
    public KPetBase CreatePet(Shared.DbPetData petData, bool local)
    {
        KPetBase petBase;

        //테이블에서 데이터 가져오기...
        RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);

        //경로...
        stringBuilder.Remove(0, stringBuilder.Length);
        // The path is PREFAB_PETPATH, then PrefabFolder, a slash and PetPrefab.
        stringBuilder.AppendFormat("{0}{1}/{2}", KGlobalData.PREFAB_PETPATH, petTable.PrefabFolder, petTable.PetPrefab);

        //펫 모델 로드...
        GameObject prefab = (GameObject)ABI.AssetBundleMgr.LoadBundle(stringBuilder.ToString());
        GameObject instance = (GameObject)GameObject.Instantiate(prefab);

        //펫 데이터 설정..
        if (local)
        {
            petBase = instance.AddComponent<KLocalPet>();
            petBase.SetPetData(petData);
        }
        else
        {
            //추가...
            KPlayerCharacter owner = KSingleton<KPlayerManager>.ins.GetCharacter(petData.CharUID);
            // Remote pets choose their component by owner: a bot owner gives KBotPet and turns on
            // the global bot mode flag; a non-bot or unknown owner gives KRemotePet.
            if (owner != null)
            {
                if (owner.DisplayInfo.IsBot)
                {
                    petBase = instance.AddComponent<KBotPet>();
                    KGlobalData.Ins.IsBotMode = true;
                }
                else
                {
                    petBase = instance.AddComponent<KRemotePet>();
                }
            }
            else
            {
                petBase = instance.AddComponent<KRemotePet>();
            }

            petBase.SetPetData(petData);
        }

        // Skill events, material collection with the "Pet_" prefix and the layer are set after the
        // pet data is assigned.
        petBase.SkillEventAdd();

        //머터리얼 수집.
        petBase.CollectMaterial("Pet_");
        petBase.layer = "Pet";

        return petBase;
    }

    /// <summary>
    /// 펫 제작... 동적 생성..
    /// </summary>
    public KPetBase CreateBotPet(Shared.DbPetData petData)
    {
        KPetBase petBase;

        //테이블에서 데이터 가져오기...
        RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);

        //경로...
        stringBuilder.Remove(0, stringBuilder.Length);
        stringBuilder.AppendFormat("{0}{1}/{2}", KGlobalData.PREFAB_PETPATH, petTable.PrefabFolder, petTable.PetPrefab);

        //펫 모델 로드...
        GameObject prefab = (GameObject)ABI.AssetBundleMgr.LoadBundle(stringBuilder.ToString());
        GameObject instance = (GameObject)GameObject.Instantiate(prefab);

        //펫 데이터 설정..
        petBase = instance.gameObject.AddComponent<KBotPet>();
        petBase.SetPetData(petData);

        return petBase;
    }

    public KPetBase CreatePet(int petTID, Shared.DbPetData petData, Vector3 pos, Quaternion quat, bool local)
    {
        KPetBase petBase;

        //테이블에서 데이터 가져오기...
        RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTID);

        //경로...
        stringBuilder.Remove(0, stringBuilder.Length);
        stringBuilder.AppendFormat("{0}{1}/{2}", KGlobalData.PREFAB_PETPATH, petTable.PrefabFolder, petTable.PetPrefab);

        //펫 모델 로드...
        GameObject prefab = (GameObject)ABI.AssetBundleMgr.LoadBundle(stringBuilder.ToString());
        GameObject instance = (GameObject)GameObject.Instantiate(prefab, pos, quat);

        //copy..
        Shared.DbPetData newPetData = petData.CopyData();
        // The new TID is written to the object returned by CopyData, not to petData itself.
        newPetData.PetTID = petTID;

        //펫 데이터 설정..
        if (local)
        {
            petBase = instance.AddComponent<KLocalPet>();

            //펫 데이터 설정..
            petBase.SetPetData(newPetData);
        }
        else
        {
            petBase = instance.AddComponent<KRemotePet>();

            //펫 데이터 설정..
            petBase.SetPetData(newPetData);
        }

        //펫 로컬스킬 관리.
        if (local)
        {
            // This overload attaches a local or remote skill component instead of calling
            // SkillEventAdd, and never registers the pet in the dictionary.
            instance.AddComponent<KSkillPetLocal>();
        }
        else
        {
            instance.AddComponent<KSkillPetRemote>();
        }

        //머터리얼 수집.
        petBase.CollectMaterial("Pet_");
        petBase.layer = "Pet";

        return petBase;
    }

    //-----------------------------------------------------------

    public List<KCharacter> PetList
    {
        get
        {
            // Builds a new list on every read.
            List<KCharacter> list = new List<KCharacter>();
            foreach (KeyValuePair<int, KPetBase> pair in petList)
            {
                list.Add(pair.Value);
            }

            return list;
        }
    }

    public List<KCharacter> GetTeamPetList(TEAMTYPE eTeamID)
    {
        List<KCharacter> list = new List<KCharacter>();
        foreach (KeyValuePair<int, KPetBase> pair in petList)
        {
            if (eTeamID == pair.Value.teamID)
            {
                list.Add(pair.Value);
            }
        }
        return list;
    }

    public void CallEmoticon(int petUID, bool isActive)
    {
        KCharacter currentCharacter = GetPetData(petUID);
        if (currentCharacter != null)
        {
            // The emoticon HUD is created only when first activated and then reused; later calls
            // just toggle visibility, and it floats 3 units above the effect slot.
            if (currentCharacter.EmoticonHUD == null && isActive == true)
            {
                currentCharacter.EmoticonHUD = KCharacterHUDManager.ins.CreateHUD<KCharacterHUDEmoticon>("UI/KInGame/EmoticonHUD", (currentCharacter.trEffect_Slot));
                currentCharacter.EmoticonHUD.SetData("Img_Screamer");
                currentCharacter.EmoticonHUD.offset = new Vector3(0.0f, 3.0f, 0.0f);
            }
            if (currentCharacter.EmoticonHUD)
            {
                currentCharacter.EmoticonHUD.isVisibled = isActive;
            }
        }
    }

    public void AllStop()
    {
        foreach (var pair in petList)
        {
            // Only living pets are stopped.
            if (pair.Value.isAlive == true)
            {
                pair.Value.StopState();
            }
        }
    }
}
