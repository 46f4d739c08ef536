/*
 * Plays the reveal animation shown after buying pets. SetPetData stores a copy of the pet IDs and
 * a completion callback. The ActivePet coroutine then shows the pets one at a time: it spawns
 * effects, loads the pet's asset bundle, shows the model with its grade star and name, and
 * destroys the model before moving on. ClickSkip instead opens a ShopPetSkipEffect screen that
 * lists all pets as cards. Both paths end in the same callback. While either reveal screen is
 * enabled, the global IsNoBackKey flag is held true.
 */
using LANLETEC;
using UnityEngine;
using System.Collections;
using System;

// 펫 구매시 효과 연출

namespace LANLETEC
{
    public class ShopPetGambleEffectAnim : UIBaseRoot
    {
        /// <summary>
        /// Callback type fired when the reveal ends, either after the last pet or on skip.
        /// </summary>
        public delegate void OnOk();

        OnOk onDelegate;

        Animation animation;
        Animation petNewAnim;

        GameObject petPosition;
        GameObject effectPosition;

        /// <summary>
        /// Private copy of the pet IDs, set to null once ActivePet has shown them all.
        /// </summary>
        int[] newPetTIDs;

        UILabel petName;
        UILabel petCountLabel;
        UIImageButton skipButton;

        /// <summary>
        /// One star object per grade; grade g is shown by gradeStar[g - 1].
        /// </summary>
        GameObject[] gradeStar = new GameObject[5];

        protected override void OnCreate()
        {
            animation = gameObject.GetComponent<Animation>();

            petPosition = transform.Find("Camera(3D)/petPosition").gameObject;
            effectPosition = transform.Find("Camera(3D)/effectPostion").gameObject;

            for (int i = 0; i < gradeStar.Length; i++)
            {
                gradeStar[i] = transform.Find(string.Format("Camera/View/Anchor_Center/container/grade_star{0}", i + 1)).gameObject;
                gradeStar[i].gameObject.SetActive(false);
            }

            petName = transform.Find("Camera/View/Anchor_Center/Name").GetComponent<UILabel>();
            petName.text = string.Empty;
            petCountLabel = transform.Find("Camera/View/Anchor_Center/Count").GetComponent<UILabel>();

            skipButton = SetChildButtonMessage("Camera/View/Anchor_Center/Skip", "ClickSkip").GetComponent<UIImageButton>();
            // Skip stays disabled until ActivePet finds more than one pet to show.
            skipButton.isEnabled = false;
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // The back key is blocked while this screen is enabled; OnDisable releases it.
            KGlobalData.Ins.IsNoBackKey = true;
        }

        private void OnDisable()
        {
            KGlobalData.Ins.IsNoBackKey = false;
        }

        public void SetPetData(int[] petTIDs, OnOk onMessage)
        {
            // The IDs are copied, so later changes to the caller's array don't alter the sequence
            // being shown.
            newPetTIDs = new int[petTIDs.Length];

            petTIDs.CopyTo(newPetTIDs, 0);

            onDelegate = onMessage;
            // The counter starts at zero, so three pets show "0/3" until the first one appears.
            petCountLabel.text = string.Format("{0}/{1}", 0, newPetTIDs.Length);
        }

        /// <summary>
        /// Builds the pet UI at the record's own level. The pose is copied from petPosition before
        /// parenting, so the model sits exactly on the anchor and then moves with it.
        /// </summary>
        public UIPet CreatePet(RecPetTable petTable)
        {
            UIPet uiItem = CUIHomeManager.Ins.CreateUIPetEx(petTable, petTable.CharLv, IxroLiaHUDAgency.CreateCommonHomeHUDAgency());

            uiItem.tag = "Pet";
            uiItem.transform.position = petPosition.transform.position;
            uiItem.transform.rotation = petPosition.transform.rotation;
            uiItem.transform.parent = petPosition.transform;

            return uiItem;
        }

        /// <summary>
        /// Hides every star and then shows only the one for the grade, so valid grades are 0 to 5.
        /// Grade 3 shows gradeStar[2], and 0 leaves all stars hidden.
        /// </summary>
        public void SetGradeStart(int grade)
        {
            for (int i = 0; i < gradeStar.Length; i++)
            {
                gradeStar[i].gameObject.SetActive(false);
            }

            if (grade > 0)
            {
                gradeStar[grade - 1].gameObject.SetActive(true);
                // The tweens are rewound and re-enabled, so the star animates again each time it
                // is shown.
                TweenScale[] scaleTween = gradeStar[grade - 1].GetComponentsInChildren<TweenScale>();
                TweenRotation[] rotateTween = gradeStar[grade - 1].GetComponentsInChildren<TweenRotation>();
                for (int i = 0; i < scaleTween.Length; i++)
                {
                    scaleTween[i].ResetToBeginning();
                    scaleTween[i].enabled = true;
                }
                for (int i = 0; i < rotateTween.Length; i++)
                {
                    rotateTween[i].ResetToBeginning();
                    rotateTween[i].enabled = true;
                }
            }
        }

