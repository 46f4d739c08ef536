/*
 * Dialog with only back and cancel buttons: back closes it and reopens the friend hub, and cancel
 * just closes it.
 */
namespace LANLETEC
{
    public class UIFriendSNSPopup : UIDialog
    {
        #region overrides

        protected override void OnCreate()
        {
            base.OnCreate();

            UIUtils.AttachBackBoxCollider(this.gameObject);

			SetChildButtonMessage("View/Anchor_Center/Back_Btn", "OnClickBack");
            SetChildButtonMessage("View/Anchor_Center/Cancel_Btn", "OnClickClose");
        }
        #endregion

        #region event handler
        /// <summary>
        /// Closes itself before opening the hub, the reverse of the other friend popups' back
        /// handlers.
        /// </summary>
        protected void OnClickBack()
        {
            // 메인 팝업으로 나가기
            CUIHomeManager.Ins.CloseFriendSNSPopup();
            CUIHomeManager.Ins.OpenFriendMainPopup();
        }

        public override void OnBackKey()
        {
            OnClickBack(); // 뒤로가기 시도하면 메인으로
        }

        protected void OnClickClose()
        {
            CUIHomeManager.Ins.CloseFriendSNSPopup();
        }
        #endregion
    }
}
