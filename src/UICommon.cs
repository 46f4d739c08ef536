/*
 * Holds small NGUI helpers and four registries that show and hide groups of UI objects by index or
 * path. UIUtils adds a screen-sized back collider and a double lerp. UIXFx, UIXLock and UIXSel
 * each keep a list of transforms registered with Add, whose return value is the entry's index, and
 * find entries again by path with FindIndex. They differ only in how they show entries. UIXTab
 * remembers each tab button's sprites so that a click can show one tab as pressed and restore the
 * rest.
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using ABCommon;
using Shared;
using LANLETEC.KSAsyncWorkers;

public sealed class UIUtils
{
    public static void AttachBackBoxCollider(GameObject target)
    {
        AttachBackBoxCollider(target, true, true);
    }

    public static void AttachBackBoxCollider(GameObject target, bool center)
    {
        AttachBackBoxCollider(target, center, true);
    }

	/// <summary>
	/// Reuses an existing BoxCollider or adds one, then sets it to a fixed 800 by 480 size at z -1
	/// relative to the target.
	/// </summary>
	public static void AttachBackBoxCollider(GameObject target, bool center, bool virtualScreen)
    {
        BoxCollider ClickableCollider = target.GetComponent<BoxCollider>();
        if (ClickableCollider == null)
        {
            ClickableCollider = target.AddComponent<BoxCollider>();
        }

        Vector3 v = new Vector3(0.0f, 0.0f, -1.0f);
        if (center)
        {
            float x = target.transform.localPosition.x;
            float y = target.transform.localPosition.y;

            // Subtracting the local position moves the centre onto the parent's origin when scale
            // is one and there is no rotation. A target at (100, 50) gets centre (-100, -50, -1),
            // so the box covers the same area wherever the target sits.
            v.x -= x;
            v.y -= y;
        }

        // 콜라이더의 중심점 설정
        ClickableCollider.center = v;

        // 스크린 크기만큼으로 설정
        ClickableCollider.size = new Vector3(800.0f, 480.0f, 1.0f);
    }

    /// <summary>
    /// Time is not clamped, so values outside 0 to 1 extrapolate. From 10, To 20 and Time 0.25
    /// gives 7.5 + 5 = 12.5.
    /// </summary>
    public static double DoubleLerp(double From, double To, double Time)
    {
        return (From * (1.0 - Time)) + (To * Time);
    }
}

/********************** UI ViewFx Contorller *********************/
public class UIXFx
{
    #region Main_Structure
    /// <summary>
    /// One registered effect: its transform, an optional UV animation component, and the slot and
    /// group that Play matches on.
    /// </summary>
    public class UIXFxInfo
    {
        public Transform tr;
        public LANLETEC.LANLETECTextureUVAnimation csComponent;
        public byte bySlotID;
        public byte byGroupID;
        public string fxPath = string.Empty;
    }
    List<UIXFxInfo> infoList = new List<UIXFxInfo>();
    #endregion

    #region Main_Functions
    public void Clear()
    {
        infoList.Clear();
    }

    /// <summary>
    /// Returns the new entry's index, which stays valid until Clear because entries are only ever
    /// appended. If the transform has a LANLETECTextureUVAnimation, its loop flag is set here and
    /// the component is kept.
    /// </summary>
    public int Add(string strSelPath, Transform tr, byte bySlotID, byte byGroupID, bool bAniLoop)
    {
        int iReturn = -1;

        UIXFxInfo info = new UIXFxInfo();
        info.fxPath = strSelPath;
        info.tr = tr;
        info.bySlotID = bySlotID;
        info.byGroupID = byGroupID;

        LANLETEC.LANLETECTextureUVAnimation csCom = tr.gameObject.GetComponent<LANLETEC.LANLETECTextureUVAnimation>();
        if (csCom != null)
        {
            csCom.animLoop = bAniLoop;
            info.csComponent = csCom;
        }

        infoList.Add(info);
        iReturn = infoList.Count - 1;

        return iReturn;
    }
    
