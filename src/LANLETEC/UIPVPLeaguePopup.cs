/*
 * Lets the player pick a PvP match size of one to three members and shows each size's medal cost
 * from the PVP table. Choosing a size stores it in KGlobalData, sends a start request to the game
 * server behind a wait popup, and closes the dialog. Closing always clears the owning screen's
 * popup reference before destroying the object.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using Net;
using Nettention.Proud;

namespace LANLETEC
{
    public class UIPVPLeaguePopup : UIDialog
    {
		#region Variables
		private GameObject _activeLeagueObject;
		private GameObject _activeVSObject;


		#endregion

		#region Properties

		public UIPVPLeague root { get; set; }

		#endregion

		#region Unity Components
		protected override void OnCreate()
        {
            base.OnCreate();
            
			UIUtils.AttachBackBoxCollider(this.gameObject);

			SetChildButtonMessage("View/Anchor_Center/Toggle_VS1", "OnClickToggleVS");
            SetChildButtonMessage("View/Anchor_Center/Toggle_VS2", "OnClickToggleVS");
            SetChildButtonMessage("View/Anchor_Center/Toggle_VS3", "OnClickToggleVS");
            SetChildButtonMessage("View/Anchor_Center/Btn_Cancel", "OnClickClose");

            SetChildLabel("View/Anchor_Center/Toggle_VS1/Cost", string.Format("x{0}", SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetMedalFromMemberCount(1)));
			SetChildLabel("View/Anchor_Center/Toggle_VS2/Cost", string.Format("x{0}", SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetMedalFromMemberCount(2)));
			SetChildLabel("View/Anchor_Center/Toggle_VS3/Cost", string.Format("x{0}", SingletonSD<PVPTable, int, RecPVPTable>.Ins.GetMedalFromMemberCount(3)));
        }
        #endregion

        #region Button Events
        protected void OnClickClose()
        {
            root.popup = null;
			Destroy(this.gameObject);
		}
		
        public override void OnBackKey()
        {
            OnClickClose();
        }

		protected void OnClickToggleVS(GameObject clickedObject)
		{
			// The clicked toggle's name supplies the member count, so each toggle name must
			// contain the digits of its size.
			_activeVSObject = clickedObject;

			OnClickStart();
		}

		protected void OnClickStart()
		{
			int memberCount = ParseGameObjectName(_activeVSObject.name);
			Debug.Log(memberCount);
			// Sizes above 3 are capped, so a name that parses to 12 gives 3, which also keeps the
			// value within the byte cast below.
			if (memberCount > 3)
			{
				memberCount = 3;
			}
			KGlobalData.Ins.SelectPVPMemberCount = (byte)memberCount;

			CUIHomeManager.Ins.OpenNetWaitPopup();
			GameC2S.Proxy proxy = TemplateServerEvent<GameServerEvent, GameS2C.Stub, GameC2S.Proxy>.Ins.Proxy;
			proxy.StartPvPReq(HostID.HostID_Server, RmiContext.ReliableSend, KGlobalData.Ins.SelectPVPMemberCount);

			OnClickClose();
		}
		#endregion

		#region Notify
		public void Response_StartMatching()
		{
			OnClickClose();
		}
        #endregion

        #region Helper Functions
		public int ParseGameObjectName(string name)
		{
			// Every non-digit is removed, so Toggle_VS2 becomes 2. A name with no digits leaves an
			// empty string, which int.Parse rejects with a FormatException.
			return int.Parse(Regex.Replace(name, @"\D", string.Empty));
		}
		#endregion
    }
}
