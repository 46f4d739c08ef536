/*
 * List item for one emoticon: on initialize it looks up EmoticonTID in the emoticon table, sets
 * the button's default and click images, and writes the record's TID into the child label No.
 */
using UnityEngine;

namespace LANLETEC {
	public class KEmoticonSelectViewItem : UIBaseItemEx {
		public int EmoticonTID;
		public int No;

		protected override void OnInitialize()
		{
			base.OnInitialize();

			RecEmoticonTable cRecEmoticonTable = SingletonSD<EmoticonTable, int, RecEmoticonTable>.Ins.GetRecord(EmoticonTID);
			SetImageButtonName(cRecEmoticonTable.Default_Img, cRecEmoticonTable.Click_Img, cRecEmoticonTable.Default_Img);
			SetChildLabel("No", cRecEmoticonTable.TID.ToString());
		}
	}
}
