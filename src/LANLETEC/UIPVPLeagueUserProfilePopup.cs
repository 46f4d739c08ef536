/*
 * Shows a read-only profile for one ranking entry: nickname and level, class face icon, main pet
 * icon, rank, points, win/loss record and consecutive wins. SetData fills it in, and the OK button
 * or the back key destroys it.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace LANLETEC
{
    public class UIPVPLeagueUserProfilePopup : UIDialog
    {
		protected override void OnInitialize()
		{
			base.OnInitialize();

			UIUtils.AttachBackBoxCollider(this.gameObject, false);
			SetChildButtonMessage("View/Anchor_Center/Btn_OK", "OnClickClose");
		}


		protected void OnClickClose()
		{
			DestroySelf();
		}

		public override void OnBackKey()
		{
			OnClickClose();
		}

		public void SetData(Shared.CharacterData ranking)
        {
            var SelectPet = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(ranking.PetTID);
            // A missing pet or class record logs an error and returns before any label or icon is
            // written, so the popup stays open with none of the entry's data shown.
            if (SelectPet == null)
            {
                Debug.LogError("PetTID가 잘못되었다.");
                return;
            }

            var Player = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(ranking.JobClass);
            if (Player == null)
            {
                Debug.LogError("JobClass가 잘못되었다.");
                return;
            }

            SetChildLabel("View/Anchor_Center/Player_Text",
                string.Format(Singleton<KLangManager>.Ins.GetData("Client_UI_Profile"), ranking.Level, ranking.Nickname));

            SetChildSpriteName("View/Anchor_Center/Player/Icon", Player.FaceIcon);
            SetChildSpriteName("View/Anchor_Center/Pet/Icon", SelectPet.PetIcon + "_default");
            // Ranking -1 shows the unranked text. Otherwise the zero-based rank is shown one
            // higher, so 0 displays as 1.
            SetChildLabel("View/Anchor_Center/Rank_Text", (ranking.Ranking == -1) ?
                Singleton<KLangManager>.Ins.GetData("Client_UI_Nothing") :
                (ranking.Ranking + 1).ToString());


            SetChildLabel("View/Anchor_Center/Point_Text", ranking.TotalPoint.ToString("N0"));
            SetChildLabel("View/Anchor_Center/WinLose_Text",
                string.Format(KLangManager.Ins.GetData("Client_UI_WinLose"), ranking.Win, ranking.Lose));
            SetChildLabel("View/Anchor_Center/ConsecutiveWin_Text",
                string.Format(KLangManager.Ins.GetData("Client_UI_ConsecutiveWin"), ranking.ConsecutiveWin));
        }
    }
}
