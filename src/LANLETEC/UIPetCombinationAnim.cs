/*
 * Plays the pet combination cutscene. StartEffect loads and places the two source pets and the
 * result pet, hides the result, and starts the animation. ShowCombinationEffect spawns the effect,
 * and ShowNewPet swaps the sources for the result with its name and grade star. Both need
 * StartEffect to have finished, since they read pets and newPetTable. IsPlay lets callers wait for
 * the animation to end.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LANLETEC
{
    public class UIPetCombinationAnim : UIBaseRoot
    {
        private Animation animation;
        private RecPetTable newPetTable;
        private UILabel newPetName;

        private UIPet[] pets = new UIPet[3];
        /// <summary>
        /// One star object per grade, grade_star1 to grade_star5, all hidden at start.
        /// </summary>
        private GameObject[] grades = new GameObject[5];

        public bool IsPlay { get { return animation.isPlaying; } }

        protected override void OnCreate()
        {
            animation = gameObject.GetComponent<Animation>();
            newPetName = transform.Find("Camera/View/Anchor_Center/Name").GetComponent<UILabel>();
            newPetName.text = string.Empty;

            for (int i = 0; i < 5; i++)
            {
                grades[i] = transform.Find(string.Format("Camera/View/Anchor_Center/container/grade_star{0}", i + 1)).gameObject;
                grades[i].SetActive(false);
            }
        }

        
        /// <summary>
        /// Each bundle is loaded before its pet is built. L and R are the source pets and C is the
        /// result.
        /// </summary>
        public System.Collections.IEnumerator StartEffect(int petTIDL, int petTIDR, int petTIDC)
        {
            RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTIDL);
            yield return StartCoroutine(ABI.AssetBundleMgr.LoadPet(petTable.PrefabFolder));
            pets[0] = CreatePet(petTable, transform.Find("Camera(3D)/petPositionL").gameObject.transform);

            petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTIDR);
            yield return StartCoroutine(ABI.AssetBundleMgr.LoadPet(petTable.PrefabFolder));
            pets[1] = CreatePet(petTable, transform.Find("Camera(3D)/petPositionR").gameObject.transform);

            newPetTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTIDC);
            yield return StartCoroutine(ABI.AssetBundleMgr.LoadPet(newPetTable.PrefabFolder));
            pets[2] = CreatePet(newPetTable, transform.Find("Camera(3D)/petPositionC").gameObject.transform);
            pets[2].gameObject.SetActive(false);

            animation.Play("Pet_CombinationAnim");
       
        }

        /// <summary>
        /// World position and rotation are copied before parenting, so the pet keeps that pose as a
        /// child of petPosition.
        /// </summary>
        public UIPet CreatePet(RecPetTable petTable, Transform petPosition)
        {
            UIPet pet = CUIHomeManager.Ins.CreateUIPet(petTable);
            pet.tag = "Pet";
            pet.transform.position = petPosition.transform.position;
            pet.transform.rotation = petPosition.transform.rotation;
            pet.transform.parent = petPosition.transform;

            return pet;
        }

        public void ShowCombinationEffect()
        {
            KFXResourceLoader.CreateFX("FX/Common/Home/Pet_Upgrade_New_FX02", transform.Find("Camera(3D)/EffectPosition").position, Quaternion.identity);
        }

        public void ShowNewPet()
        {
            pets[0].gameObject.SetActive(false);
            pets[1].gameObject.SetActive(false);
            newPetName.text = newPetTable.Name;

            // Grade is 1-based: grade 3 turns on grade_star3 at index 2, and only grades 1 to 5
            // fit the array.
            grades[newPetTable.Grade - 1].SetActive(true);

            pets[2].gameObject.SetActive(true);
            pets[2].GetComponentInChildren<Animation>().Play("Idle");
        }
    }
}
