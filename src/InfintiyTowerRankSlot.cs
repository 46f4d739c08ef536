/*
 * Fills one row of the tower ranking list from an InfiniteRankInfo entry. OnCreate caches the
 * row's labels and sprites by child path. InitSlot reads those cached references, so it depends on
 * OnCreate having run first. It writes the rank, name, level, class face icon, pet icons, stage,
 * clear time and score.
 */
using Shared;
using System;
using UnityEngine;

public class InfintiyTowerRankSlot : LANLETEC.UIBaseRoot
{
    UILabel no;
    UILabel user;
    UISprite userIcon;
    UILabel userLevel;

    UISprite petMainIcon;
    UILabel petMainLevel;
    UISprite petSubIcon;
    UILabel petSubLevel;

    UILabel stage;
    UILabel time;
    UILabel score;

    protected override void OnCreate()
    {
        no = transform.Find("No_Text").GetComponent<UILabel>();
        user = transform.Find("User_Text").GetComponent<UILabel>();
        userIcon = transform.Find("Player").GetComponent<UISprite>();
        userLevel = transform.Find("Player/Lv").GetComponent<UILabel>();

        petMainIcon = transform.Find("Pet1").GetComponent<UISprite>();
        petMainLevel = transform.Find("Pet1/Lv").GetComponent<UILabel>();
        petSubIcon = transform.Find("Pet2").GetComponent<UISprite>();
        petSubLevel = transform.Find("Pet2/Lv").GetComponent<UILabel>();

        stage = transform.Find("Step_Text").GetComponent<UILabel>();
        time = transform.Find("Time_Text").GetComponent<UILabel>();
        score = transform.Find("Point_Text").GetComponent<UILabel>();
    }


    /// <summary>
    /// Looks up the class record and both pet records by their table IDs, then writes every widget
    /// in the row.
    /// </summary>
    public void InitSlot(InfiniteRankInfo rankInfo)
    {
        // A rank of 7 is shown as "7.".
        no.text = string.Format("{0}.", rankInfo.Ranking);
        user.text = string.Format("Lv.{0} {1}", rankInfo.Level, rankInfo.Nickname);

        // The class face icon comes from the PcBaseTable record that matches the entry's JobClass.
        RecPcBaseTable recPcRow = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(rankInfo.JobClass);
        RecPetTable mainRecPetRow = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(rankInfo.MainPetTID);
        RecPetTable subRecPetRow = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(rankInfo.SubPetTID);

        userIcon.spriteName = recPcRow.FaceIcon;
        userLevel.text = rankInfo.Level.ToString();

        // Sprite names are built from the pet's icon base plus "_default". For example, an icon
        // base "Cat" gives "Cat_default".
        petMainIcon.spriteName = string.Format("{0}_default", mainRecPetRow.PetIcon);
        petMainLevel.text = rankInfo.MainPetLv.ToString();

        // The sub pet is optional. When its record lookup returns null, the icon is hidden and the
        // level text is cleared, so no stale value is left from the prefab.
        if (subRecPetRow != null)
        {
            petSubIcon.spriteName = string.Format("{0}_default", subRecPetRow.PetIcon);
            petSubLevel.text = rankInfo.SubPetLv.ToString();
            petSubIcon.gameObject.SetActive(true);
        }
        else
        {
            petSubIcon.gameObject.SetActive(false);
            petSubLevel.text = string.Empty;
        }

        stage.text = rankInfo.Stage.ToString();
        TimeSpan timeSpan = TimeSpan.FromMilliseconds(rankInfo.TotalMilliSeconds);
        // Same format as the main screen: whole minutes, seconds, hundredths, e.g. 3,723,000 ms
        // shows "62:03:00".
        time.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)timeSpan.TotalMinutes, timeSpan.Seconds, timeSpan.Milliseconds / 10);

        // Groups digits by thousands, with no decimals. For example, 1234567 becomes "1,234,567"
        // under an English culture.
        score.text = string.Format("{0:n0}", rankInfo.Score);
    }
}
