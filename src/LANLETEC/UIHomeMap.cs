/*
 * Shows or hides the 3D character-and-pet group for each home state and forwards pet and parts
 * changes to it. SetState rebuilds the character and both pets for the listed states except the
 * event state, and hides the group otherwise.
 */
using UnityEngine;

namespace LANLETEC
{
	public class UIHomeMap : UIBaseRoot
	{
		private UIRenderCharGroup characterAndPetGroup;

		protected override void OnCreate()
		{
			characterAndPetGroup = transform.FindChild("UI3DCharGroup").gameObject.AddComponent<UIRenderCharGroup>();
			characterAndPetGroup.gameObject.SetActive(false);
		}

		public void SetState(HOMESTATE state)
		{
			// In the event state, the group is shown without rebuilding the character or pets.
			if (state == HOMESTATE.STATE_LOBBY || state == HOMESTATE.STATE_PETINVEN || state == HOMESTATE.STATE_ITEMINVEN ||
				state == HOMESTATE.STATE_ITEMSHOP || state == HOMESTATE.STATE_POST || state == HOMESTATE.STATE_EVENT)
			{
				characterAndPetGroup.gameObject.SetActive(true);

				if(state != HOMESTATE.STATE_EVENT)
				{
					characterAndPetGroup.CreateUICharacter(KGlobalData.Ins.MyUserData.MyCharInfo);
					// Pet creation runs as a coroutine, so the main and sub pets may appear after
					// this method returns.
					StartCoroutine(characterAndPetGroup.CreateUIPet(KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.MAIN), KGlobalData.Ins.MyUserData.GetSelectPetData(PETPOSITION.SUB)));
				}
			}
			else
			{
				characterAndPetGroup.gameObject.SetActive(false);
			}

			// The camera is set for every state, including states where the group is hidden.
			characterAndPetGroup.SetCamera(state);
		}

		public void ChangeUIPet(Shared.DbPetData petData, PETPOSITION petPos)
		{
			if (characterAndPetGroup)
			{
				characterAndPetGroup.CreateUIPet(petData, petPos);
			}
		}

		public void ChangeUIPet(Shared.DbPetData mainPetData, Shared.DbPetData subPetData)
		{
			if (characterAndPetGroup)
			{
				StartCoroutine(characterAndPetGroup.CreateUIPet(mainPetData, subPetData));
			}
		}

		public void RemoveUIPet(PETPOSITION petPos)
		{
			if (characterAndPetGroup)
			{
				characterAndPetGroup.RemoveUIPet(petPos);
			}
		}

		public void ChangeCharacterParts(int partsTID)
		{
			// Unlike the pet methods, this call does not check that the group exists.
			characterAndPetGroup.ChangeParts(partsTID);
		}

		public void TakeOffParts(Shared.ItemInfo partsItemInfo)
		{
			if (partsItemInfo != null)
			{
				characterAndPetGroup.TakeOffParts(partsItemInfo);
			}
		}
	}
}
