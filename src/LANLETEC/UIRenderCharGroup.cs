/*
 * Shows one character model and up to two pet models (main and sub) through a dedicated UI camera
 * on the home and equipment screens. OnCreate looks up the camera, the spawn points and three
 * camera anchor transforms under this object. CreateUICharacter and the CreateUIPet overloads
 * spawn models through the home manager, park them under their spawn points and hand them the
 * shared camera. SetCamera glides that camera between anchors in a coroutine, and ChangeParts and
 * TakeOffParts filter item records before changing the character's equipment. Pets are destroyed
 * whenever the object is disabled; the character and pets are destroyed with it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace LANLETEC
{
    /// <summary>
    /// 
    /// 집, 장비 창에서 표시되는 캐릭터 (UI카메라에서 표시됨) 입니다.
    /// 
    /// </summary>

    //-------------------------------------------------------------------
    public class UIRenderCharGroup : UIBaseRoot
    {
        const string OBJECT_NAME = "UI3DCharGroup";

        private Camera charCamera;

        private UICharacter myUIChar;

        /// <summary>
        /// Slot 0 holds the main pet and slot 1 the sub pet, and every access indexes it with
        /// (int)petPos - 1, so a PETPOSITION value of 1 picks slot 0, 2 picks slot 1, and any other
        /// value throws IndexOutOfRangeException.
        /// </summary>
        private UIPet[] myUIPet = new UIPet[ 2 ]; // main, Sub

        private GameObject charSpawnPos;
        /// <summary>
        /// Parallel to myUIPet: the pet in slot N is placed at and parented under petSpawnPos[N].
        /// </summary>
        private GameObject[] petSpawnPos = new GameObject[ 2 ]; // Main, sub

        /// <summary>
        /// The camera and these anchors are direct children of this object, so copying an anchor's
        /// local position and rotation onto the camera puts the camera exactly at the anchor.
        /// </summary>
        private Transform charCamPos;
        private Transform petCamPos;
        private Transform lobbyCamPos;

        public UIRenderCharGroup()
        {
        }

        //--------------------------------------------
        public UICharacter MyUICharacter
        {
            get { return myUIChar; }
        }
        //--------------------------------------------
        public bool IsActive
        {
            get
            {
                // Uses activeSelf, so this can be true while a parent object is inactive.
                return gameObject.activeSelf;
            }
        }
        //--------------------------------------------
        protected override void OnCreate()
        {
            gameObject.name = OBJECT_NAME;

            // FindChild only searches direct children and returns null for a missing name, so the
            // member access after each lookup throws if the prefab lacks that child.
            charCamera = transform.FindChild("Camera").GetComponent< Camera >();
            charSpawnPos = transform.FindChild("CharacterSpawnPos").gameObject;
            petSpawnPos[ 0 ] = transform.FindChild("PetSpawnPos").gameObject;
            petSpawnPos[ 1 ] = transform.FindChild("PetSpawnSubPos").gameObject;

            charCamPos = transform.FindChild("charCamPos");
            petCamPos = transform.FindChild("petCamPos");
            lobbyCamPos = transform.FindChild("lobbyCamPos");

            //카메라 위치 초기화
            charCamera.transform.localPosition = lobbyCamPos.transform.localPosition;

            // Hides the UI and SystemUI layers from this camera so it draws only the 3D models;
            // NameToLayer returns -1 for an unknown name, and 1 << -1 becomes bit 31 in C#, so
            // only that bit would be excluded.
            charCamera.cullingMask = ~((1 << LayerMask.NameToLayer("UI")) | (1 << LayerMask.NameToLayer("SystemUI")));
        }

        //--------------------------------------------
        void OnDisable()
        {
            //집에서 나가면 생성한 펫을 삭제한다
            DestroyPet();
        }
        //--------------------------------------------
        void OnDestroy()
        {
            // Clearing the reference after destruction keeps ActiveGroup and ChangeParts from
            // touching a destroyed character.
            if( myUIChar != null )
            {
                UnityEngine.Object.DestroyObject(myUIChar.gameObject);
                myUIChar = null;
            }
            
            DestroyPet();
            // Must come after DestroyPet, which indexes the array.
            myUIPet = null;
        }
        //--------------------------------------------
        private void DestroyPet()
        {
            // Each slot is cleared independently, so a missing main pet does not stop the sub pet
            // from being removed.
            if( myUIPet[ 0 ] != null )
            {
                UnityEngine.Object.DestroyObject(myUIPet[ 0 ].gameObject);
                myUIPet[ 0 ] = null;
            }
            if( myUIPet[ 1 ] != null )
            {
                UnityEngine.Object.DestroyObject(myUIPet[ 1 ].gameObject);
                myUIPet[ 1 ] = null;
            }
        }
        //--------------------------------------------
        public void ActiveGroup(bool active)
        {
            // Sets the character's own active flag as well as the group's; deactivating the group
            // also triggers OnDisable, which destroys the pets but keeps the character.
            if( myUIChar != null )
            {
                myUIChar.gameObject.SetActive(active);
            }

            gameObject.SetActive(active);
        }
        //--------------------------------------------
        //렌더카메라 연출.
        public void SetCamera(HOMESTATE state)
        {
            // Unity cannot start a coroutine on an inactive GameObject, so camera moves requested
            // while hidden are dropped.
            if( gameObject.activeSelf == false )
            {
                return;
            }
            
            // The pet inventory uses the pet anchor, the item inventory uses the character anchor,
            // and every other state returns to the lobby anchor.
            if( state == HOMESTATE.STATE_PETINVEN )
            {
                StartCoroutine(CameraWork(petCamPos));
            }
            else if( state == HOMESTATE.STATE_ITEMINVEN )
            {
                StartCoroutine(CameraWork(charCamPos));
            }
            else
            {
                StartCoroutine(CameraWork(lobbyCamPos));
            }
        }
        //--------------------------------------------
        public void ActiveCamera( bool camActive )
        {
            if( charCamera != null )
            {
                charCamera.gameObject.SetActive(camActive);
            }
        }
        //--------------------------------------------
        IEnumerator CameraWork( Transform targetTransform )
        {
            // The start pose is captured once, so each frame interpolates from the same origin;
            // moveTime rises by deltaTime * 2.5, giving about 0.4 s, for example roughly 24 frames
            // at 60 fps with steps of about 0.042.
            float moveTime = 0;
            Vector3 currentPos = charCamera.transform.localPosition;
            Quaternion currentQuat = charCamera.transform.localRotation;

            while( moveTime < 1 )
            {
                moveTime += KTime.deltaTime * 2.5f;

                // Vector3.Lerp and Quaternion.Lerp clamp t to [0,1], so the last step cannot
                // overshoot even if moveTime passes 1.
                charCamera.transform.localPosition = Vector3.Lerp(currentPos, targetTransform.localPosition, moveTime);
                charCamera.transform.localRotation = Quaternion.Lerp(currentQuat, targetTransform.localRotation, moveTime);

                yield return null;
            }
            
            //오차룰 인한 마무리.
            charCamera.transform.localPosition = targetTransform.localPosition;
            charCamera.transform.localRotation = targetTransform.localRotation;
        }
        //--------------------------------------------
        public void CreateUICharacter(Shared.DisplayCharInfo charInfo)
        {
            // Unity's bool conversion is false for destroyed objects as well as null, so any
            // previous character is destroyed before a new one is made.
            if(myUIChar)
            {
                UnityEngine.Object.DestroyObject(myUIChar.gameObject);
                myUIChar = null;
            }

            if(!myUIChar)
            {
                //HUD 사용값 없음
                myUIChar = LANLETEC.CUIHomeManager.Ins.CreateUICharacterEx(charInfo, IxroLiaHUDAgency.CreateCommonHomeHUDAgency());
                myUIChar.tag = "Player";
                myUIChar.transform.position = charSpawnPos.transform.position;
                myUIChar.transform.rotation = charSpawnPos.transform.rotation;
                // World position and rotation are set before parenting, and the parent setter
                // keeps the world pose, so the model ends up with no offset from the spawn point.
                myUIChar.transform.parent = charSpawnPos.transform;
                myUIChar.charCamera = charCamera;
            }
        }
        //--------------------------------------------
        public void ChangeParts(int partsTID)
        {
            if(myUIChar)
            {
                // An item must pass every filter in turn: its class must match the character's job
                // or be CLASS_PUBLIC, its type must be Parts or Costume, and its kind must not be
                // either of the two excluded weapon kinds. Weapon kind then goes to AttachWeapon,
                // and every other kind goes to AttachParts.
                RecItemTable ItemInfo = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(partsTID);

                if ((int)myUIChar.Job != ItemInfo.Class &&
                    ItemInfo.Class != KPlayerCharacter.CLASS_PUBLIC)
                {
                    return;
                }

                if( ItemInfo.Type != (byte)Shared.eItemType.Parts && ItemInfo.Type != (byte)Shared.eItemType.Costume )
                {
                    return;
                }

                if( ItemInfo.Kind == (byte)Shared.eEquipType.ET_WEAPON_SHOP_BANG ||
                    ItemInfo.Kind == (byte)Shared.eEquipType.ET_WEAPON_PSYCHIC )
                {
                    return;
                }

                if( ItemInfo.Kind == (byte)Shared.eEquipType.Weapon )
                {
                    myUIChar.AttachWeapon(ItemInfo.ItemPrefab);
                    return;
                }

                myUIChar.AttachParts((Shared.eEquipType)ItemInfo.Kind, ItemInfo.ItemPrefab);
            }
        }        
        //--------------------------------------------
        public void TakeOffParts(Shared.ItemInfo partsItemInfo)
        {
            if( myUIChar )
            {
                // Unlike ChangeParts there is no class check, and a Weapon-kind item reaches
                // DetachParts with its kind rather than a separate weapon call.
                RecItemTable ItemInfo = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(partsItemInfo.ItemTID);

                if( ItemInfo.Type != (byte)Shared.eItemType.Parts && ItemInfo.Type != (byte)Shared.eItemType.Costume )
                {
                    return;
                }

                if( ItemInfo.Kind == (byte)Shared.eEquipType.ET_WEAPON_SHOP_BANG ||
                    ItemInfo.Kind == (byte)Shared.eEquipType.ET_WEAPON_PSYCHIC )
                {
                    return;
                }

                myUIChar.DetachParts((Shared.eEquipType)ItemInfo.Kind);
            }
        }
        //--------------------------------------------
        public void CreateUIPet(Shared.DbPetData petData, PETPOSITION petPos)
        {
            // The slot is emptied before the null check, so passing null petData simply removes
            // the pet in that position; the load itself runs in the background and is not awaited
            // here.
            if( myUIPet[ (int)petPos - 1 ] != null )
            {
                UnityEngine.Object.DestroyObject(myUIPet[ (int)petPos - 1 ].gameObject);
                myUIPet[ (int)petPos - 1 ] = null;
            }

            if ( petData == null )
            {
                return;
            }

            StartCoroutine(PetLoadAsync(petData, petPos));
        }
        //--------------------------------------------
        public IEnumerator CreateUIPet(Shared.DbPetData mainPetData, Shared.DbPetData subPetData)
        {
            Debug.Log("CreateUIPet1 MainPet:" + mainPetData + "   SubPet:" + subPetData);
            // The main slot is always cleared, but the main pet is loaded only when mainPetData
            // is set, since PetLoadAsync reads petData.PetTID without a null check.
            if( myUIPet[ 0 ] != null )
            {
                UnityEngine.Object.DestroyObject(myUIPet[ 0 ].gameObject);
                myUIPet[ 0 ] = null;
            }
            Debug.Log("CreateUIPet2");
            if( mainPetData != null )
            {
                yield return StartCoroutine(PetLoadAsync(mainPetData, PETPOSITION.MAIN));
            }
            Debug.Log("CreateUIPet3");
            // Unlike the main slot, the sub slot is cleared only when new sub data is given, so a
            // null subPetData keeps the existing sub pet; the sub pet loads only after the main
            // load finishes.
            if( subPetData != null )
            {
                if( myUIPet[ 1 ] != null )
                {
                    UnityEngine.Object.DestroyObject(myUIPet[ 1 ].gameObject);
                    myUIPet[ 1 ] = null;
                }
                Debug.Log("CreateUIPet4");
                yield return StartCoroutine(PetLoadAsync(subPetData, PETPOSITION.SUB));
            }
            Debug.Log("CreateUIPet4");
        }
        //--------------------------------------------
        public void RemoveUIPet(PETPOSITION petPos)
        {
            // Removes only the given position's pet and leaves the other slot alone.
            if( myUIPet[ (int)petPos - 1 ] != null )
            {
                UnityEngine.Object.DestroyObject(myUIPet[ (int)petPos - 1 ].gameObject);
                myUIPet[ (int)petPos - 1 ] = null;
            }
        }
        //--------------------------------------------
        IEnumerator PetLoadAsync(Shared.DbPetData petData, PETPOSITION petPos)
        {
            Debug.Log("PetLoadAsync1 PetData:" + petData + " Pet TID:" + petData.PetTID);
            // Looks up the pet record, waits for its asset bundle, instantiates the pet into the
            // slot, places it like the character, and then unloads the bundle.
            RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petData.PetTID);
            Debug.Log("PetLoadAsync2 RecPetTable:" + petTable);
            yield return StartCoroutine(ABI.AssetBundleMgr.LoadPet(petTable.PrefabFolder));
            Debug.Log("PetLoadAsync3 ABI.AssetBundleMgr.LoadPet");
            // The slot is checked again after the bundle wait because another load for the same
            // position may have filled it meanwhile.
            if( myUIPet[ (int)petPos - 1 ] != null )
            {
                UnityEngine.Object.DestroyObject(myUIPet[ (int)petPos - 1 ].gameObject);
            }
            //HUD 사용 x
            myUIPet[ (int)petPos - 1 ] = LANLETEC.CUIHomeManager.Ins.CreateUIPetEx(petTable, petData.Level, IxroLiaHUDAgency.CreateCommonHomeHUDAgency());
            Debug.Log("PetLoadAsync4 myUIPet:" + myUIPet[ (int)petPos - 1 ]);

            // CreateUIPetEx can return null, in which case nothing is placed, but the bundle is
            // still unloaded below.
            if( myUIPet[ (int)petPos - 1 ] != null )
            {
                myUIPet[ (int)petPos - 1 ].tag = "Pet";
                myUIPet[ (int)petPos - 1 ].transform.position = petSpawnPos[ (int)petPos - 1 ].transform.position;
                myUIPet[ (int)petPos - 1 ].transform.rotation = petSpawnPos[ (int)petPos - 1 ].transform.rotation;
                myUIPet[ (int)petPos - 1 ].transform.parent = petSpawnPos[ (int)petPos - 1 ].transform;
                myUIPet[ (int)petPos - 1 ].petCamera = charCamera;
                myUIPet[ (int)petPos - 1 ].SetPetData(petData);
            }
            Debug.Log("PetLoadAsync5");

            ABI.AssetBundleMgr.UnloadPetAssetBundle(petTable.PrefabFolder);
            Debug.Log("PetLoadAsync6");
        }
    }
    //-------------------------------------------------------------------
}
