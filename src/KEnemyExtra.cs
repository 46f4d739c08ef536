/*
 * Drives staged changes of an enemy as its HP falls, using the NPC extra table rows that share the
 * enemy's ExtraTID. OnCreate loads the rows, notes whether any row swaps parts (type 1) or changes
 * form (type 2), and indexes the named child parts, hiding the replacement parts. Process then
 * compares HP with the current row's threshold. When HP reaches it, Process either swaps the parts
 * or spawns the follow-up NPC and destroys this one, then moves _sequenceID on to the next row.
 * Each call handles at most one row.
 */
using System.Collections.Generic;
using UnityEngine;

public class KEnemyExtra : KObject
{
    private KEnemy _enemy;
    private bool _isStripable;
    private bool _isTransformable;

    /// <summary>
    /// Child transforms by name, filled in OnCreate and read in Process to hide the old part and
    /// show the new one.
    /// </summary>
    private Dictionary<string, Transform> _parts;

    private List<RecNpcExtraTable> _recRecNpcExtraTables;

    /// <summary>
    /// Index of the row Process tests next; rows are taken in list order and never revisited.
    /// </summary>
    private int _sequenceID;

    // constructors
    public KEnemyExtra()
    {
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        _enemy = GetComponent<KEnemy>();

        _parts = new Dictionary<string, Transform>();

        if (enemy.recNpcTable.ExtraTID != 0)
        {
            // Collect only monster materials whose names start with Mon_.
            enemy.CollectMaterial("Mon_");

            _recRecNpcExtraTables = SingletonSD<NpcExtraTable, int, RecNpcExtraTable>.Ins.GetRecordsByGroupTID(enemy.recNpcTable.ExtraTID);

            if (recRecNpcExtraTables.Count > 0)
            {
                for (int i = 0; i < recRecNpcExtraTables.Count; i++)
                {
                    // part type
                    if (recRecNpcExtraTables[i].Type == 1)
                    {
                        _isStripable = true;

                        if (!string.IsNullOrEmpty(recRecNpcExtraTables[i].PrevEquip))
                        {
                            Transform prev = KUtil.FindChild(gameObject, recRecNpcExtraTables[i].PrevEquip);

                            // A part named by more than one row, such as a chained stage, is
                            // stored once under its name.
                            _parts[recRecNpcExtraTables[i].PrevEquip] = prev;
                        }

                        if (!string.IsNullOrEmpty(recRecNpcExtraTables[i].NextEquip))
                        {
                            Transform next = KUtil.FindChild(gameObject, recRecNpcExtraTables[i].NextEquip);
                            // Unlike the indexer above, Add needs each NextEquip name to be new
                            // among the keys.
                            _parts.Add(recRecNpcExtraTables[i].NextEquip, next);
                            // hide via default values.
                            next.gameObject.SetActive(false);
                        }
                    }
                    // form type
                    else if (recRecNpcExtraTables[i].Type == 2)
                    {
                        _isTransformable = true;
                    }
                }
            }
        }
    }

