/*
 * Popup for creating a guild or changing its emblem, depending on GuildCreatePopupType. That type
 * must be set before OnInitialize runs, because initialization shows the matching section and then
 * builds one emblem item per GuildEmblemTable record. Clicking an emblem stores its TID. OK checks
 * that an emblem is selected, invokes the optional confirm callback, and in Create mode also
 * checks the typed name. It then sends a create or change-emblem request and closes the popup
 * through CUIHomeManager.
 */
using UnityEngine;
using System.Collections.Generic;

using static KMessageBox;
using GameC2S;

namespace LANLETEC
{
    public class UIGuildCreatePopup : UIDialog
    {
        public delegate void CallbackConfirmGuildEmblemEvent(int guildEmblemTID);

        public UIGuildCreatePopup()
        {

        }
        
        public EGuildCreatePopupType GuildCreatePopupType { get; set; }

        public CallbackConfirmGuildEmblemEvent OnClickConfirmGuildEmblemEvent { get; set; }

        public int SelectGuildEmblemTID { get; private set; }

        protected override void OnCreate()
        {
            base.OnCreate();

            UIUtils.AttachBackBoxCollider(this.gameObject, true, true);

            SetChildButtonMessage("View/Anchor_Center/Btn_Cancel", "OnClickCancel");
            SetChildButtonMessage("View/Anchor_Center/Btn_OK", "OnClickOK");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // A type other than Create or Modify leaves both sections in whatever active state the
            // prefab had.
            if (GuildCreatePopupType == EGuildCreatePopupType.Create)
            {
                transform.Find("View/Anchor_Center/Create").gameObject.SetActive(true);
                transform.Find("View/Anchor_Center/Modify").gameObject.SetActive(false);
            }
            else if (GuildCreatePopupType == EGuildCreatePopupType.Modify)
            {
                transform.Find("View/Anchor_Center/Create").gameObject.SetActive(false);
                transform.Find("View/Anchor_Center/Modify").gameObject.SetActive(true);

            }

            DisplayEmblems();
        }

        #region << Event Callback >>

        /// <summary>
        /// The click arrives from a child of the emblem item, so the search goes up the hierarchy
        /// to find the item that owns the TID. The last emblem clicked wins.
        /// </summary>
        protected void OnClickEmblem(GameObject clickedObject)
        {
            UIGuildCreatePopupItem item = clickedObject.GetComponentInParent<UIGuildCreatePopupItem>();
            SelectGuildEmblemTID = item.GuildEmblemTID;
        }

        protected void OnClickCancel()
        {
            CUIHomeManager.Ins.CloseGuildCreatePopup();
       
        }

        /// <summary>
        /// The device back key takes the same path as Cancel and closes the popup through
        /// CUIHomeManager.
        /// </summary>
        public override void OnBackKey()
        {
            OnClickCancel();
        }
        protected void OnClickOK()
        {
            // SelectGuildEmblemTID starts at the int default of 0 and changes only when an emblem
            // is clicked. Pressing OK before choosing one shows a toast and keeps the popup open.
            if(SelectGuildEmblemTID == 0)
			{
				UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_UIGuildCreatePopup_MsgBox"));
                return;
            }

            // The callback receives the TID before the mode-specific steps below. In Create mode
            // it has already fired by the time a bad name makes the method return.
            if(OnClickConfirmGuildEmblemEvent != null)
            {
                OnClickConfirmGuildEmblemEvent(SelectGuildEmblemTID);
            }

            if (GuildCreatePopupType == EGuildCreatePopupType.Create)
            {
                UIInput nameInput = GetComponentInChildren<UIInput>();
                // Carriage returns and line feeds are stripped from the input, and the cleaned
                // value is written back into the field, so a multi-line paste is counted and sent
                // as one line.
                nameInput.value = nameInput.value.Replace("\r", string.Empty);
                nameInput.value = nameInput.value.Replace("\n", string.Empty);
                
                // The name must be 3 to 20 characters after stripping. For example, "ab\n" becomes
                // "ab", which has length 2 and is rejected. A 21-character name is also rejected.
                if (string.IsNullOrEmpty(nameInput.value) || nameInput.value.Length < 3 || nameInput.value.Length > 20)
                {
                    UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_InputLengthIsShort"));
                    return;
                }

				Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.CreateGuildReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, nameInput.value, SelectGuildEmblemTID);
                
            }
            else if (GuildCreatePopupType == EGuildCreatePopupType.Modify)
            {
				Net.TemplateServerEvent<Net.GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy.ChangeEmblemReq(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, SelectGuildEmblemTID);
            }

            // The popup closes right after the request is sent, without waiting for the server's
            // answer.
            CUIHomeManager.Ins.CloseGuildCreatePopup();
        }

        #endregion

        #region << Display UI >>

        /// <summary>
        /// Loads the item prefab once and creates one child under ScrollView/Grid per emblem
        /// record. Each item's local position, scale and rotation are reset so the new parent's
        /// transform does not distort it.
        /// </summary>
        public void DisplayEmblems()
        {
            List<RecGuildEmblemTable> listGuildEmblemTable = SingletonSD<GuildEmblemTable, int, RecGuildEmblemTable>.Ins.GetList();

            Transform grid = transform.Find("ScrollView/Grid");
            Object resObj = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Guild/GuildCreatePopupItem", false);

            for (int i = 0; i < listGuildEmblemTable.Count; ++i)
            {
                GameObject itemObj = (GameObject)GameObject.Instantiate(resObj);
                // Naming each item after its TID makes it identifiable in the hierarchy. The TID
                // used at runtime is the one stored by SetItemData.
                itemObj.name = listGuildEmblemTable[i].TID.ToString();
                itemObj.transform.parent = grid;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localEulerAngles = Vector3.zero;

                UIGuildCreatePopupItem item = itemObj.GetComponent<UIGuildCreatePopupItem>();
                item.SetItemData(listGuildEmblemTable[i].TID, listGuildEmblemTable[i].ItemIcon);
                // Item clicks are sent to this popup's OnClickEmblem, which reads the TID back
                // from the item.
                item.SetChildButtonMessage(this.gameObject, "OnClickEmblem");
            }
        }

        #endregion
    }
}