    // 모두 활성/비활성화
    public void SetActiveAll(bool bActive)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            infoList[i].tr.gameObject.SetActive(bActive);
        }
    }

    /// <summary>
    /// Returns the first entry with an equal path, so with duplicates only the earliest is found;
    /// returns -1 if there is none.
    /// </summary>
    public int FindIndex(string strPath)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            if (infoList[i] == null)
            {
                continue;
            }

            if (infoList[i].fxPath == strPath)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Slot IDs of 0 and below are ignored. Only the first entry with a matching slot and group is
    /// shown, and the search stops there even if that entry has no transform. Nothing is hidden.
    /// </summary>
    public void Play(int bySlotID, byte byGroupID)
    {
        if (bySlotID <= 0)
        {
            return;
        }

        for (int i = 0; i < infoList.Count; i++)
        {
            if (infoList[i] == null)
            {
                continue;
            }

            if (infoList[i].bySlotID == bySlotID && infoList[i].byGroupID == byGroupID)
            {
                if (infoList[i].tr == null)
                {
                    return;
                }

                infoList[i].tr.gameObject.SetActive(true);
                return;
            }
        }
    }
    #endregion
}

public class UIXLock
{
    #region Main_Structure
    public class UIXLockInfo
    {
        public Transform tr;
        public byte bySlotID;
        public byte byGroupID;

        public string resourcePath = string.Empty;
    }
    List<UIXLockInfo> infoList = new List<UIXLockInfo>();
    #endregion

    #region Main_Functions
    public void Clear()
    {
        infoList.Clear();
    }

    /// <summary>
    /// Leaves bySlotID and byGroupID at their default of zero.
    /// </summary>
    public int Add(string strSelPath, Transform tr)
    {
        int iReturn = -1;

        UIXLockInfo info = new UIXLockInfo();
        info.resourcePath = strSelPath;
        info.tr = tr;

        infoList.Add(info);
        iReturn = infoList.Count - 1;

        return iReturn;
    }

    // 모두 활성/비활성화
    public void SetActiveAll(bool bActive)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            infoList[i].tr.gameObject.SetActive(bActive);
        }
    }

    public int FindIndex(string strPath)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            if ( infoList[i] == null )
            {
                continue;
            }

            if (infoList[i].resourcePath == strPath)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Shows or hides one entry by the index that Add or FindIndex returned. Negative indexes, such
    /// as FindIndex's -1, are ignored.
    /// </summary>
    public void SetActive(int iIndex, bool bActive)
    {
        if (iIndex < 0)
        {
            return;
        }

        if (infoList[iIndex] == null)
        {
            return;
        }

        if (infoList[iIndex].tr == null)
        {
            return;
        }

        infoList[iIndex].tr.gameObject.SetActive(bActive);
    }

    public void Play(int bySlotID, byte byGroupID)
    {
        if (bySlotID <= 0 )
        {
            return;
        }

        for (int i = 0; i < infoList.Count; i++)
        {
            if (infoList[i] == null)
            {
                continue;
            }

            if (infoList[i].bySlotID == bySlotID && infoList[i].byGroupID == byGroupID)
            {
                if (infoList[i].tr == null)
                {
                    return;
                }

                infoList[i].tr.gameObject.SetActive(true);
                return;
            }
        }
    }
    #endregion
}

public class UIXSel
{
    #region Main_Structure
    public class UIXSelInfo
    {
        public Transform tr;
        public string selPath = string.Empty;
    }
    List<UIXSelInfo> infoList = new List<UIXSelInfo>();
    #endregion

    #region Main_Functions
    public void Clear()
    {
        infoList.Clear();
    }

    public int Add(string strSelPath, Transform tr)
    {
        int iReturn = -1;

        UIXSelInfo info = new UIXSelInfo();
        info.selPath = strSelPath;
        info.tr = tr;

        infoList.Add(info);
        iReturn = infoList.Count - 1;

        return iReturn;
    }

    // 모두 활성/비활성화
    public void SetActiveAll(bool bActive)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            infoList[i].tr.gameObject.SetActive(bActive);
        }
    }

    public int FindIndex(string strPath)
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            if ( infoList[i] == null )
            {
                continue;
            }

            if (infoList[i].selPath == strPath)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Acts like a radio selection: every entry is hidden, then only the one at iIndex is shown. A
    /// negative index leaves everything as it was.
    /// </summary>
    public void Click(int iIndex)
    {
        if (iIndex < 0)
        {
            return;
        }

        if (infoList[iIndex] == null)
        {
            return;
        }

        if (infoList[iIndex].tr == null)
        {
            return;
        }

        SetActiveAll(false);
        infoList[iIndex].tr.gameObject.SetActive(true);
    }
    #endregion
}