    public bool Process()
    {
        if (currentRecNpcExtraTable == null)
            return false;

        // BelowHp is scaled by 0.0001, so 5000 gives 0.5.
        float belowHP = currentRecNpcExtraTable.BelowHp * 0.0001f;

        if (enemy.enemyHPPercent <= belowHP)
        {
            // Raising HP back to the threshold holds the enemy at this stage's boundary. A hit
            // that drops HP from 0.6 to 0.3 past a 0.5 row leaves it at 0.5, so later rows fire on
            // later calls.
            enemy.enemyHPPercent = belowHP;

            // if this is a part type.
            if (currentRecNpcExtraTable.Type == 1)
            {
                // drop Prev attribute
                if (_parts.ContainsKey(currentRecNpcExtraTable.PrevEquip))
                {
                    // Names missing from _parts, such as an empty PrevEquip, are skipped without
                    // error.
                    Transform prev_t = _parts[currentRecNpcExtraTable.PrevEquip];
                    prev_t.gameObject.SetActive(false);
                }

                // activate the next parts
                if (_parts.ContainsKey(currentRecNpcExtraTable.NextEquip))
                {
                    Transform next_t = _parts[currentRecNpcExtraTable.NextEquip];
                    next_t.gameObject.SetActive(true);

                    // create a changed VFX.
                    KFXResourceLoader.CreateFX(currentRecNpcExtraTable.ChangeFX, next_t);
                }
            }
            // if this is a form type.
            else if (currentRecNpcExtraTable.Type == 2)
            {
                // create a changed VFX.
                KFXResourceLoader.CreateFX(currentRecNpcExtraTable.ChangeFX, transform.position, transform.rotation);

                // transform to new monster.
                RecNpcTable nextNpcTable = SingletonSD<NpcTable, int, RecNpcTable>.Ins.GetRecord(currentRecNpcExtraTable.AfterNpcTID);

                if (nextNpcTable != null)
                {
                    // find out if there's an enemy or boss group obj
                    GameObject groupRoot = GameObject.Find("EnemyRoot");
                    // Follow-up enemies go under a shared EnemyRoot object, which is created if
                    // the scene has none.
                    if (groupRoot == null)
                        groupRoot = new GameObject("EnemyRoot");

                    // prepare boss
                    GameObject next = (GameObject)Instantiate(KEnemyResourceLoader.ins.LoadAsset(nextNpcTable.PrefabFolder, nextNpcTable.NpcPrefab));

                    next.transform.parent = groupRoot.transform;

                    KEnemy nextEnemy = next.AddComponent<KEnemy>();
                    // The new enemy takes this one's position, scale, rotation and boss flag, and
                    // starts in the Awake AI state.
                    nextEnemy.transform.position = transform.position;
                    nextEnemy.transform.localScale = transform.localScale;
                    nextEnemy.transform.localEulerAngles = transform.localEulerAngles;
                    nextEnemy.SetEnemy(nextNpcTable, enemy.isBossable);
                    nextEnemy.NextAI(KEnemy.AI.Awake, false);

                    // this is for stage object to receive
                    enemy.spawner.spawnedEnemy = nextEnemy;
                    enemy.spawner.SendDeliveryMessage("OnChangeSpawnedEnemy");

                    // destroy current monster.
                    if (enemy.hudHP != null && enemy.hudHP.isVisibled)
                        KCharacterHUDManager.ins.DestroyHUD(enemy.hudHP);

                    // don't regist bossbar.
                    enemy.isBossable = false;
                    enemy.DestroySelf(false);


                    // Outside the infinity tower, the boss HP bar is cleared and rebuilt from the
                    // new NPC's record.
                    if (KGlobalData.Ins.isInfinityTower == false)
                    {
                        KIngameUI.Ins.BossHPBar.DestroyHPObjects();
                        KIngameUI.Ins.ActiveBossHPBar(nextNpcTable);
                    }
                }
            }
            // Advances for both types, and also when the follow-up NPC record is missing, so a
            // form change that fails is not tried again.
            _sequenceID++;
        }
        return false;
    }

    /* --- Properties --- */
    public KEnemy enemy
    {
        get { return _enemy; }
    }
    public bool isExtrable
    {
        get { return isStripable || isTransformable; }
    }
    public bool isStripable
    {
        get { return _isStripable; }
    }
    public bool isTransformable
    {
        get { return _isTransformable; }
    }
    public List<RecNpcExtraTable> recRecNpcExtraTables
    {
        get { return _recRecNpcExtraTables; }
    }
    public RecNpcExtraTable currentRecNpcExtraTable
    {
        get
        {
            // Protect in advance
            if (recRecNpcExtraTables == null) return null;

            // Past the last row it returns null, so Process does nothing from then on.
            if (_sequenceID > recRecNpcExtraTables.Count - 1)
                return null;
            return recRecNpcExtraTables[_sequenceID];
        }
    }
}