        IEnumerator ActivePet()
        {
            // The skip button only makes sense for multi-pet purchases.
            if (newPetTIDs.Length > 1)
            {
                skipButton.isEnabled = true;
            }

            for (int i = 0; i < newPetTIDs.Length;i++ )
            {
                // Per pet, the steps are a grade-based ray effect, 0.4 s, a second effect, 0.3 s,
                // a counter update, a bundle load and the model, 0.6 s, then the star and name.
                RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(newPetTIDs[i]);

                // effect
                KFXResourceLoader.CreateFX(string.Format("FX/Common/Home/Pet_Upgrade_Ray_0{0}_FX01", petTable.Grade),
                    petPosition.transform.position, Quaternion.identity);
                yield return new WaitForSeconds(0.4f);

                KFXResourceLoader.CreateFX("FX/Common/Home/Pet_Upgrade_New_FX02",
                               effectPosition.transform.position, Quaternion.identity);
                yield return new WaitForSeconds(0.3f);

                petCountLabel.text = string.Format("{0}/{1}", i + 1, newPetTIDs.Length);
                // Pet Active
                yield return StartCoroutine(ABI.AssetBundleMgr.LoadPet(petTable.PrefabFolder));

                // The model is created only after the bundle load coroutine completes. The bundle
                // is unloaded right after the instance exists.
                UIPet petNewModel = CreatePet(petTable);
                ABI.AssetBundleMgr.UnloadPetAssetBundle(petTable.PrefabFolder);

                petNewAnim = petNewModel.GetComponentInChildren<Animation>();
                petNewAnim.Play("Idle");

                yield return new WaitForSeconds(0.6f);
                SetGradeStart(petTable.Grade);
                petName.text = petTable.Name;

                // Waits until the Idle clip stops before switching to Stand.
                while (petNewAnim.isPlaying == true)
                {
                    yield return null;
                }

                petNewAnim.Play("Stand");

                yield return new WaitForSeconds(1f);
                // After a 1 s hold, the model, star and name are cleared so the next pet starts on
                // an empty stage.
                DestroyObject(petNewModel.gameObject);
                petNewModel = null;
                
                SetGradeStart(0);
                petName.text = string.Empty;
            }

            newPetTIDs = null;

            // Runs once, after the last pet, and only if a callback was set.
            if (onDelegate != null)
            {
                onDelegate();
            }
        }

        /// <summary>
        /// Instantiates the summary prefab off-screen at (-10, -10, 0) and fills it with the stored
        /// IDs. It then hands control to the callback, or destroys this screen when there is none.
        /// </summary>
        public void ClickSkip()
        {
            UnityEngine.Object prefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Store/StoreBuyGroupPet_Effect", false);
            ShopPetSkipEffect skipEffect = ((GameObject)Instantiate(prefab, new Vector3(-10, -10, 0), Quaternion.identity)).AddComponent<ShopPetSkipEffect>();
            skipEffect.SetData(newPetTIDs);

            if (onDelegate != null)
            {
                onDelegate();
            }
            else
            {
                DestroyObject(gameObject);
            }
        }
    }

    /// <summary>
    /// Summary screen that shows up to 11 pets as cards, each with a slot and a name label.
    /// </summary>
    public class ShopPetSkipEffect : UIBaseRoot
    {
        UIPetInvnSlot[] petSlots = new UIPetInvnSlot[11];
        UILabel[] petNames = new UILabel[11];

        protected override void OnCreate()
        {
           for (int i = 0; i < petSlots.Length;i++ )
           {
               // The cards are found by the names "Pet Card0" through "Pet Card10".
               petSlots[i] = transform.Find(string.Format("Camera/View/Anchor_Center/Pet Card{0}/Pet_PetSlot", i)).gameObject.AddComponent<UIPetInvnSlot>();
               petNames[i] = transform.Find(string.Format("Camera/View/Anchor_Center/Pet Card{0}/PetName", i)).GetComponent<UILabel>();
           }

           SetChildButtonMessage("Camera/View/Anchor_Bottom/ok_btn", "ClickOK");
        }

        public void SetData(int[] petTIDs)
        {
            // Fills cards from index 0 upward, so at most 11 IDs fit.
            for (int i = 0; i < petTIDs.Length; i++)
            {
                RecPetTable petTable = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTIDs[i]);
                petSlots[i].SetSlotTableData(petTable);
                petNames[i].text = petTable.Name;
            }
        }

        public void ClickOK()
        {
            petSlots = null;
            petNames = null;
            
            DestroyObject(gameObject);
        }
    }

    /// <summary>
    /// Holds a purchase SKU and its price, which default to an empty string and zero.
    /// </summary>
    public class PurchaseData
    {
        public string purchaseSKU = string.Empty;
        public double productPrice = 0;
    }
}
