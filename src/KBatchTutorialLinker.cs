/*
 * A batch that, on a Play action, waits a configured delay and starts a tutorial. It idles the
 * local player and locks enemies until the global tutorial flag clears, then marks itself dead so
 * it plays once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KBatchTutorialLinker : KBatch
{
    public int tutorialID;
    public float playDelayTime;

    public override void DeserializeField(KBatchData batchData)
    {
        base.DeserializeField(batchData);

        // A different data type throws InvalidCastException here before the null check.
        KBatchTutorialLinkerData data = (KBatchTutorialLinkerData)batchData;

		if(data != null)
		{
			tutorialID = data.tutorialID;
			playDelayTime = (float)data.playDelayTime;
				
		}
		
	}

    /// <summary>
    /// Only Play does anything; the Spawn and Dead cases are left empty.
    /// </summary>
    protected override void OnAction(KBatchTrigger.ActionType actionType)
    {
        base.OnAction(actionType);

        switch (actionType)
        {
        case KBatchTrigger.ActionType.Spawn:
            break;

        case KBatchTrigger.ActionType.Dead:
            break;

        case KBatchTrigger.ActionType.Play:
            Play();
            break;
        }
    }

    public void Play()
    {
        // Skipped when already dead, when no tutorial id is set, or while a script is playing.
        // Starting by name lets StopCoroutine("DoPlay") stop it.
        if (isDead || tutorialID == 0 || KSingleton<KScriptSystem>.ins.isPlaying) return;
        StartCoroutine("DoPlay");
    }

    public IEnumerator DoPlay()
    {
        if (playDelayTime > 0.0f)
        {
            yield return new WaitForSeconds(playDelayTime);
        }

        KTutorialManager.Ins.PlayTutorial(tutorialID);

        (KSingleton<KPlayerManager>.ins.GetMyCharacter() as KLocalCharacter).PlayerState = KLocalCharacter.PLAYER_STATE.IDLE;
        (KSingleton<KPlayerManager>.ins.GetMyCharacter() as KLocalCharacter).StopPet(true);

        // Enemies are locked one second after the tutorial starts.
        yield return new WaitForSeconds(1.0f);

        KSingleton<KCharacterManager>.ins.EnemyLockAll();

        // Polls every frame until the tutorial flag turns false.
        while (KGlobalData.Ins.isTutorial == true)
        {
            yield return null;
        }

        (KSingleton<KPlayerManager>.ins.GetMyCharacter() as KLocalCharacter).StopPet(false);

        KSingleton<KCharacterManager>.ins.EnemyUnlockAll();

        isDead = true;
    }
}
