/*
 * Declares only nested delegate types and holds no state or logic. The create delegates each take
 * a parameter object and return the effect or component built from it. The apply and release
 * delegates come in pairs that share a parameter type. Most of the Ret delegates put the server's
 * error code first and then the IDs the reply concerns.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Delegate types stored in KEventManager, one for each kind of handler.
/// </summary>
public class EventDele
{
	/// <summary>
	/// Takes no argument, so which character comes back depends entirely on the handler that is
	/// stored.
	/// </summary>
	public delegate KCharacter OnGetCharReference();
	public delegate KBullet OnCreateBulletFx(KAParamBullet param);
	public delegate KAnCompFootFx OnCreateFootFx(KAParamAbnormal param);
	public delegate KAnCompHeadUp OnCreateHeadUpFx(KAParamAbnormal param);
	public delegate KSkillBuffComp OnCreateHeadUpFxSB(KAParamSkillBuff param);
	public delegate void OnApplyAbnormalStruck(KAParamAbnormal anParam);
	public delegate void OnReleaseAbnormalStruck(KAParamAbnormal anParam);
	public delegate void OnApplySkillBuffStruck(KAParamSkillBuff param);
	public delegate void OnReleaseSkillBuffStruck(KAParamSkillBuff param);
	public delegate void OnApplyActionAttack(KAParamAttack kParam);
	public delegate void OnReleaseActionAttack(KAParamAttack kParam);
	public delegate void OnUseSkill(int skillNo);
	public delegate void OnSynchronizeSummon(int summonUID, string rotSlotName, Vector3 eulerAngles);
	public delegate void OnDisplayCurrentMailTab(int errorCode, int mailUID);
	/// <summary>
	/// Receives the mail together with the list of gamble outputs, so a handler gets every item of
	/// one opening in a single call.
	/// </summary>
	public delegate void OnShowGambleBoxOpenning(int errorCode, Shared.MailInfo mailInfo, List<Shared.GambleItemOutput> outputList);
	public delegate void OnGoToNormalState();
	public delegate void OnLearnSkillRet(int errorCode, int skillTID);
	public delegate void OnEquipSkillRet(int errorCode, int skillTID, byte equipPos);
	/// <summary>
	/// Unlike the other Ret delegates it has no error code, and its only argument is the new skill
	/// point total as a short.
	/// </summary>
	public delegate void OnResetSkillRet(short totalSkillPoint);
	public delegate void OnResetQuest();
	public delegate void OnSelectDefaultQuestItem();
	public delegate void OnProgressQuestRet(int errorCode, int QuestTID, int aimTID);
	public delegate void OnProgressQuest_MultiAndRet(int errorCode, int QuestTID);
	public delegate void OnFinishQuestRet(int errorCode, int questTID);
	public delegate void OnProgressMissionRet(int errorCode, int missionTID);
	/// <summary>
	/// clearCount is a byte, so the count it carries ranges from 0 to 255.
	/// OnUpdateMissionRepeatCount below uses the same type.
	/// </summary>
	public delegate void OnFinishMissionRet(int errorCode, int missionTID, byte clearCount);
	public delegate void OnUpdateMissionRepeatCount(int missionTID, byte clearCount);
	public delegate void OnRegisterOGPCouponRet(int errorCode);
	public delegate void OnRegisterCommonCouponRet(int errorCode);
}
