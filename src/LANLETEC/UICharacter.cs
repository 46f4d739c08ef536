/*
 * Shows a player character in a UI scene that the user can spin with a mouse drag. Outside the
 * create-and-select home state, it also plays an idle animation every few seconds. OnUpdate runs a
 * two-state drag: a press that raycasts onto this character's own collider enters rotate mode, and
 * later frames turn it by horizontal mouse movement until release.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace LANLETEC
{
    public class UICharacter : KPlayerCharacter
    {
        public IxroLiaHUD HomeHUD = null;
		public Camera charCamera = null;

		/// <summary>
		/// True while a drag that started on this character is rotating it. selectCharacter and
		/// inputPosition are only meaningful while it is set.
		/// </summary>
		private bool bSelectCharacter = false;
		private KCharacter selectCharacter = null;
		private Vector3 inputPosition = Vector3.zero;

        #region main_function
        protected override void OnFinalize()
        {
            DestroyShadow();
            stringBuilder = null;
        }

        protected override void OnInitialize()
        {
            if (displayCharInfo != null)
            {
                playerAnimState.Init(displayCharInfo.CharDisplayInfo.Class);
            }
			
			// 캐릭터 선택상태 초기화
			bSelectCharacter = false;

            if (CUIHomeManager.Ins.HomeState != HOMESTATE.STATE_CHAR_CREATEANDSELECT)
            {
                StartCoroutine("ReAction");
            }
        }

        protected override void OnUpdate(float deltaTime)
        {
			// 카메라 없는지 확인
            if (charCamera == null)
            {
                return;
            }
			
			// 선택되지 않았는데 마우스버튼 다운되었음
			if ( bSelectCharacter == false && Input.GetMouseButtonDown(0) )
			{
				// 마우스 위치 저장
				inputPosition = Input.mousePosition;
		
				// 터치가 제대로 되었는지 체크
				RaycastHit hit;
				// Only a hit on a "Player"-tagged collider whose KCharacter is this instance
				// starts a drag, so with several characters on screen each reacts only to presses
				// on itself.
				Ray ray = charCamera.ScreenPointToRay(inputPosition);
				
				// 충돌 체크
				if ( Physics.Raycast(ray, out hit) == true && hit.collider.tag == "Player" )
				{
					// 충돌 객체
					selectCharacter = hit.collider.GetComponent <KCharacter>();
					
					// 충돌 객체도 플레이어라면 
					if ( selectCharacter == this )
					{
						// 방향 설정 모드
						bSelectCharacter = true;
					}
				}
			}
			else if ( bSelectCharacter == true && selectCharacter != null )
			{
                    // Yaw changes by -0.5 degrees per pixel of horizontal movement since the last
                    // frame, so a 40 px drag right turns it -20 degrees. The rotation is
                    // premultiplied, so it turns about the parent's Y axis. inputPosition is then
                    // reset so the next frame measures only new movement.
                    Vector3 deltaPos = (Input.mousePosition - inputPosition);
                    selectCharacter.gameObject.transform.localRotation = Quaternion.Euler(0f, -0.5f * deltaPos.x * 1.0f, 0f) * selectCharacter.gameObject.transform.localRotation;
                    inputPosition = Input.mousePosition;
                // 마우스 버튼 업인 경우
                if (Input.GetMouseButtonUp(0) == true)
                {
                    bSelectCharacter = false;
                    selectCharacter = null;
                }
			}  
        }

        public void SetSilhouette(Color color)
        {
            Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renderers.Length; i++)
            {
                for (int j = 0; j < renderers[i].materials.Length; j++)
                {
                    // Reading Renderer.materials gives each renderer its own material instances,
                    // so the tint applies to this character alone.
                    renderers[i].materials[j].SetColor("_Color", color);
                }
            }
        }

        /// <summary>
        /// Loops for the object's lifetime: waits 5 to 7 seconds, plays Idle, yields each frame
        /// until Idle stops, then returns to Stand.
        /// </summary>
        private IEnumerator ReAction()
        {
            while (true)
            {
                yield return new WaitForSeconds(5.0f + Random.Range(0.0f, 2.0f));
                playerAnimState.PlayAnimation("Idle");

                while (playerAnimState.IsPlaying("Idle"))
                {
                    yield return 0;
                }

                playerAnimState.PlayAnimation("Stand");
            }
        }

        #endregion
    }
}
