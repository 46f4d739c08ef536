/*
 * Lazy singleton overlay that shows a bobbing player marker over a chosen target. Ins returns the
 * instance in the scene, or instantiates one from a bundle if none exists. After the application
 * starts quitting, Ins only returns what it already holds. Awake loads the marker prefab.
 * SetShowPlayer creates the marker once and moves it over the target, then starts its up-and-down
 * tween through ShowPlayer. HidePlayer, DestroyPlayer and IsShowPlayer act on that same marker.
 */
using System;
using UnityEngine;
using ABI;

namespace LANLETEC
{
    public class UIStageSelectUpper : MonoBehaviour
    {
        /// <summary>
        /// Set in OnApplicationQuit so that calls to Ins during shutdown do not create a new
        /// object.
        /// </summary>
        static bool IsQuit;

        static UIStageSelectUpper mInstance = null;
        public static UIStageSelectUpper Ins
        {
            get
            {
                if (IsQuit)
                {
                    return mInstance;
                }

                if (mInstance == null)
                {
                    mInstance = FindObjectOfType<UIStageSelectUpper>();
                }

                if (mInstance == null)
                {
                    UnityEngine.Object tmpObj = AssetBundleMgr.LoadBundle("UI/IxroLia/SelectStage/StageSelect_BookUpper");
                    GameObject ins = UnityEngine.Object.Instantiate(tmpObj) as GameObject;
                    mInstance = ins.GetComponent<UIStageSelectUpper>();
                }
                return mInstance;
            }
        }

        UnityEngine.Object mPlayerResObj;
        GameObject mPlayerObj;

        void Awake()
        {
            // Loaded once here; SetShowPlayer instantiates from it only when no marker exists yet.
            mPlayerResObj = AssetBundleMgr.LoadBundle("UI/IxroLia/SelectStage/StageSelect_BookPlayer");
        }

        void OnApplicationQuit()
        {
            IsQuit = true;
        }

        public void SetShowPlayer(Transform Target)
        {
            if (mPlayerObj == null)
            {
                mPlayerObj = GameObject.Instantiate(mPlayerResObj) as GameObject;

                var TweenPos = mPlayerObj.AddComponent<TweenPosition>();
                TweenPos.style = UITweener.Style.PingPong;
            }

            // The target's root and this overlay each need a child named "Camera"; the target's
            // viewport point is carried from one camera to the other.
            Camera tmpGameCam = Target.root.Find("Camera").GetComponent<Camera>();
            Camera tmpUpperCam = this.transform.Find("Camera").GetComponent<Camera>();

            Vector3 tmpViewportPos = tmpGameCam.WorldToViewportPoint(Target.position);
            Vector3 tmpWorldPos = tmpUpperCam.ViewportToWorldPoint(tmpViewportPos);

            // The marker is parented first, then given its world position; after that, local scale
            // and rotation are reset and a local offset of (50, 100) is added.
            mPlayerObj.transform.parent = this.transform.Find("View");
            mPlayerObj.transform.position = tmpWorldPos;
            mPlayerObj.transform.localScale = Vector3.one;
            mPlayerObj.transform.localRotation = Quaternion.identity;
            mPlayerObj.transform.localPosition += new Vector3(50.0f, 100.0f, 0.0f);

            UISprite tmpIcon = mPlayerObj.transform.Find("Icon").GetComponent<UISprite>();
            tmpIcon.spriteName = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class).FaceIcon;

            ShowPlayer();
        }

        public void ShowPlayer()
        {
            if (mPlayerObj != null)
            {
                mPlayerObj.SetActive(true);
                var TweenPos = mPlayerObj.GetComponent<TweenPosition>();
                TweenPos.from = mPlayerObj.transform.localPosition;
                // Subtracting (0, -5, 0) moves the end point 5 units up, e.g. local y 100
                // ping-pongs to 105.
                TweenPos.to = TweenPos.from - new Vector3(0.0f, -5.0f, 0.0f);
                // Each ShowPlayer call restarts the tween from the marker's current local
                // position.
                TweenPos.ResetToBeginning();
            }
        }

        public void HidePlayer()
        {
            if (mPlayerObj != null)
            {
                mPlayerObj.SetActive(false);
            }
        }

        public void DestroyPlayer()
        {
            if (mPlayerObj != null)
            {
                Destroy(mPlayerObj);
                // Cleared so the next SetShowPlayer builds a new marker.
                mPlayerObj = null;
            }
        }

        public bool IsShowPlayer()
        {
            if( mPlayerObj != null )
            {
                return mPlayerObj.activeSelf;
            }
            else
            {
                return false;
            }
        }
    }

}
