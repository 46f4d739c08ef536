/*
 * Inventory slot base that holds an item's UID and TID, both 0 until set, readable through virtual
 * properties.
 */
using UnityEngine;
using Shared;

namespace LANLETEC
{
	public class UIBaseInvenSlot : UIBaseRoot
	{
		protected int itemUID = 0;
		protected int itemTID = 0;
		
		public virtual int UID { get { return itemUID; } }
		public virtual int TID { get { return itemTID; } }
	}
}
