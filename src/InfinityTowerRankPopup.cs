/*
 * Shows a popup that lists ranking entries for three tower difficulties and switches between the
 * lists by tab. The caller passes in all three lists through SetRankingLists. OnCreate wires the
 * tabs and the close button, and OnStart builds the normal list. Each tab click reruns
 * CreateRanking with the matching list. CreateRanking clears the grid's existing slot objects,
 * then creates one slot per entry from a loaded prefab.
 */
using Shared;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfinityTowerRankPopup : KMessageBox
{
    public enum TAP
    {
        NORMAL,
        DIFFICULT,
        LEGEND,
    }

    UIScrollView scrollView;
    UIGrid grid;

    TAP tapType;

    /// <summary>
    /// The three lists are set only by SetRankingLists. CreateRanking reads their Count, so each
    /// list must be assigned before its tab can be shown.
    /// </summary>
    List<InfiniteRankInfo> norRanking;
    List<InfiniteRankInfo> difRanking;
    List<InfiniteRankInfo> lgeRanking;

    UIToggle tabNormal;
    UIToggle tabDifficult;
    UIToggle tabLegend;


    protected override void OnCreate()
    {
        scrollView = transform.Find("View/Anchor_Center/RankScrollView").GetComponent<UIScrollView>();
        grid = transform.Find("View/Anchor_Center/RankScrollView/Grid").GetComponent<UIGrid>();

        tabNormal = transform.Find("View/Anchor_Center/Container/Tab1_Normal").GetComponent<UIToggle>();
        tabDifficult = transform.Find("View/Anchor_Center/Container/Tab2_Hard").GetComponent<UIToggle>();
        tabLegend = transform.Find("View/Anchor_Center/Container/Tab3_Legend").GetComponent<UIToggle>();

        SetChildButtonMessage("View/Anchor_Center/Container/Tab1_Normal", "ClickTab", "", UIPlaySound.Trigger.OnClick);
        SetChildButtonMessage("View/Anchor_Center/Container/Tab2_Hard", "ClickTab", "", UIPlaySound.Trigger.OnClick);
        SetChildButtonMessage("View/Anchor_Center/Container/Tab3_Legend", "ClickTab", "", UIPlaySound.Trigger.OnClick);
        SetChildButtonMessage("View/Anchor_Center/CloseBtn", "ClickClose", "", UIPlaySound.Trigger.OnClick);

        // The Normal tab starts checked to match OnStart, which builds the normal list first.
        tabNormal.value = true;
    }


    protected override void OnStart()
    {
        tapType = TAP.NORMAL;
        // SetRankingLists has to run before OnStart, because this call reads norRanking straight
        // away.
        StartCoroutine(CreateRanking(norRanking));
    }


    public void SetRankingLists(List<InfiniteRankInfo> nRankingList, List<InfiniteRankInfo> dRankingList, List<InfiniteRankInfo> lRankingList)
    {
        this.norRanking = nRankingList;
        this.difRanking = dRankingList;
        this.lgeRanking = lRankingList;
    }


    /// <summary>
    /// Runs as a coroutine so that a frame can pass between removing the old rows and adding the
    /// new ones.
    /// </summary>
    IEnumerator CreateRanking(List<InfiniteRankInfo> rankList)
    {
        InfintiyTowerRankSlot[] slots = grid.GetComponentsInChildren<InfintiyTowerRankSlot>();

        for (int i = 0; i < slots.Length; i++)
        {
            // Removes the rows of the previously shown tab, so switching tabs never stacks two
            // lists in the grid.
            GameObject.DestroyObject(slots[i].gameObject);
        }

        scrollView.relativePositionOnReset = Vector2.zero;
        // Unity destroys objects at the end of the frame. Waiting one frame makes sure the old
        // slots are gone before the grid is refilled and repositioned.
        yield return null;

        GameObject rankingSlot = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/InfinityTower/Tower_UserInfo", false, ".txt") as GameObject;

        for (int i = 0; i < rankList.Count; i++)
        {
            GameObject addSlot = NGUITools.AddChild(grid.gameObject, rankingSlot);
            // The row behaviour is attached at run time, and InitSlot then fills the row from one
            // entry.
            InfintiyTowerRankSlot newSlot = addSlot.AddComponent<InfintiyTowerRankSlot>();
            newSlot.InitSlot(rankList[i]);
        }

        // The grid lays out its new children on its next update rather than immediately.
        grid.repositionNow = true;
        yield return null;
    }


    public void ClickClose()
    {
        DestroySelf();
    }


    public void ClickTab(GameObject obj)
    {
        // Matches the clicked tab by name against each cached toggle. Any click that matches
        // neither the Normal nor the Difficult tab falls through to the legend list.
        if (tabNormal.name.Contains(obj.name))
        {
            StartCoroutine(CreateRanking(norRanking));
        }
        else if (tabDifficult.name.Contains(obj.name))
        {
            StartCoroutine(CreateRanking(difRanking));
        }
        else
        {
            StartCoroutine(CreateRanking(lgeRanking));
        }
    }
}