/// <summary>
/// Tab buttons are registered by path between StartCollectInfo and EndCollectInfo. Only at the end
/// are the paths resolved against a form and the button sprites captured.
/// </summary>
public class UIXTab
{
    #region Main_Structure
    public class UIXTabInfo
    {
        public UIImageButton uiImgBtn;              // TabButton A's ImageButton Com.
        public string btnPath = string.Empty;       // TabButton A's imgButton path.
        
        public string normalSprite = string.Empty;
        public string pressedSprite = string.Empty;
        public string hoverSprite = string.Empty;
    }
    List<UIXTabInfo> infoList = new List<UIXTabInfo>();
    #endregion

    #region Main_Functions
    public bool IsCollectingInfo = false;

    // Clear
    public void Clear()
    {
        infoList.Clear();
    }

    public int AddButton(string strBtnPath)
    {
        int iReturn = -1;

        // Create Info.
        UIXTabInfo info = new UIXTabInfo();
        info.btnPath = strBtnPath;

        // Add List.
        infoList.Add(info);
        iReturn = infoList.Count - 1;

        return iReturn;
    }

    // Init Information For Btn path (using btnPath).
    public void CollectInfo(Component comForm)
    {
        // Paths are resolved relative to comForm. An entry whose path or UIImageButton is not
        // found keeps a null uiImgBtn, and Reset and Click skip it.
        for (int i = 0; i < infoList.Count; i++)
        {
            // Get Path.
            Transform tr = comForm.transform.FindChild(infoList[i].btnPath);

            if (tr == null)
            {
                continue;
            }
            
            // Get ImgButton Component.
            UIImageButton uiImgButtonCom = tr.gameObject.GetComponent<UIImageButton>();
            if (uiImgButtonCom == null)
            {
                continue;
            }
            
            // These are the button's sprites at collection time. Because Click overwrites
            // normalSprite, collecting while a tab shows as pressed would store the pressed sprite
            // as that tab's normal one.
            infoList[i].normalSprite = uiImgButtonCom.normalSprite;
            infoList[i].pressedSprite = uiImgButtonCom.pressedSprite;
            infoList[i].hoverSprite = uiImgButtonCom.hoverSprite;
            
            infoList[i].uiImgBtn = uiImgButtonCom;
        }
    }

    public void Reset()
    {
        for (int i = 0; i < infoList.Count; i++)
        {
            if (infoList[i] == null)
            {
                continue;
            }

            if (infoList[i].uiImgBtn == null)
            {
                continue;
            }

            // Only normal and hover are restored because Click only overwrites those two.
            // UpdateImage makes the button redraw with them.
            infoList[i].uiImgBtn.normalSprite = infoList[i].normalSprite;
            infoList[i].uiImgBtn.hoverSprite = infoList[i].hoverSprite;

            infoList[i].uiImgBtn.SendMessage("UpdateImage");
        }
    }

    public void Click(int iIndex)
    {
        if (iIndex < 0)
        {
            return;
        }

        if (infoList[iIndex] == null)
        {
            return;
        }

        if (infoList[iIndex].uiImgBtn == null)
        {
            return;
        }

        Reset();
        // Every tab is restored first, then the chosen one shows its pressed sprite for both
        // normal and hover, so it keeps looking pressed until another tab is clicked.
        infoList[iIndex].uiImgBtn.normalSprite = infoList[iIndex].pressedSprite;
        infoList[iIndex].uiImgBtn.hoverSprite = infoList[iIndex].pressedSprite;

        infoList[iIndex].uiImgBtn.SendMessage("UpdateImage");
    }

    // 업데이트 시작
    public void StartCollectInfo()
    {
        IsCollectingInfo = true;

        Clear();
    }

    // 업데이트 끝
    public void EndCollectInfo(Component compForm)
    {
        // Without a preceding StartCollectInfo nothing is collected; the flag is cleared either
        // way.
        if (IsCollectingInfo == true)
        {
            CollectInfo(compForm);
        }

        IsCollectingInfo = false;
    }

    // 인덱스 찾아 리턴
    public int FindIndex(string strBtnPath)
    { 
        for (int i = 0; i < infoList.Count; i++)
        {
            if (infoList[i] == null)
            {
                continue;
            }

            if (infoList[i].btnPath == strBtnPath)
            {
                return i;
            }
        }
        return -1;
    }

    #endregion
}
