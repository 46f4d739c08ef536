/*
 * Two parts of the pet upgrade screen. UIPetUpgradeGroup builds 3D models of the pet before and
 * after the upgrade under one anchor, shows the old grade stars and keeps the new model hidden.
 * HideOldPet and the ActiveNewPet coroutine then swap which model is seen. IsEnd reports whether
 * the group's Animation is still playing, and the back key is blocked while the group is enabled.
 * UIPetUpgradeSlot shows a pet's icon, level, name and grade, or a blank slot when there is no pet
 * record.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Net;

namespace LANLETEC{
	public class UIPetUpgradeGroup : UIBaseRoot{
		/// <summary>
		/// `new` hides the inherited Component.animation member with this cached reference.
		/// </summary>
		private new Animation animation;
		private UIPet petOldModel;
		private UIPet petNewModel;
		private Animation petNewAnim;
		private GameObject petPosition;
		private RecPetTable petNewTable;
		private GameObject[] gradeStar = new GameObject[5];

		public bool IsEnd{
			get{
				// A missing Animation counts as finished.
				if(animation == null){
					return true;
				}
				if(animation.isPlaying == true){
					return false;
				}
				return true;
			}
		}

		protected override void OnCreate(){
			animation = gameObject.GetComponent<Animation>();
			petPosition = transform.Find("Camera(3D)/petPosition").gameObject;
			for(int i = 0; i < gradeStar.Length; ++i){
				gradeStar[i] = transform.Find(string.Format("Camera/View/Anchor_Center/container/grade_star{0}", i + 1)).gameObject;
				// Stars start hidden until SetPetData shows the old grade.
				gradeStar[i].gameObject.SetActive(false);
			}
		}

		private void OnDisable(){
			// Pairs with OnEnable, so the back key is blocked only while this group is active.
			KGlobalData.Ins.IsNoBackKey = false;
		}

		protected override void OnEnable(){
			base.OnEnable();
			KGlobalData.Ins.IsNoBackKey = true;
		}

		public void SetPetData(Shared.DbPetData petOldData, Shared.DbPetData petNewData){
			// Destroys models from an earlier call so repeated calls don't leave extra pets under
			// the anchor.
			if(petOldModel != null){
				Destroy(petOldModel.gameObject);
				petOldModel = null;
			}

			if(petNewModel != null){
				Destroy(petNewModel.gameObject);
				petNewModel = null;
			}

			RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petOldData.PetTID);
			petOldModel = CUIHomeManager.Ins.CreateUIPetEx(petTable, petOldData.Level, IxroLiaHUDAgency.CreateCommonHomeHUDAgency());
			petOldModel.tag = "Pet";
			petOldModel.transform.position = petPosition.transform.position;
			petOldModel.transform.rotation = petPosition.transform.rotation;
			// The pose is copied before parenting, and Unity's parent setter keeps the world pose,
			// so the model sits exactly on the anchor.
			petOldModel.transform.parent = petPosition.transform;

			// Stars show the old grade until ActiveNewPet switches them to the new one.
			SetGradeStart(petTable.Grade);

			petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petNewData.PetTID);
			petNewModel = CUIHomeManager.Ins.CreateUIPetEx(petTable, petNewData.Level, IxroLiaHUDAgency.CreateCommonHomeHUDAgency());
			petNewModel.tag = "Pet";
			petNewModel.transform.position = petPosition.transform.position;
			petNewModel.transform.rotation = petPosition.transform.rotation;
			petNewModel.transform.parent = petPosition.transform;

			// The Animation is fetched before the model is hidden, and ActiveNewPet plays it
			// later.
			petNewAnim = petNewModel.GetComponentInChildren<Animation>();
			petNewModel.gameObject.SetActive(false);
			petNewTable = petTable;
		}

		public void SetGradeStart(int grade){
			for(int i = 0; i < gradeStar.Length; ++i){
				if(i < grade){
					gradeStar[i].gameObject.SetActive(true);
				}else{
					gradeStar[i].gameObject.SetActive(false);
				}
			}
		}

		public void HideOldPet(){
			if(petOldModel != null){
				petOldModel.gameObject.SetActive(false);
			}
		}

		private IEnumerator ActiveNewPet(){
			if(petNewModel != null){
				petNewModel.gameObject.SetActive(true);
				SetGradeStart(petNewTable.Grade);
				// Waits one frame after activating the model before playing "Idle".
				yield return null;
				petNewAnim.Play("Idle");
			}
		}
	}

	public class UIPetUpgradeSlot : UIBaseRoot{
		private GameObject[] grade = new GameObject[KGlobalData.GRADE_MAX];
		private UISprite petIcon;
		private UILabel petLevel;
		private UILabel petName;

		protected override void OnCreate(){
			petIcon = transform.Find("Icon").GetComponent<UISprite>();
			petLevel = transform.Find("Level_Value").GetComponent<UILabel>();
			petName = transform.Find("Name_Value").GetComponent<UILabel>();
                        
			for(int i = 0; i < grade.Length; ++i){
				grade[i] = transform.Find(string.Format("Grade/{0}", i + 1)).gameObject;
			}
		}

		public void SetSlotData(Shared.DbPetData dbPetData){
			RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(dbPetData.PetTID);
			// Delegates to the table overload with the level cast to int.
			SetSlotData(petTable, (int)dbPetData.Level);
		}

		public void SetSlotData(RecPetTable petTable, int level){
			// A null record leaves an empty slot instead of failing.
			if(petTable == null){
				NoneSlot();
				return;
			}

			petIcon.gameObject.SetActive(true);
			petIcon.spriteName = petTable.PetIcon;

			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("Lv.{0}", level);
			petLevel.text = stringBuilder.ToString();

			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.Append(petTable.Name);
			petName.text = stringBuilder.ToString();

			for(int i = 0; i < grade.Length; ++i){
				// Shows the first petTable.Grade stars, capped by the array's GRADE_MAX length.
				if(i < petTable.Grade){
					grade[i].gameObject.SetActive(true);
				}else{
					grade[i].gameObject.SetActive(false);
				}
			}
		}

		public void NoneSlot(){
			petIcon.gameObject.SetActive(false);
			petName.text = string.Empty;

			for(int i = 0; i < grade.Length; ++i){
				grade[i].gameObject.SetActive(false);
			}
		}
	}
}
