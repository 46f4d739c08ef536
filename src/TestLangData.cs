/*
 * Holds a RecTestLangTable record, its QuestAimData list and two completion flags.
 */
using System.Collections.Generic;

public class TestLangData
{
	public RecTestLangTable										recQuest;

	public List<QuestAimData>									aimList = new List<QuestAimData>();

	public bool													bCompletedAllAim = false;
	
	public bool													bFinish			= false;
}
