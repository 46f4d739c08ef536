/*
 * Plain data holder for one quest aim: its record, target, count and server flags.
 */
using UnityEngine;
using Shared;

public class QuestAimData
{
    public RecQuestAimTable recAim = null;
    public int targetUID = 0;
    public int resultCount = 0;
	
	public bool	bRequestToServer = false;
    public bool	bCompletedAtServer = false;
    
    public bool immediateSend = false;
}
