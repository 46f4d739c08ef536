namespace Shared
{
    // db에 저장되어 있는 숫자들과 serialize 되는 번호들은 1번부터 시작해야 합니다.
    #region Account

    // 로그인 방식
    public enum E_LOGIN_TYPE
    {
        /// <summary>
        /// None holds 0 because stored and serialized values must start from 1, so Guest is 1.
        /// </summary>
        None,

        Guest,
        Facebook,
        Twitter,
        Google,
        GameCenter,

        /// <summary>
        /// MaxCount is one past the last login type, so it can size arrays indexed by the type.
        /// </summary>
        MaxCount,
    };

    #endregion

    #region UserData

    // 캐릭터 생성시 선택 가능한 직업 
    public enum eAimSubClass
    {
        /// <summary>
        /// None takes 0, so the selectable classes run from 1 to 4.
        /// </summary>
        None,
        CreateWarrior,
        CreateMagician,
        CreateArcher,
        CreateAssassin,
        MaxCount,
    };
    #endregion

    #region Quest

    // 미션, 퀘스트 관련
    public enum eMissionAimCategory
    {
        None,

        Monster,
        Pet,

        MaxCount,
    };

    /// <summary>
    /// New categories must go before MaxCount so existing stored numbers keep their meaning.
    /// </summary>
    public enum eQuestAimCategory
    {
        None,

        StoryBook,
        Monster,
        Pet,
        PVP,
        Tower,
        Item,
        Class,

        MaxCount,
    };

    // 퀘스트 그룹 조건 조합 방식
    public enum eQuestGroupLogic
    {
        /// <summary>
        /// None is 0, and And, OR and MultiAnd take 1, 2 and 3.
        /// </summary>
        None,

        And,
        OR,
        MultiAnd,

        MaxCount,
    };

    #endregion

    // 이전게임들에서 사용하던 StatusValue 관련 enum
    #region StatusValue
    // itemOption의 옵션타입과 보상의 옵션타입은 같이 써도 된다는 로직을 기반으로 한 시스템.
    public enum eItemOption
    {
        /// <summary>
        /// Item options and reward options share these numbers, so a change here changes both.
        /// </summary>
        None,

        // 체력
        IncHP,

        // 마나
        IncMP,

        //공격력
        IncAP,

        //주문력
        IncSP,

        // 방어력
        IncDP,

        // 마법 저항
        IncMR,

        // 치명타 확률
        IncCRRate,

        // 치명타 데미지
        IncCRDemage,

        //경험치 증가
        IncGainExp,

        //금화 증가
        IncGainGold,

        // 쿨타임 감소
        IncCoolTimeDown,

        // 스킬 데미지 증가
        IncSkillDemage,

        // 초당 회복
        IncPerSec,

        // 스킬 포션 회복
        OptionSkill,

        /// <summary>
        /// MaxCount is 15, one past OptionSkill at 14.
        /// </summary>
        MaxCount,
    };

    // 증감의 종류
    public enum eKindValue
    {
        /// <summary>
        /// Absolute is 1 and Relative is 2, with 0 left for an unset kind.
        /// </summary>
        None,

        Absolute,
        Relative,

        MaxCount,
    };
    #endregion

    #region Item

    //유저가 보유중인 아이템의 종류
    public enum eItemType
    {
        /// <summary>
        /// Values are stored and serialized, so members must only be added just before MaxCount.
        /// </summary>
        None,

        Parts,
        Costume,
        Item,
        Collection,
        Gold,
        Ruby,
        Key,
        Activity,

        JemStone,
        Friendship,
        PvPMedal,
        PetUpgradeStone,

        Pet,
        Stone,
        Gem,

        MaxCount,
    };

    // 장비하는 아이템의 장비 종류 
    public enum eEquipType
    {
        None,

        Weapon,
        Armor,
        Hat,
        Ring,
        Necklace,
        Wing,
        Potion_Health,
        Potion_Mana,

        ET_WEAPON_SHOP_BANG,
        ET_WEAPON_PSYCHIC,

        MaxCount,
    };

    // 아이템의 사용가능 캐릭터
    public enum eItemUseClass
    {
        /// <summary>
        /// Classes take 1 to 4 and Everything is set to 9 on purpose, so values 5 to 8 are unused.
        /// </summary>
        None,

        Warrior,
        Wizard,
        Archer,
        Assassin,

        Everything = 9,

        /// <summary>
        /// MaxCount follows Everything and so is 10, not 5.
        /// </summary>
        MaxCount,
    };

    // 아이템의 성급력
    public enum eItemRare
    {
        None,

        Normal,
        HighClass,
        Magic,
        Rare,
        Legend,

        MaxCount,
    };

    // 보석 아이템의 종류
    public enum eGemItemType
    {
        None = 0,

        Red,
        Green,
        Blue,
        purple,

        MaxCount
    };

    // 유저 아이템 작업 종류
    public enum eItemWorkingType
    {
        /// <summary>
        /// Create starts at 0, unlike most enums in this file, so a zero value here means Create
        /// and not an unset value.
        /// </summary>
        Create = 0,
        Delete,
        Update,
        ExtractSocket,

        MaxCount
    };

    #endregion

    #region Pet

    // 펫의 종류
    public enum ePetType
    {
        None,

        Attack,
        Defence,
        Hitter,

        MaxCount,
    };

    // 펫 가챠 실패 사유
    public enum ePetGachaFailType
    {
        /// <summary>
        /// This enum has no MaxCount, so there is no count member to size arrays by.
        /// </summary>
        None,

        FullInventory,
        InvalidTableID,
        InvalidConfig,
    };

    // 펫 PvP 결과
    public enum ePetPVP_WIN
    {
        None,

        Draw,
        MyWin,
        EnemyWin,

        MaxCount,
    };

    #endregion

    #region Gamble

    // 가챠박스 아이템 특수 타입
    public enum eGambleTypeItem
    {
        None = 0,

        Item,
        Pet,
        SetItem,
        PetUpgradeStone,

        MaxCount,
    };

    // 가챠박스 타입
    public enum eGambleTypeBox
    {
        None = 0,

        SingleBox,
        MultiBox,
        ClassSingleBox,
        ClassMultiBox,

        MaxCount,
    };

    #endregion

    #region Mailing

    // 실제 우편함의 항목 타입 
    public enum eMailItemType
    {
        None,

        Item,
        GambleBox,
        Pet,

        MaxCount,
    };

    // 우편함의 종류
    public enum eMailType
    {
        None,

        ToFrom,
        Item,
        Present,
        Friendship,
        Quest,
        Mission,
        Tutorial,
        System,
        Event,
        Shop,
        DayOfWeekDungeon,
        ToolSystemMail,
        Coupon,

        MaxCount,
    };

    #endregion

    // 현재는 사용하지 않는게 있지만 일단 지우지 말고 냅둬요.
    #region DailyMission

    // 일일 우편함 타입
    public enum eRewardType
    {
        /// <summary>
        /// Values are written in hex, but None, Item and GambleBox are just 0, 1 and 2.
        /// </summary>
        None = 0x00,

        Item = 0x01,
        GambleBox = 0x02,

        MaxCount,
    };

    // 일일 미션 타입 DailyMission
    public enum eAimSubMonster
    {
        None = 0,

        kill,

        MaxCount,
    };

    // 일일 미션 타입 DailyMission
    public enum eAimSubItem
    {
        None = 0,

        Equip,
        BuildUp,

        MaxCount,
    };

    public enum eAimSubTower
    {
        None = 0,

        Cleared,

        MaxCount,
    };

    public enum eAimSubStoryBook
    {
        None = 0,

        Experience,
        Finish,
        Together,

        MaxCount,
    };

    public enum eAimSubPVP
    {
        None = 0,

        Cleared,

        MaxCount,
    };

    public enum eAimSubPet
    {
        None,

        Equip,
        Collection,
        Upgrade,
        Gem,

        MaxCount,
    };

    #endregion

    #region PVP
    // 데미지 검증 에러 타입
    public enum eMissMatchingDamageError
    {
        /// <summary>
        /// Correct is 0, so any nonzero value means the damage check failed.
        /// </summary>
        Correct = 0,

        OverDamage,
        NotExistStatus,
        NotExistAttackerType,
        NotExistSkillType,
        WrongUniqueID,
        DidntSettingStatus,
        DidntSettingMaxDamage,
        HaveNotSkillTID,
        UserStateIsNotPlay,

        MaxCount,
    };

    // PvP 팀 구분
    public enum ePvPTeam
    {
        None,

        TeamBlue,
        TeamRed,

        MaxCount,
    };

    #endregion

    #region Stage

    // 옵션 정의..
    public enum eStageOption
    {
        /// <summary>
        /// Nomal is 0 and the only other option is 1.
        /// </summary>
        Nomal = 0,
        AbleEnterAllStage = 1,

        MaxCount,
    };

    // 상점 아이템 추가 타입
    public enum eStageShopGoodsType
    {
        None,

        Buff,
        PotionHealth,
        PotionMana,

        MaxCount,
    }

    #endregion

    #region BASICSETTING

    public enum E_BASIC_SETTING_TYPE
    {
        None = 0,

        Item,
        Pet,
        Gold,
        Ruby,
        RewardPoint,
        Friendship,
        Activity,
        PetUpgradStone,

        MaxCount,
    }

    /// <summary>
    /// This enum is internal and its All member is 0, so it is not bound by the rule that stored
    /// numbers begin at 1.
    /// </summary>
    internal enum E_BASIC_SETTING
    {
        All,
        Money,
        Item,
        Pet,
    }

    #endregion

    #region Misc

    //게임의 진행 방식을 결정할 QuickJoin에서 직접 RoomType이 정해지는 것이 아니라
    ///두 값을 조합해서 만든 새로운 EnterRoomType에 의해 결정된다.
    public enum ePvPType
    {
        /// <summary>
        /// Room behaviour comes from a combined enter-room type built from this value and another,
        /// not from this value alone.
        /// </summary>
        None,

        OneAndOne,
        TwoAndTwo,
        ThreeAndThree,

        Invite,

        PetPvP,

        MaxCount,
    }

    public enum ePlayRoomType
    {
        None,

        PvP,
        StoryBook,
        InfinityTower,
        DailyDungeon,
        PetPvP,

        MaxCount,
    }

    // 방의 종류.
    public enum eRoomType
    {
        None,

        Normal,
        Raid,

        MaxCount,
    };

    // PVP의 방 슬롯 타입 입니다. (eRoomType에 따라 적용이 다릅니다.) 
    public enum eRoomSlotState
    {
        /// <summary>
        /// The starting value is 0, so a default slot state is EmptySlot.
        /// </summary>
        EmptySlot,  // 빈 슬롯 : 입장하면 캐릭터가 들어감.
        QuickJoin,  // 빠른 참가 : 유저 초대가 가능. 입장하면 유저 초대.
        Invite,     // 초대 : 유저 초대 불가. 입장하면 로봇 초대.
        Fill,       // 인원 강제 입장 가능, 캐릭터가 들어가 있는 상태,

    }
    //설정에 따라 슈퍼피어 사용여부를 결정할 수 있다.
    public enum eRoomOption
    {
        /// 일반
        Nomal,
        /// 슈퍼피어 사용 안함
        IgnoreSuperPeer,

        MaxCount,
    }

    /// <summary>
    /// Member order is fixed by numbers, so new states go just before MaxCount; PlayDailyDungeon
    /// and PlayPetPvP were placed after Disconnected for that reason.
    /// </summary>
    public enum UserState
    {
        None,           // 접속이 완료됐으나, 캐릭터를 선택하지 않은 상태입니다. 자동 로그인은 여기 머뭅니다.
        SelectChar,     // 캐릭터가 생성되었으며, 로그인 상태 입니다. 로비 화면에 들어가며, 이 사이에 데이터를 읽습니다.
        Lobby,          // 로비
        Ready,          // Pick 상태입니다. 방에서 Invite중이면 여기서 머뭅니다.
        Play,           // 인게임
        PlayInfiniteTower,      // 인피니티 타워
        LoadingStart,           // 인게임 로딩 스타트 ( 탑승 ) 
        LoadingEnd,             // 인게임 로딩 엔드 ( 방에 진입 완료 )
        Invite,                 // 유저에게 인비테이트 보낸상태
        Disconnected,           // 배틀서버와의 접속 끊김 상태 ( 끊어진지 얼마 안됐다 )

        PlayDailyDungeon,

        PlayPetPvP,

        MaxCount,
    }

    // 보상 타입 정의.
    public enum PvPRewardType
    {
        /// <summary>
        /// This enum has no MaxCount member.
        /// </summary>
        None,

        SingleRank,         // 1등 or 10등 상품(?)
        PercentRank,        // 3% 랭크 상품(?)
        ParticipateRank,    // 참가상

    }

    // 서버 런타임에서 체크하는 서버 상태
    public enum eBlockType
    {
        /// <summary>
        /// UserBlock is 1 and UserDataCheck is 2, while ServerInspection is set apart at 1000.
        /// </summary>
        None = 0,

        UserBlock,          // 계정이 제재상태
        UserDataCheck,      // 계정이 저장된 결과로 인한 오류

        ServerInspection = 1000, // 서버 점검
    }

    // 룰렛 결과 보상
    public enum ERewardRouletteSlot
    {
        None,

        Weapon,
        Armor,
        Accessory,
        Jewel,
        Ruby,
        Gold,
        PetItem,
        ActivityPoint,

        MaxCount
    }

    // 요청에 대한 응답
    public enum eAcknowledge
    {
        /// <summary>
        /// RequstAgree is 0, so a default value reads as agreement.
        /// </summary>
        RequstAgree,
        RequstRefuse,

        MaxCount,
    }

    // 서버에 등록하는 서버의 종류
    public enum eRegisterServerType
    {
        None,

        Game,
        Battle,
    }

    // 클라이언트에 내리는 명령
    public enum eClientCommandName
    {
        None,

        CouponWindow_OnOff,
        PushWindow_OnOff,
    }

    // 이벤트 종류
    public enum eEventType
    {
        None,

        Login,
        Attend,

        MAX,
    }

    // 언어
    public enum eLanguage
    {
        /// <summary>
        /// KOREA is 0 and ENGLISH is 1, with no None member.
        /// </summary>
        KOREA,
        ENGLISH,
    }

    // 국가
    public enum eNation
    {
        /// <summary>
        /// ALL is 0 and the countries follow from 1; MAX_NATION is one past the last.
        /// </summary>
        ALL,

        CA,
        SE,
        EG,
        NZ,
        US,
        GB,
        AU,
        IE,
        FI,
        NO,
        DK,
        ZA,
        KR,

        MAX_NATION,
    }

    // 시스템 메시지 종류
    public enum eSystemMessage
    {
        None,

        ServerInspection,
        EventReward,
        FriendPresent,
        AttendanceReward,
        MissionReward,
        MissionRewardAllClear,
        QuestReward,
        SystemMailSender,
        TutorialReward,
        FriendShipMessage,
        PvPRankingReward,
        GachaFullInventory,
        GachaSystemError,
        Coupon,
        DailyDungeonReward,

        MaxCount,
    }

    #endregion

    #region GachaTable

    public enum eGachaType
    {
        /// <summary>
        /// Advanced kinds take 11 to 13 and normal kinds 21 to 23, with the tens digit marking the
        /// grade.
        /// </summary>
        AdvancedWeapon = 11,
        AdvancedDefence,
        AdvancedAccessory,
        NormalWeapon = 21,
        NormalDefence,
        NormalAccessory,
    }

    public enum eGachaItemType
    {
        None = 0,

        Weapon,
        Defence,
        Accessory,
        Gem,
        Ruby,
        Gold,
        PetItem,
        Activity,

        /// <summary>
        /// RefItemTableType is 9, one past Activity, and there is no MaxCount.
        /// </summary>
        RefItemTableType,
    }

    #endregion

    #region ShopTable

    // 상점 목록 분류
    public enum eShopItemType
    {
        None = 0,

        GambleItem,
        SetCostume,
        ActivityAndPotion,
        GoldAndRuby,
        Present,
        GamblePet,
        GachaTen,

        MaxCount
    };

    // 결제는 실제 화폐 결제가 있지만 얘는 인앱 구매..!
    public enum eShopBuyType
    {
	    /// <summary>
	    /// SHOP_BUYTYPE takes its values from this enum, so renumbering here changes both.
	    /// </summary>
	    None =0,

	    Gold,
	    Ruby,
	    Friendship,
	    Cash,

	    MaxCount
    };

    // 펫 상점 분류
    public enum eShopPetCategory
    {
        None = 0,

        MultiGacha,
        SingleGacha,

        MaxCount
    };

    #endregion

    public enum eSkillType
    {
        None,

        Active,
        Passive,
        MaxCount,
    };

    public enum eTowerType
    {
        None,

        Normal_Tower,
        Difficult_Tower,
        Legendary_Tower,

        MaxCount,
    };

    // 공통
    public enum eOSType
    {
        /// <summary>
        /// Android and IOS are set to 1 and 2 by hand, so 0 means no OS given.
        /// </summary>
        None = 0,

        Android = 1,
        IOS = 2,
    }

    #region Error

    // 서버 에러정리.
    public enum ErrorCode
    {
        // 공통 (모든 서버 같음)
        Success = 0,                                            // 성공
        DBFailed,                                               // DB작업 실패
        SystemFailed,                                           // 시스템 문제로 실패
        InvalidAccountUID,                                      // 잘못된 계정 UID
        ExistsAccountUID,                                       // 이미 계정이 있음
        InvalidTableID,                                         // 잘못된 테이블 ID
        InvalidTableConfig,                                     // 잘못된 테이블 설정값
        NotExistsCharInDB,                                      // DB에 캐릭이 존재하지 않음

        // 계정서버
        ExistEmail,                                             // 이미 존재하는 email
        ExistNickname,                                          // 이미 존재하는 닉네임
        NullStringEmail,                                        // 이메일 공백
        NullStringId,                                           // 아이디 공백
        NullStringNickname,                                     // 닉네임 공백

        AlreadyExistsJobClass,                                  // 누적 생성 캐릭터의 직업 중복
        NoMoreCreateChar,                                       // 더이상 캐릭터 생성 불가

        InvalidAccessToken,                                     // 계정인식에 실패했습니다. ( 페이스북, 트위터, 구글 등 접속 토큰 오류 )
        InvalidSnsId,                                           // 계정인식에 실패했습니다. ( 소셜 아이디 오류 )
        CannotChangeChannel,                                    // PC - Mobile 이슈등 - 채널간 체인지를 지원하지 않으면 리턴
        DoubleLogin,                                            // 이미 로그인 중

        // 게임서버
        InvalidTarget,                                          // 유효하지 않은 타겟 ( 인벤 부족등 )
        InvalidStack,                                           // 유효하지 않은 스택 개수
        NotEnoughGold,                                          // 금이 부족함
        InvalidEmailOrNickName,                                 // 잘못된 이메일 또는 닉네임
        DBFailedButUnringItem,                                  // 아이템 가챠 결과 에러가 나서 아이템 반지 못함
        NotEnoughAP,                                            // 활동력 없음
        AlreadyExistsParty,                                     // 파티 이미 생성된 상태
        NotExistsParty,                                         // 파티 가입조차 안되었음
        NotExistsUser,                                          // 유저 찾을 수 없음
        UserStateNotLobby,                                      // 유저 상태가 로비가 아님
        HaveNotRoom,                                            // 방에 들어가 있지 않음
        RoomIsNotReady,                                         // 방이 레디 상태 아님
        RoomIsAlreadyFull,                                      // 방이 풀됐음
        NotEquipPet,                                            // 펫을 장착하지 않음
        EquipPet,                                               // 펫을 장착중
        NotExistsTargetMonster,                                 // 목표한 몬스터가 존재하지 않음
        OverCountKill,                                          // 목표한 몬스터를 너무 많이 죽임
        RoomStateIsNotPlay,                                     // 방 상태가 플레이중이 아님
        NotEnoughLevel,                                         // 레벨이 낮아서 장착하지 못함
        NotExistsPet,                                           // 해당 펫을 보유하지 않았음
        NotEnoughRewardPoint,                                   // 업적포인트 부족
        NotEnoughRuby,                                          // 루비 부족
        NotEnoughFriendshipPoint,                               // 우정포인트 부족
        DontBuyShopItemItsPresent,                              // 선물은 구입이 불가능
        ItsNotPresentItem,                                      // 선물이 아님
        DontSendFriendshipPointYet,                             // 우정포인트는 선물이 아직 불가능
        NotExistsClearBoxNumber,                                // 스토리북의 박스 넘버가 조작된 값임
        AleadyOpenBox,                                          // 이미 스토리북 보상을 받음
        SystemMagicbook,                                        // 매직북 관련 알수없는 에러(예: 난이도가 2 초과)
        OnlySingleGame,                                         // 멀티플레이 불가
        NotRoomCaptain,                                         // 방의 캡틴이 아님
        FieldBlank,                                             // 공백 설정값 있음
        NotExistsItem,                                          // 유저가 가지지 않은 아이템의 참조
        FailedCheat,                                            // 치트로 판단되 실패
        AlreadyExists,                                          // 이미 가지고 있음
        MaxLevel,                                               // 최대 레벨
        NotEquipItem,                                           // 아이템을 장장착하지 않음
        EquipItem,                                              // 장비중인 아이템
        EmptyMaterialItem,                                      // 강화의 재료가없음
        CanNotBuildUpItem,                                      // 해당 아이템은 강화 불가능
        NotInsertSocketItem,                                    // 장비 소켓이 없거나 재료가없음
        NoJemItem,                                              // 보석이 박힌 소켓아이템이 없음
        MaxStack,                                               // 스택킹 가능개수를 초과함
        NotEnoughCount,                                         // 개수가 부족함
        NotEnoughPoint,                                         // 포인트가 부족함
        NotSameClass,                                           // 같은 계급이 아님
        UnsatisfactoryLevel,                                    // 지정한 레벨 아님
        BeforeSlotNotOpened,                                    // 이전에 열어야할 슬롯이 열리지 않음
        NotLearnedSkill,                                        // 배우지 않은 스킬
        PvPRedisPub,                                            // PvP Redis레디스 에러
        UpdateRanking,                                          // PvP Redis Ranking 갱신 실패

        RedisRemoveMsgFailed,                                   // Redis에서 errno: 21 res: -1나타나며 자료 처리 실패했을 때 예외처리
        MongoDBSaveFailed,                                      // mongoDB 저장실패
        MongoDBSystemFailed,                                    // mognoDB에서 시스템 문제
        MongoDBNotFindUser,                                     // 친구요청 할시 mognoDB에 해당 아이디가 없을 경우
        MongoDBNotFindChar,                                     // mongodb에서 캐릭터를 찾지 못함
        MongoDBNotFriend,                                       // 친구요청 할시 mognoDB에 해당 아이디로 친구가 아닐 경우
        MongoDBNotFindMyData,                                   // mognoDB에서 내 데이터가 없을 경우
        MongoDBUpdateFailed,                                    // MongoDB 업데이트 실패
        MongoDBFailedAcceptFriend,                              // MongoDB 친구 수락하기 실패
        MongoDBFailedDelFriend,                                 // MongoDB 친구 요청 수락 실패
        MongoDBNotFindFriendData,                               // MongoDB 친구 데이터를 찾을 수 없음
        MongoDBAlreadyRequest,                                  // 이미 보낸 요청.
        MongoDBRequestLimit,                                    // 최대 요청 수 초과.
        MongoDBMyTodayAccecptLimit,                             // 오늘 수락해서 더이상 수락 할 수 없는 상태.
        MongoDBNotExistData,                                    // 존재하지 않는 데이터를 수정하려고 했을때.
        RemainUpdateFriendTime,                                 // 아직 갱신 시간 안됌.
        MyFriendsLimit,                                         // 자신 친구목록이 꽉참.
        TargetFriendsLimit,                                     // 타켓 친구목록이 꽉참.

        TryReconnectFailed,                                     // 재접속 실패
        AlreadyReserveSlot,                                     // pvp 룸 인원이 꽉참
        NotExistsRoom,                                          // pvp 존재하지 않는 방
        NotStateLobby,                                          // 로비 상태가 아님
        AlreadyRequest,                                         // 이미 요청중임
        NotLowLevel,                                            // 레벨이 낮아서 입장 불가능
        OverCount,                                              // 정원을 초과했음

        // 특별한 업무를 위한 에러.
        LackNecessaryCondition,

        NotEnoughItem,                                          // 상품구입시 재료아이템이 부족함
        AlreadyFinish,                                          // 이미 완료한 미션
        NotFinished,                                            // 완료하지 않은 미션
        NotExistMission,                                        // 데이터를 찾지 못함

        NotExistQuest,                                          // 데이터를 찾지 못함 퀘스트
        NotComplete,                                            // 완료 하지 않은 퀘스트 이니까 지우면안대

        // 길드
        NotExistsGuild,                                         // 길드가 없음
        NotExistsWaitGuildMember,                               // 길드 대기 멤버가 없음
        NotExistsGuildMember,                                   // 길드 멤버가 없음
        ExistsGuild,                                            // 이미 길드가 있음
        FullGuildMember,                                        // 이미 멤버가 다 참
        NotWaitGuildMember,                                     // 길드 멤버 대기중이 아님
        NotGuildLeader,                                         // 길드 리더가 아님
        NotRefreshTime,                                         // 아직 갱신할 시간이 안됨.
        GuildShopRefreshTimeOver,                               // 길드상점 갱신기한 오월됨
        InvalidBuyType,                                         // 알수 없는 구매 타입
        NotEnoughPrivateGP,                                     // 개인 길드 포인트 부족
        EmptyGuildName,                                         // 길드 이름이 비어있음
        CompletedTutorial,                                      // 튜토리얼 수행
        StageUnlockError,                                       // 스테이지 언락불가 상태
        IsWrongRequest,                                         // 뭔가 잘못됨
        OneMoreGuildMember,                                     // 길드 멤머가 한명 더있어야함
        OneMoreWaitMember,                                      // 대기 멤버가 1명 이상이어야 함.
        SameLeaderUID,                                          // 길드장 UID가 동일함

        // 캐쉬샵
        GuildLeaderNotDropOut,                                  // 길드장은 탈퇴불가
        OffLineUser,                                            // 캐쉬샾 구매 불가/오프라인

        // 프로토콜 데이터 에러 (치트)
        IncorrectActivePoint,                                       // 초대받은 사람이나 초대한 사람의 AP가 2이상이면
        IncorrectPvPType,                                       // 1:1이나 2:2가 아니면
        IncorrectStage,                                         // 정확한 스테이지가 아니면
        FriendNotEnoughAP,                                      // 초대받은 사람의 AP가 2이하이면

        InventoryFull,                                          // 인벤이 풀임
        NotEnoughGuildName,                                     // 길드 이름이 없음
        PvPCalRanking,                                          // PvP 랭킹 계산중에러
        BattleFail,                                             // 전투 결과 패배
        IsNotParty,                                             // 파티 맺어진 상태가 아님
        NameLengthOver,                                         // 닉네임 길이가 너무 김
        NullStringGuildName,                                    // 길드 이름이 공백임.
        NullString,                                             // 길드 이름이 공백임.

        // 인앱
        InvalidReceipt,                                         // 잘못된 Receipt값.
        InvalidPurchased,                                       // 구입한 상품 내용이 잘못됨.
        InvalidSignature,                                       // signature값이 잘못됨.
        InvalidDevPayload,                                      // IAB - DevPayload값이 잘못됨.
        GuestNotBuyItem,                                        // 비회원은 인앱 구입 불가.
        InvalidLoginType,                                       // 로그인 타입이 잘못됐을때.

        NotEnoughMedal,                                         // 메달 개수 부족
        FriendNotEnoughMedal,                                   // 친구가 메달 갯수가 부족함
        EmptyPvPReward,                                         // PvP 보상 내역이 없음
        NotExistSlot,                                           // 존재하지 않는 슬롯

        BlockedUser,                                            // 접근이 차단된 계정. 계정BAN

        HttpResponseFailed,                                     // HTTP 응답 실패

        // OGP 인증
        InvalidOGPRewardKey,                                    // OGP RewardKey 오류.
        DuplicateOGPTransaction,                                // OPG TransactionID 중복.
        InvalidOGPHashKey,                                      // OPG 해쉬값 계산 오류.
        UnknownOGPError,                                        // OPG 알 수 없는 오류.

        WaitGuildMember,                                        // 대기 길드원 이라 에러
        NotSameGrade,                                           // 등급이 서로 다름
        NotSameLevel,                                           // 레벨이 서로 다름
        InvalidGrade,                                           // 유효하지 않은 등급

        // 6.3 업데이트 [쿠폰 오류]
        InvalidCoupon,                                          // 유효하지 않은 쿠폰
        ExpireCoupon,                                           // 만료된 쿠폰
        NotYetStartCoupon,                                      // 아직 시작되지 않은 쿠폰
        UsedCoupon,                                             // 이미 사용한 쿠폰

        NotSameParts,
        CanNotComposeParts,

        FullChannelMembers,                                     // 채널 유저가 FULL로 채워져있음.

        WrongPetPvPDeckCnt,
        NotFindPetPvPMatching,
        NotConfigureDeck,

        /// <summary>
        /// MaxCount is one past the last error code.
        /// </summary>
        MaxCount
    };

    #endregion
}
