/*
 * Shows the result of a PvP reward claim. On success it hides the description panel and fills two
 * rows from the item table: one for the ranking reward and one for the participation reward. On
 * failure it shows only the description with its OK button. Both buttons and the back key destroy
 * the dialog.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIPVPLeagueRewardPopup : UIDialog
    {
        protected override void OnCreate()
        {
            base.OnCreate();

            UIUtils.AttachBackBoxCollider(this.gameObject);

            SetChildButtonMessage("View/Btn_Reward", "OnClickClose");
            SetChildButtonMessage("View/Desc/Btn_OK", "OnClickClose");
        }

		public void SetData(int RewardItemTID, int pvpRanking, int ParticipateItemTID,
			short pvpParticipateCntint, bool Success)
		{
			if (Success)
			{
				SetChildEnable("View/Desc", false);
				SetChildEnable("View/Btn_Reward", true);
				
				RecItemTable rankingRewardInfo = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(RewardItemTID);
				RecItemTable PartiRewardInfo = SingletonSD<ItemTable, int, RecItemTable>.Ins.GetRecord(ParticipateItemTID);

				// A missing item record only logs an error, and that row's rank text, icon and
				// count are not filled. The other row is still handled on its own.
				if(rankingRewardInfo != null)
				{
					SetChildLabel("View/Rank",
						string.Format(KLangManager.Ins.GetData("Client_PVPLeague_Item_Rank"), pvpRanking));
					SetChildSpriteName("View/Rank/Icon", rankingRewardInfo.ItemIcon);
					SetChildLabel("View/Rank/Reward", rankingRewardInfo.Count.ToString("N0"));
				}
				else
				{
					Debug.LogError("PVP보상 오류(RewardItemTID) : " + RewardItemTID);
				}

				if(PartiRewardInfo != null)
				{
					SetChildLabel("View/PartiNum",
						string.Format(KLangManager.Ins.GetData("Client_PVPLeague_Item_Count"), pvpParticipateCntint));
					SetChildSpriteName("View/PartiNum/Icon", PartiRewardInfo.ItemIcon);
					SetChildLabel("View/PartiNum/Reward", PartiRewardInfo.Count.ToString("N0"));
				}
				else
				{
					Debug.LogError("PVP보상 오류(ParticipateItemTID) : " + ParticipateItemTID);
				}

			}
			else
			{
				SetChildEnable("View/Desc", true);
				SetChildEnable("View/Btn_Reward", false);				
			}			
		}

        public override void OnBackKey()
        {
            OnClickClose();
        }

        private void OnClickClose()
        {
			Destroy(this.gameObject);
        }
    }
}
