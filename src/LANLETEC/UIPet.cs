/*
 * Shows a pet in the UI with the same drag-to-rotate input as the character view, checking for a
 * "Pet" tag instead, and drives its Animation component directly. In normal use OnInitialize
 * attaches an animation-event component and starts a looping idle coroutine. SetEditerMode instead
 * sets up a KPetAnimState and a KSkillPetLocal and runs InitializeCommon. SetRecPetTable supplies
 * the pet table record that both the attack lookup and the editor setup read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shared;
using ABCommon;

namespace LANLETEC
{
    public class UIPet : KPetBase
    {
        public IxroLiaHUDNameTag HomeHUD = null;

        public Animation animation = null;
		public Camera petCamera = null;

		private bool bSelectPet = false;
		private KCharacter selectPet = null;
		private Vector3 inputPosition = Vector3.zero;

        public KSkillPetLocal skillPetLocal;
        public bool IsEditorMode = false;

        public void SetRecPetTable(RecPetTable petTable)
        {
            petTableData = petTable;
            // The attack record is fetched by the pet's AtkForm, so the table must be set before
            // petAttackTableData is read.
            petAttackTableData = SingletonSD<AttackTable, int, RecAttackTable>.Ins.GetRecord(petTableData.AtkForm);
        }

        #region main_function
        protected override void OnInitialize()
        {
            // Takes the first Animation on this object or its children; PlayAnimation and ReAction
            // depend on it being found.
            animation = gameObject.GetComponentInChildren<Animation>();
            if (IsEditorMode == false)
            {
                animation.gameObject.AddComponent<KPetAnimationEvents>();
                StartCoroutine("ReAction");
            }
        }

        protected override void OnFinalize()
        {
            DestroyShadow();
        }

        public void PlayAnimation(string animName, float fadeTime)
        {
            animation.CrossFade(animName, fadeTime);
        }

        public void SetEditerMode()
        {
            // This flag is set first so that OnInitialize, if it runs afterwards, neither adds a
            // second KPetAnimationEvents nor starts ReAction.
            IsEditorMode = true;

            if (animation == null)
            {
                animation = gameObject.GetComponentInChildren<Animation>();
            }

            animation.gameObject.AddComponent<KPetAnimationEvents>();
            animationState = animation.gameObject.AddComponent<KPetAnimState>();
            // Reads petTableData.TID, so the pet table must already be set, for example through
            // SetRecPetTable.
            animationState.Init(petTableData.TID);

            skillPetLocal = animation.gameObject.AddComponent<KSkillPetLocal>();

            InitializeCommon();
        }

        protected override void OnUpdate(float deltaTime)
        {
			// 카메라 없는지 확인
            if (petCamera == null)
            {
                return;
            }
			
			// 선택되지 않았는데 마우스버튼 다운되었음
			if ( bSelectPet == false && Input.GetMouseButtonDown(0) )
			{
				// 마우스 위치 저장
				inputPosition = Input.mousePosition;
		
				// 터치가 제대로 되었는지 체크
				RaycastHit hit;
				// Only a "Pet"-tagged collider whose KCharacter is this instance starts a drag.
				Ray ray = petCamera.ScreenPointToRay(inputPosition);
				
				// 충돌 체크
				if ( Physics.Raycast(ray, out hit) == true && hit.collider.tag == "Pet" )
				{
					// 충돌 객체
					selectPet = hit.collider.GetComponent <KCharacter>();
					
					// 충돌 객체도 플레이어라면 
					if ( selectPet == this )
					{
						// 방향 설정 모드
						bSelectPet = true;
					}
				}
			}
			else if ( bSelectPet == true && selectPet != null )
			{
                    // Same per-frame yaw as the character view: -0.5 degrees per pixel of
                    // horizontal movement, measured from the previous frame's mouse position.
                    Vector3 deltaPos = (Input.mousePosition - inputPosition);
                    selectPet.gameObject.transform.localRotation = Quaternion.Euler(0f, -0.5f * deltaPos.x * 1.0f, 0f) * selectPet.gameObject.transform.localRotation;
                    inputPosition = Input.mousePosition;
                // 마우스 버튼 업인 경우
                if (Input.GetMouseButtonUp(0) == true)
                {
                    bSelectPet = false;
                    selectPet = null;
                }
			}  
        }

        private IEnumerator ReAction()
        {
            while (true)
            {
                yield return new WaitForSeconds(5.0f + Random.Range(0.0f, 2.0f));
                // A fade time of zero switches clips at once. The loop waits 5 to 7 seconds, plays
                // Idle until it ends, then returns to Stand.
                animation.CrossFade("Idle", 0.0f);

                while (animation.IsPlaying("Idle"))
                {
                    yield return 0;
                }

                animation.CrossFade("Stand", 0.0f);
            }
        }
        #endregion
    }
}
