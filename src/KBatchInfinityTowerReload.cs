/*
 * Rebuilds the infinity tower map for another stage. When Excute fires, every client flags that it
 * is waiting for a waypoint and waits beforeDelayTime. After that, only the host calls the static
 * Reload, once per batch. Reload kills living enemies and destroys all batches. It then loads and
 * instantiates the batch file named in the tower table record, and moves the local player and pets
 * to the new player spawn. Finally it links the character to that spawn batch so the batch follows
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//======================================================================//

public class KBatchInfinityTowerReload : KBatch
{
    //==================================================================//
    // reload infinity tower
    public int reloadInfinityTowerTID;
    public float beforeDelayTime;
    //==================================================================//
    public KBatchInfinityTowerReload()
    {
    }

    protected override void OnCreate()
    {
        base.OnCreate();
    }

    public override void DeserializeField(KBatchData batchData)
    {
        base.DeserializeField(batchData);
        KBatchInfinityTowerReloadData data = (KBatchInfinityTowerReloadData)batchData;
        if( data != null)
        {
            this.reloadInfinityTowerTID = data.reloadInfinityTowerTID;
            this.beforeDelayTime = (float)data.beforeDelayTime;
        }
    }

    protected override void OnAction(KBatchTrigger.ActionType actionType)
    {
        base.OnAction(actionType);
        switch (actionType)
        {
            case KBatchTrigger.ActionType.Excute:
                this.Excute();
                break;
        }
    }

    public void Excute()
    {
        StartCoroutine("DoExcute");
    }

    IEnumerator DoExcute()
    {
        // This flag is raised before the delay. Reload lowers it once the new waypoints start
        // loading.
        KGlobalData.Ins.isWaitWaypoint = true;
        if (this.beforeDelayTime > 0)
            yield return new WaitForSeconds(this.beforeDelayTime);

        // isExcuted is checked after the wait, so a second Excute during the delay only reaches
        // Reload if the first has not finished.
        if (KGlobalData.Ins.isHost && this.isExcuted == false)
        {
            Reload(this.reloadInfinityTowerTID);
            this.isExcuted = true;
        }
    }

    public static void Reload(int ifTID)
    {
        // delete enemies
        List<KEnemy> enemyList = KSingleton<KCharacterManager>.ins.FindAll<KEnemy>();
        // Enemies already dead are skipped, so each living enemy gets the Die AI only once.
        for (int i = 0; i < enemyList.Count; i++)
        {
            if (enemyList[i].isDead == false)
                enemyList[i].NextAI(KEnemy.AI.Die, true);
        }
        
        // delete batch
        KBatchMapper.DestroyBatchAll();        

        // construct new batch & enemies
        RecInfinityTowerTable record = SingletonSD<InfinityTowerTable, int, RecInfinityTowerTable>.Ins.GetRecord((ushort)ifTID);
        // A missing record is only logged. The code below still reads record.BatchData.
        if (record == null)
        {
            Debug.LogError("InfinityTowerTable::TID가 없습니다.");
        }
        string path = "Etc/BatchData/";
        // The file path is the folder plus the record's BatchData name. For example, a name
        // "Floor3" gives "Etc/BatchData/Floor3".
        KBatchFileData batchFileData = KBatchMapper.LoadFile(path + record.BatchData, true);
        KBatchMapper.Instantiate(batchFileData, false);

        // reposition player
        KPlayerCharacter character = KSingleton<KPlayerManager>.ins.GetMyCharacter() as KPlayerCharacter;
        // The spawn is looked up by the character's team and index 1 among the newly instantiated
        // batches.
        KBatchPlayer batchPlayer = KBatchMapper.FindPlayer((int)character.teamID, 1);
        batchPlayer.RepositionOnGround(new Vector3(0f, 0.05f, 0f));
        // The character takes the spawn's final position and rotation only after
        // RepositionOnGround has run.
        character.SetTransform(batchPlayer.transform.position, batchPlayer.transform.rotation);
        if (character.Pet != null)
        {
            // The main pet is placed one unit to the spawn's right, and the sub pet one unit to
            // its left, both facing the same way.
            character.Pet.SetTransform(batchPlayer.transform.position + batchPlayer.transform.right * 1, batchPlayer.transform.rotation);
        }
        if (character.SubPet != null)
        {
            character.SubPet.SetTransform(batchPlayer.transform.position + -batchPlayer.transform.right * 1, batchPlayer.transform.rotation);
        }

        // link to batch player
        (character as KLocalCharacter).StartCoroutine("ReloadWaypoint");
        KGlobalData.Ins.isWaitWaypoint = false;
        // The link goes both ways, and all three sync flags are on. From each FixedUpdate onward,
        // the spawn batch copies the character's position, scale and rotation.
        KBatchLinker linker = character.GetComponent<KBatchLinker>();
        linker.target = batchPlayer;
        batchPlayer.link = linker;
        linker.isSyncPosition = true;
        linker.isSyncScale = true;
        linker.isSyncRotation = true;
    }

}
