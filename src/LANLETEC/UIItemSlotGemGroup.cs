/*
 * Finds two gem-hole sprites, and the gem sprite inside each, by child path. It then shows as many
 * holes as an item has and fills each hole with its socketed gem's icon from the item table.
 */
using System.Collections.Generic;

using DBDATA;
using Shared;

namespace LANLETEC
{	
	public class UIItemSlotGemGroup : UIBaseRoot {
		
		UISprite[] gemHoles = new UISprite[2];
		UISprite[] gems = new UISprite[2];
	
		/// <summary>
		/// Each path names a hole, and its gem is that hole's "Sprite" child. gemPathName may hold
		/// at most two paths, the size of both arrays.
		/// </summary>
		public void InitGemGroup(string[] gemPathName)
		{
			for(int i = 0; i < (int)gemPathName.Length; ++i){
				stringBuilder.Remove(0, stringBuilder.Length);
				stringBuilder.AppendFormat("{0}", gemPathName[i]);
				gemHoles[i] = transform.Find(stringBuilder.ToString()).GetComponent<UISprite>();
				gemHoles[i].gameObject.SetActive(false);
				stringBuilder.Append("/Sprite");
				gems[i] = transform.Find(stringBuilder.ToString()).GetComponent<UISprite>();
				gems[i].gameObject.SetActive(false);
			}
		}
		
		public void ActiveHole(ItemInfo itemInfo){
			if(itemInfo == null){
				for(int i =0; i < gemHoles.Length; ++i){
					gemHoles[i].gameObject.SetActive(false);
				}				
			}
			else{
				for(int i = 0; i < gemHoles.Length; ++i){
					// Example: HoleCnt 1 shows hole 0 and hides hole 1. The gems are still set
					// from Socket1 and Socket2 whether or not their hole is visible.
					if(i < itemInfo.HoleCnt){
						gemHoles[i].gameObject.SetActive(true);
					}
					else{
						gemHoles[i].gameObject.SetActive(false);
					}
					
					if(i == 0){
						SetSlotGem(i, itemInfo.Socket1);
					}else{
						SetSlotGem(i, itemInfo.Socket2);
					}
				}
			}
		}
	
		void SetSlotGem(int holeIdx, int TID)
		{
			// A TID of zero or below counts as an empty socket and hides the gem sprite.
			if(TID <= 0){
				gems[holeIdx].gameObject.SetActive(false);
			}
			else{
				RecItemTable itemTable = SingletonSD<ItemTable, 
													 int, 
													 RecItemTable>.Ins.GetRecord(TID);
				gems[holeIdx].gameObject.SetActive(true);
				gems[holeIdx].spriteName = itemTable.ItemIcon;	
			}
		}
	}
}
