/*
 * Shows a three-second countdown on a label, then destroys its own object and clears the game-play
 * wait flag. In bot PVP it then switches every bot character to auto mode; in pet PVP it starts
 * the shared game stopwatch instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KPVPCountDown : LANLETEC.UIBaseRoot
{
    UILabel countLabel;
    short count;

    protected override void OnCreate()
    {
        countLabel = transform.Find("Camera/CountDownLabel").GetComponent<UILabel>();
    }

    public void StartCount()
    {
        // The coroutine is started by its name string, so renaming StartCountDown breaks this call
        // without any compile error.
        StartCoroutine("StartCountDown");
    }

    IEnumerator StartCountDown()
    {
        count = 3;

        // With count starting at 3, the label shows 3, 2 and 1, each for one second, and the loop
        // ends after three seconds.
        while (count > 0)
        {
            stringBuilder.Remove(0, stringBuilder.Length);
            stringBuilder.Append(count);
            countLabel.text = stringBuilder.ToString();
            count--;

            yield return new WaitForSeconds(1f);
        }

        // Destroy in Unity is deferred to the end of the frame, so the rest of this coroutine
        // still runs.
        DestroyObject(gameObject);

        KGlobalData.Ins.IsGamePlayWait = false;

        if (KGlobalData.Ins.IsBotMode && KGlobalData.Ins.isPVP)
        {
            List<KPlayerCharacter> botPlayerList = KSingleton<KPlayerManager>.ins.GetBotCharacter();
            if (botPlayerList.Count > 0)
            {
                for (int i=0; i<botPlayerList.Count; i++)
                {
                    (botPlayerList[i] as KBotPlayer).SetAutoMode(true);
                }
            }
        }
        else if (KGlobalData.Ins.isPetPVP)
        {
            KGlobalData.Ins.gameStopwatch.Start();
        }
    }
}
