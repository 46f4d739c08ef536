/*
 * Keeps one shared network-wait popup in a static property. Open loads and instantiates the prefab
 * on first use and afterwards only reactivates it. Close deactivates it without destroying it.
 * IsActive reports false until the popup has been created, and while it is hidden.
 */
using UnityEngine;

namespace LANLETEC
{
    public sealed class UINetWaitPopup
    {
        public static UINetLoadingPopup UINetLoadingPopup { get; private set; }

        public static void Open()
        {
            // Also true once the instance is destroyed, since Unity's == treats destroyed objects
            // as null, so the popup is then built again.
            if (UINetLoadingPopup == null)
            {
                GameObject tmpPrefab = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Popups/NetWaitPopup") as GameObject;
                Vector3 tmpPosition = new Vector3(-20.0f, -20.0f, 0.0f);
                GameObject tmpObject = (GameObject)GameObject.Instantiate(tmpPrefab, tmpPosition, Quaternion.identity);
                UINetLoadingPopup = tmpObject.GetComponent<UINetLoadingPopup>();
                // A prefab without the popup component gets one, as the other UI loaders do.
                if (UINetLoadingPopup == null)
                    UINetLoadingPopup = tmpObject.AddComponent<UINetLoadingPopup>();
            }

            // Runs on every Open, whether the popup was just created or reused.
            UINetLoadingPopup.gameObject.SetActive(true);
        }

        public static void Close()
        {
            if (UINetLoadingPopup != null)
                UINetLoadingPopup.gameObject.SetActive(false);
        }

        public static bool IsActive()
        {
            return UINetLoadingPopup != null && UINetLoadingPopup.gameObject.activeSelf;
        }
    }

}
