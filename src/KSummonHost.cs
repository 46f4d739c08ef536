/*
 * Singleton that creates, tracks and expires summons for all players. A summon UID is a per-player
 * base (a multiple of 100000, chosen by GetMyPcID to avoid bases recorded through AddOtherPcID)
 * plus a running sequence, so the owner can be recovered from any UID. Process computes spawn
 * points and deletes this player's previous summons locally and over P2P. It then creates each new
 * summon locally and sends it on. Create instantiates the prefab, attaches a local or remote
 * component and registers the result in the SmContainer table by actionInstanceID. OnUpdate counts
 * down each entry's duration and removes entries that have expired or are flagged.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class KSummonHost : KSingleton<KSummonHost> {
	/// <summary>
	/// Last sequence number handed out by RequestUID; it runs from 1 to pcID_Interval - 1 and then
	/// wraps back to 1.
	/// </summary>
	protected int iLastGenSeqNo;
	private GameObject summonRootObj;
	private int sirialNumber;
	
	/// <summary>
	/// This client's UID base; it stays -1 until GetMyPcID picks a base, and after that the value
	/// is cached.
	/// </summary>
	protected int pcID_My = -1;
	protected int pcID_Interval = 100000;
	/// <summary>
	/// Bases already used by other players, each stored once.
	/// </summary>
	protected List<int> pcID_Other = new List<int>();
	/// <summary>
	/// GetMyPcID tries multipliers 1 to maxPlayer - 1, which gives bases 100000 through 4900000.
	/// </summary>
	protected int maxPlayer = 50;
	
	/// <summary>
	/// Directions tried by GetSpawnPosList_Basic, in degrees from the attacker's forward,
	/// alternating sides outward so the earliest points are the most frontal.
	/// </summary>
	private float[] angleOrder = new float[] {0, -45, 45, -90, 90, -135, 135, 180};
	/// <summary>
	/// Lifts spawned summons slightly above the ground hit point.
	/// </summary>
	private Vector3 groundOffset = new Vector3(0, 0.010f, 0);

	/// <summary>
	/// Folder prefix that Spawn joins with the record's Prefab name.
	/// </summary>
	public string PREFAB_PATH = "Prefab/Summon";

	protected override void OnCreate() {

	}

	protected override void OnInitialize() {

	}

	protected override void OnFinalize() {
		SingletonSD<SmContainer, string, KSummon>.Ins.Clear();
	}

	public bool IsOtherPcID(int comID)
	{
		bool isChecked = false;
		for(int i=0; i<pcID_Other.Count; i++){
			if(comID == pcID_Other[i]){
				isChecked = true;
			}
		}
		return isChecked;
	}
	
	/// <summary>
	/// Records the base of a peer's summon UID unless it is already present; for example, 734005
	/// adds 700000.
	/// </summary>
	public void AddOtherPcID(int summonUID)
	{
		int comID = GetPcID_FromUID(summonUID);
		bool isChecked = IsOtherPcID(comID);
		if( isChecked == true){
			return;
		}

		pcID_Other.Add(comID);
	}
	
	/// <summary>
	/// Picks the lowest base i × 100000 not taken by another player and caches it; if all 49 bases
	/// are taken, pcID_My stays -1 and that value is returned.
	/// </summary>
	public int GetMyPcID()
	{
		if( pcID_My > 0){
			return pcID_My;
		}
	
		int seqTemp = 0;
		for(int i=1; i<maxPlayer; i++)
		{
			seqTemp = i * pcID_Interval;
			if(false == IsOtherPcID(seqTemp)){
				pcID_My = seqTemp;
				break;
			}
		}

		return pcID_My;
	}
	
	//요청 UID생성
	public int RequestUID()
	{
		// UID = base + sequence. The sequence never reaches 100000, so a UID never spills into the
		// next player's range: with base 200000 the calls return 200001, 200002 and so on, and
		// after 299999 they return to 200001.
		int iUID = GetMyPcID();
		iLastGenSeqNo++;
		if(iLastGenSeqNo >= pcID_Interval){
			iLastGenSeqNo = 1;
		}
		iUID += iLastGenSeqNo;
		return iUID;
	}
	
	/// <summary>
	/// Integer division drops the sequence part: 234567 / 100000 = 2, and 2 × 100000 gives 200000.
	/// </summary>
	public int GetPcID_FromUID(int summonUID)
	{
		int pcID = 0;
		pcID = summonUID / pcID_Interval;
		pcID *= pcID_Interval;
		return pcID;
	}
	
	public bool IsPcSummon(int iPcID, int summonUID)
	{
		int temp = GetPcID_FromUID(summonUID);
		if(temp == iPcID){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Compares with pcID_My as stored instead of calling GetMyPcID, so while it is still -1 no
	/// derived base (always a multiple of 100000) can match.
	/// </summary>
	public bool IsMySummon(int summonUID)
	{
		return IsPcSummon(pcID_My, summonUID);
	}
	
	//Summon한개 삭제
	public void Remove(string InstanceID)
	{
		// Destroys the scene object if one is attached, then removes the table entry whether or
		// not a record was found.
		KSummon obj = SingletonSD<SmContainer, string, KSummon>.Ins.GetRecord(InstanceID);
		if (obj != null && obj.smBase != null)
		{
			MonoBehaviour.Destroy(obj.smBase.gameObject);
			obj.smBase = null;
		}

		obj = null;

		SingletonSD<SmContainer, string, KSummon>.Ins.Remove(InstanceID);
	}
	
	//전체 서먼 삭제
	public void RemoveAll()
	{
		// Iterates a key list obtained before any removal instead of the table itself.
		List<string> keys = SingletonSD<SmContainer, string, KSummon>.Ins.GetKeyList();
		for(int i=0; i<keys.Count; i++)
		{
			Remove(keys[i]);
		}
	}
	
	//자신의 서먼 삭제
	public void RemoveAll_Mine()
	{
		RemoveAll_ByPcID(pcID_My);
	}
	
	// 전체 서먼제거 --> pcID로 제거
	public void RemoveAll_ByPcID(int iPcID)
	{
		List<string> targetList = GetSummonListByPcID(iPcID);
		for(int i=0; i<targetList.Count; i++)
		{
			Remove(targetList[i]);
		}
	}
	
	public void RemoveAll_ByUID(int summonUID)
	{
		int iPcID = GetPcID_FromUID(summonUID);
		RemoveAll_ByPcID(iPcID);
	}
	
	/// <summary>
	/// Returns the actionInstanceIDs (the table keys Remove expects) of every summon whose UID
	/// falls in computerID's range.
	/// </summary>
	public List<string> GetSummonListByPcID(int computerID)
	{
		List<string> returnList = new List<string>();
		SortedDictionary<string, KSummon> ht = SingletonSD<SmContainer, string, KSummon>.Ins.GetTable();
		foreach (KeyValuePair<string, KSummon> e in ht)
		{
			if( IsPcSummon(computerID, e.Value.smParam.summonUID) == true)
			{
				returnList.Add(e.Value.smParam.actionInstanceID);
			}
		}
		
		return returnList;
	}
	
	/// <summary>
	/// Nothing spawns when the record asks for zero summons. The number created is the smaller of
	/// the record's Count and the number of spawn points found; for example, Count 5 with 3
	/// grounded points creates 3.
	/// </summary>
	public void Process(KAParamSummon cParam)
	{
		if(cParam.recSM.Count <= 0){
			return;
		}
		
		List<Vector3> spawnPos = GetSpawnPosList(cParam);
		
		int spawnCount = 0;
		if(spawnPos.Count > cParam.recSM.Count){
			spawnCount = cParam.recSM.Count;
		}
		else{
			spawnCount = spawnPos.Count;
		}
		
		// 이전 나의 서먼 모두 삭제
		RemoveAll_Mine();
		// Peers are told to drop this player's summons before the new ones are announced below.
		KSingleton<KClientNetwork>.ins.P2P_SendDeleteSummon(GetMyPcID());


		for(int i=0; i<spawnCount; i++){
			// Each summon gets its own clone so that its UID and position differ from the others.
			KAParamSummon postCParam = cParam.Clone();
			postCParam.summonUID = RequestUID();
			postCParam.spawnPosition = spawnPos[i];

			// Peers are told only about summons that were created successfully here.
			if( Create(postCParam, true) == true){//Local Create
				KSingleton<KClientNetwork>.ins.P2P_SendCreateSummon(postCParam);//Remote Create
			}
		}
	}
	
	// Create since Action Event
	public bool Create(KAParamSummon cParam, bool bIsLocalComponent)
	{                              
		// Returns false without registering anything if the param is null, the attacker check
		// fails or the prefab cannot be spawned.
		if (cParam == null)
		{
			return false;
		}

		if (cParam.Validate_Attacker() == false)
		{
			return false;
		}

		if (cParam.recSM != null)
		{
			cParam.smrecSkill = SingletonSD<SkillTable, int, RecSkillTable>.Ins.GetRecord(cParam.recSM.SkillTID);
		}
		
		cParam.teamID = cParam.attacker.teamID;
		
		// The key joins the attacker's action instance ID with the summon UID, so several summons
		// from one action get distinct keys.
		cParam.actionInstanceID =	string.Format("{0}_{1}", KUtil.MakeInstanceID(cParam.attackerType, cParam.attackerUID, cParam.actionSeqNo), cParam.summonUID);

		// OnUpdate counts this down and removes the summon once it reaches zero.
		cParam.durationTimeRemain = cParam.recSM.duration;

		KSummonBase cSummonBase = null;
		KSummon 	cSummon = null;
		GameObject 	summonObj = Spawn(ref cParam);
		if (summonObj == null)
		{
			return false;
		}
		
		KFSM kFSM =	null; 
		KSkill skill = null;
		// The local side also gets a KFSM. For EffectArea summons, a skill component of the
		// matching local or remote kind is added to the first child that carries an Animation.
		if (bIsLocalComponent == true){
			kFSM =			summonObj.gameObject.AddComponent<KFSM>();
			cSummonBase =	summonObj.gameObject.AddComponent<KSummonLocal>() as KSummonBase;
			
			if(cParam.recSM.Type == (int)ESmType.EffectArea){
				// 마법진의 경우 임시로 스킬 애니를 활용처리
				skill = summonObj.GetComponentInChildren<Animation>().gameObject.AddComponent<KSkillSmLocal>() as KSkill;
			}
		}
		else{
			cSummonBase = summonObj.gameObject.AddComponent<KSummonRemote>() as KSummonBase;
			
			if(cParam.recSM.Type == (int)ESmType.EffectArea){
				// 마법진의 경우 임시로 스킬 애니를 활용처리
				skill = summonObj.GetComponentInChildren<Animation>().gameObject.AddComponent<KSkillSmRemote>() as KSkill;
			}			
		}
		
		if (cSummonBase == null)
		{
			return false;
		}
		
		
		cSummonBase.parentType =	cParam.attackerType;
		cSummonBase.parent =		cParam.attacker;
		
		cSummonBase.InitializeInfo(cParam);
		
		cSummon				= new KSummon();
		cSummon.smParam		= cParam;
		cSummon.smBase  	= cSummonBase;

		if (cSummon == null)
		{
			return false;
		}

		// Registered under actionInstanceID, the key that OnUpdate, Remove and GetSummonListByPcID
		// all use.
		SingletonSD<SmContainer, string, KSummon>.Ins.AddRecord(cParam.actionInstanceID, cSummon);
		
			Debug.Log("!!! Summon AddRecord : actionInstanceID:" + cParam.actionInstanceID);

		if (cParam.recSM.SpawnFX != string.Empty)
		{
				
			// Zeroes x and z so the spawn effect keeps only the summon's turn about the vertical
			// axis.
			Quaternion q = summonObj.transform.rotation;
			q.x = 0; q.z = 0;
			KFXResourceLoader.CreateFX(cParam.recSM.SpawnFX, summonObj.transform.position, q);
		}
		

		// Only MachineGun summons get a foot board marker.
		switch ((ESmType)cParam.recSM.Type)
		{
			case ESmType.MachineGun:
				CreateFootBoard(cSummonBase);
				break;
			
		}
		
		return true;
	}
	
	/// <summary>
	/// PoisonCircle and EffectArea spawn once at the hit centre, Tornado spreads across an arc, and
	/// all other types use the fixed direction list.
	/// </summary>
	public List<Vector3> GetSpawnPosList(KAParamSummon cParam)
	{
		switch((ESmType)cParam.recSM.Type)
		{
			case ESmType.PoisonCircle:
			case ESmType.EffectArea:
				return GetSpawnPosList_HitCenterPos(cParam);
			case ESmType.Tornado:
				return GetSpawnPosList_Free(cParam);
			
			default:
				return GetSpawnPosList_Basic(cParam);
		}
	}
	
	public List<Vector3> GetSpawnPosList_HitCenterPos(KAParamSummon cParam)
	{
		return (new List<Vector3>(){cParam.vHitCenterPos});
	}
	
	// Cross 4개
	public List<Vector3> GetSpawnPosList_Basic(KAParamSummon cParam)
	{
		// Tries up to eight directions from angleOrder at SpawnRadius around the attacker and
		// keeps only those with ground below, so the result can hold more points than Count;
		// Process trims the extra.
		if(cParam.recSM == null){
			return null;
		}
		
		if(cParam.recSM.Count <= 0){
			return null;
		}
		
		if( cParam.attacker == null){
			return null;
		}
		
		List<Vector3> retSpawnList = new List<Vector3>();
		Vector3 forwardVec = cParam.attacker.GetForward();
		Vector3 localVec, finalPos;
		Quaternion rotAngle;
		GameObject[] aGround = GameObject.FindGameObjectsWithTag("Ground");
		
		for(int i=0; i<angleOrder.Length; i++)
		{
			rotAngle = Quaternion.AngleAxis(angleOrder[i], Vector3.up);
			localVec = rotAngle * forwardVec;
			finalPos = localVec * cParam.recSM.SpawnRadius;
			finalPos += cParam.attacker.GetPosition();
			// The ray starts one unit above the point and reaches 2 units, so only ground within
			// one unit above or below the candidate point counts; points with no such ground are
			// dropped.
			finalPos.y ++;
			
			Ray spawnRay = new Ray(finalPos, Vector3.down);
			
			// 지역 높이 보정 case1.ground 태그체크 / case2.refer height by transform
			for(int j=0; j<aGround.Length; j++)
			{
				RaycastHit hInfo;
				GameObject ground = aGround[j];
				if(ground == null || ground.collider == null){
					continue;
				}
			
				if( aGround[j].collider.Raycast(spawnRay, out hInfo, 2) ) {
				
					Vector3 vFinalPositon = new Vector3(finalPos.x, hInfo.point.y, finalPos.z) + groundOffset;
					retSpawnList.Add(vFinalPositon);
					break;
				}
			}
		}
	
		return retSpawnList;
	}
	
	// Cone 부채꼴
	public List<Vector3> GetSpawnPosList_Free(KAParamSummon cParam)
	{
		if(cParam.recSM == null){
			return null;
		}
		
		if(cParam.recSM.Count <= 0){
			return null;
		}
		
		if( cParam.attacker == null){
			return null;
		}
		
		List<Vector3> retSpawnList = new List<Vector3>();
		Vector3 forwardVec = cParam.attacker.GetForward();
		Vector3 localVec, finalPos;
		Quaternion rotAngle;
		GameObject[] aGround = GameObject.FindGameObjectsWithTag("Ground");

		// A spawnAngle of exactly 360 means a full ring; any other value is reduced modulo 360.
		float spawnTotalAngle = (cParam.recSM.spawnAngle == 360) ? 360 : cParam.recSM.spawnAngle % 360;
		float interval = 0;
		if( spawnTotalAngle == 360)
        {
			// Full ring: Count steps of 360 / Count, so the last point does not repeat the first;
			// for example, Count 4 gives -180, -90, 0 and 90.
			interval = spawnTotalAngle / cParam.recSM.Count;
		}
		else if(cParam.recSM.Count > 1){
			// Arc: Count - 1 gaps put the end points on both edges; for example, 90 degrees with
			// Count 3 gives -45, 0 and 45.
			interval = spawnTotalAngle / (cParam.recSM.Count-1);
		}
		else{
			// A single summon goes straight ahead.
			spawnTotalAngle = 0;
		}
		
		float arcRotAngle = spawnTotalAngle / 2;
		float arcCurAngle = -arcRotAngle;
		
		for(int i=0; i<cParam.recSM.Count; i++)
		{
			rotAngle = Quaternion.AngleAxis(arcCurAngle, Vector3.up);
			arcCurAngle += interval;
			localVec = rotAngle * forwardVec;
			finalPos = localVec * cParam.recSM.SpawnRadius;
			finalPos += cParam.attacker.GetPosition();
			finalPos.y ++;
			
			Ray spawnRay = new Ray(finalPos, Vector3.down);
			
			// 지역 높이 보정 case1.ground 태그체크 / case2.refer height by transform
			for(int j=0; j<aGround.Length; j++)
			{
				RaycastHit hInfo;
				GameObject ground = aGround[j];
				if(ground == null || ground.collider == null){
					continue;
				}
			
				if( aGround[j].collider.Raycast(spawnRay, out hInfo, 2) ) {
				
					Vector3 vFinalPositon = new Vector3(finalPos.x, hInfo.point.y, finalPos.z) + groundOffset;
					retSpawnList.Add(vFinalPositon);
					break;
				}
			}
		}
	
		return retSpawnList;
	}
	
	/// <summary>
	/// Instantiates the record's prefab under a shared SummonRoot object created on first use, and
	/// returns null if the asset bundle load fails.
	/// </summary>
	public GameObject Spawn(ref KAParamSummon cParam)
	{
		if(summonRootObj == null){
			summonRootObj = new GameObject("SummonRoot"); 
			summonRootObj.transform.position = Vector3.zero;
			summonRootObj.transform.localScale = Vector3.one;
			summonRootObj.transform.localRotation = Quaternion.identity;
		}

		string path = string.Format("{0}/{1}", PREFAB_PATH, cParam.recSM.Prefab);
		UnityEngine.Object obj = ABI.AssetBundleMgr.LoadBundle(path);
		if (obj == null)
		{
			return null;
		}
		
		GameObject result = (GameObject)UnityEngine.Object.Instantiate(obj);
		result.transform.parent = summonRootObj.transform;
		result.transform.position = cParam.spawnPosition;
			
		switch(cParam.recSM.Type){
		// PoisonCircle is widened on the ground plane only and keeps its height; EffectArea and
		// Tornado scale uniformly by radius.
		case (int)ESmType.PoisonCircle:
			Vector3 refScale = result.transform.localScale;
			refScale.x *= cParam.radius;
			refScale.z *= cParam.radius;
			result.transform.localScale = refScale;
			break;
		case (int)ESmType.EffectArea:			
		case (int)ESmType.Tornado:
			Vector3 refScaleAll = result.transform.localScale;
			refScaleAll.x *= cParam.radius;
			refScaleAll.y *= cParam.radius;
			refScaleAll.z *= cParam.radius;
			result.transform.localScale = refScaleAll;
			break;
		}
		
		// The summon faces the attacker's heading with tilt removed.
		Quaternion qRot = cParam.attacker.transform.rotation;
		qRot.x = 0; qRot.z = 0;
		result.transform.rotation = qRot;

		return result;
	}

	protected override void OnUpdate(float deltaTime) {
		List<string> 						vDeleteList = new List<string>();

		if(SingletonSD<SmContainer, string, KSummon>.Ins.GetCount() <= 0)
		{
			return;
		}
		SortedDictionary<string, KSummon> 	htSummon = SingletonSD<SmContainer, string, KSummon>.Ins.GetTable();
		if(htSummon != null)
		{
			// Entries are only collected in this loop and removed afterwards, because changing a
			// SortedDictionary while enumerating it throws.
			foreach (KeyValuePair<string, KSummon> e in htSummon) {
				// 지속되는 시간 처리.
				e.Value.smParam.durationTimeRemain -= deltaTime;
				// Clamped at zero so the remaining time never goes negative.
				if(e.Value.smParam.durationTimeRemain < 0){
					e.Value.smParam.durationTimeRemain = 0;
				}
				
				//Delete
				OnUpdate_Delete(ref vDeleteList, e.Value.smParam);
			}
			htSummon = null;
	
	
			//@ Remove Instance
			if (vDeleteList.Count > 0) {
			
				RemoveByList(vDeleteList);
			}
		}
	}

	/// <summary>
	/// Queues a summon once its time has run out or once its bDeleteFlag forces deletion.
	/// </summary>
	protected void OnUpdate_Delete(ref List<string> kDeleteList, KAParamSummon smParam)
	{
		bool bDeleteFlag = false;
		
		//남은 시간이 적다면,
		if ( smParam.durationTimeRemain <= 0 ) {
			bDeleteFlag = true;
		}
		
		// 강제 삭제 플래그
		if (smParam.bDeleteFlag) {
			bDeleteFlag = true;
		}

		//삭제 처리 시작 플래그
		if (bDeleteFlag) {
			kDeleteList.Add(smParam.actionInstanceID);
		}
	}

	/// <summary>
	/// IDs missing from the table are skipped, with a log line when logging is on.
	/// </summary>
	public void RemoveByList(List<string> kList)
	{
		foreach (string s in kList) {
			KSummon cSummon = SingletonSD<SmContainer, string, KSummon>.Ins.GetRecord(s);

			if (cSummon == null) {
				if (KSystemInfo.IsLog == true) {
					Debug.Log(" !! data error:: Summon can not be removed (cSummon==null)  : " + s);
				}
				continue;
			}
				
			cSummon = null;

			Remove(s);
		}
	}

	public void CreateFootBoard(KSummonBase cSummonBase)
	{
		string pathFootBoard = SelectFootBoard(cSummonBase);
		if( pathFootBoard != string.Empty){
			cSummonBase.CreateFootBoardEx(pathFootBoard);
		}
	}
	
	/// <summary>
	/// Picks a marker by ownership. A summon from the local player or its pet gets ME. In PVP, a
	/// summon on the local player's team gets PARTY when its parent is another player or pet, and a
	/// summon on another team gets ENEMY. Outside PVP, other players and pets give PARTY and mobs
	/// give ENEMY. Any other case returns an empty string, which CreateFootBoard treats as no
	/// marker.
	/// </summary>
	public string SelectFootBoard(KSummonBase cSummonBase)
	{
		string ME = "Etc/Shadow/FootBoard_Me_EF01";
		string PARTY = "Etc/Shadow/FootBoard_Party_EF01";
		string ENEMY = "Etc/Shadow/FootBoard_Enemy_EF01";
		
		//MINE
		if( cSummonBase.parent.characterType == CHARACTER_TYPE.PLAYER &&
			cSummonBase.parent.UniqID == KSingleton<KPlayerManager>.ins.GetMyCharacter().UniqID)
		{
			return ME;
		}
		if( cSummonBase.parent.characterType == CHARACTER_TYPE.PET &&
			cSummonBase.parent.UniqID == KGlobalData.Ins.MyPet.UniqID)
		{
			return ME;
		}
		
		if(KGlobalData.Ins.isPVP){		
			if( cSummonBase.teamID == KSingleton<KPlayerManager>.ins.GetMyCharacter().teamID)
			{
				if( cSummonBase.parent.characterType == CHARACTER_TYPE.PLAYER &&
					cSummonBase.parent.UniqID != KSingleton<KPlayerManager>.ins.GetMyCharacter().UniqID)
				{
					return PARTY;
				}
				if( cSummonBase.parent.characterType == CHARACTER_TYPE.PET &&
					cSummonBase.parent.UniqID != KGlobalData.Ins.MyPet.UniqID)
				{
					return PARTY;
				}
			}
			else{
				return ENEMY;
			}
		}
		else{
			//PARTY
			if( cSummonBase.parent.characterType == CHARACTER_TYPE.PLAYER &&
				cSummonBase.parent.UniqID != KSingleton<KPlayerManager>.ins.GetMyCharacter().UniqID){
				return PARTY;
			}
			if( cSummonBase.parent.characterType == CHARACTER_TYPE.PET &&
				cSummonBase.parent.UniqID != KGlobalData.Ins.MyPet.UniqID){
				return PARTY;
			}
			
			//ENEMY
			if( cSummonBase.parent.characterType == CHARACTER_TYPE.MOB )
			{
				return ENEMY;
			}
		}
		
		return string.Empty;
	}
}
