/*
 * Message box that adds nothing beyond the base KMessageBox behavior.
 */
using UnityEngine;

public class KRankProfileMessageBox : KMessageBox
{
	protected override void OnCreate()
	{
		base.OnCreate();
	}
}
