/*
 * Plain mutable container with public fields and no logic of its own.
 */
using System.Collections.Generic;
using UnityEngine;


public class QuestData
{
    /// <summary>
    /// Null until assigned, since no constructor sets it.
    /// </summary>
    public RecQuestTable recQuest;
    public bool bCompletedAllAim = false;
    public bool bFinish = false;
    public List<QuestAimData> aimList = new List<QuestAimData>(); // 목표 리스트
}
