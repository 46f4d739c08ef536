/*
 * Popup where the player types a chat channel number. OK checks the input and, if it holds a
 * number from 1 to 999, sends a reliable ChangeChannelReq to the chat server. Cancel, or the
 * static Close, destroys the popup. Create loads the bundle, instantiates it and makes sure the
 * component is present.
 */
using System;
using UnityEngine;
using Nettention.Proud;

namespace LANLETEC
{
	public class UIChatSelectChannelPopup : UIDialog
	{
        static Action<UIChatSelectChannelPopup> Instance;

        protected override void OnCreate()
        {
            base.OnCreate();

            SetChildButtonMessage("View/Anchor_Center/Cancel_btn", "OnClickCancel");
            SetChildButtonMessage("View/Anchor_Center/OK_btn", "OnClickOK");
        }

        private void OnClickCancel()
        {
            Destroy(gameObject);
        }

        private void OnClickOK()
        {
            UIInput IDInput = GetComponent<UIInput>("View/Anchor_Center/Input");
            // Empty input and out-of-range numbers show the same toast and send nothing.
            if (string.IsNullOrEmpty(IDInput.value))
            {
                UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_Chat_ChangeChannel_Input_Failed"));
                return;
            }

            int InputChannel= int.Parse(IDInput.value);
            // Only 1 to 999 passes. For example, 0 or 1000 is refused, while 5 is sent. After a
            // valid request the popup stays open.
            if( InputChannel <= 0 || InputChannel > 999 )
            {
                UIToast.Show(Singleton<KLangManager>.Ins.GetData("Client_UI_Chat_ChangeChannel_Input_Failed"));
                return;
            }

            // Writes the parsed number back, so input such as "007" shows as "7".
            IDInput.value = InputChannel.ToString();

            Net.TemplateServerEvent<Net.ChatServerEvent, ChattingS2C.Stub, ChattingC2S.Proxy>.Ins.Proxy.ChangeChannelReq(HostID.HostID_Server, RmiContext.ReliableSend, InputChannel);
        }

        static public void Close()
        {
            // Passes UIDialog.Action a delegate that destroys the popup through OnClickCancel.
            UIDialog.Action<UIChatSelectChannelPopup>(delegate(UIChatSelectChannelPopup UI)
            {
                UI.OnClickCancel();
            });
        }

        static public UIChatSelectChannelPopup Create()
        {
            UnityEngine.Object Bundle = ABI.AssetBundleMgr.LoadBundle("UI/Chat/SelectChannelPopup", false, ".txt");
            GameObject Obj = (GameObject)Instantiate(Bundle);

            UIChatSelectChannelPopup ChatSelectChannelPopup = Obj.GetComponent<UIChatSelectChannelPopup>();
            if (ChatSelectChannelPopup == null)
            {
                // Adds the component when the instantiated object lacks one, so callers always
                // receive a component.
                ChatSelectChannelPopup = Obj.AddComponent<UIChatSelectChannelPopup>();
            }

            return ChatSelectChannelPopup;
        }
	}
}
