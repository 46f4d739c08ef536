/*
 * One row of the PvP ranking list. Its write-only properties push values straight into child
 * widgets. The no and point setters read isFriendRank, and point also reads no, so the owner must
 * set isFriendRank, then no, then point. The row's info button sends OnClickUserProfile to the
 * parent screen, which finds the row's entry through charUID.
 */
using UnityEngine;

namespace LANLETEC
{
	public class UIPVPLeagueUser : UIBaseItemEx
	{
		protected override void OnInitialize()
		{
			base.OnInitialize();
            // The info button's message goes to the parent screen, not to this row, so the parent
            // must provide OnClickUserProfile taking a GameObject.
            SetChildButtonMessage(parent.gameObject, "Info_Btn", "OnClickUserProfile");
		}

        #region LANLETECComponent
        public bool isFriendRank { get; set; }

        public int accountUID { get; set; }

        public int charUID { get; set; }

        public string playerIcon
        {
            set { SetChildSpriteName("Player/Icon", value); }
        }

        public string petIcon
        {
            set { SetChildSpriteName("Pet/Icon", value); }
        }

		public string picture
		{
			set { SetChildSpriteName("Picture", value); }
		}

		public string user
		{
			set { SetChildLabel("User_Text", value); }
		}

        public string point
        {
            set 
            {
                // Both point labels are hidden first, and exactly one is shown again. Only ranks 1
                // to 3 in the top list use the top-style label; friend rows always use the normal
                // one.
                SetChildWidgetAlpha("Point_Text_Top", 0);
                SetChildWidgetAlpha("Point_Text_Normal", 0);
                if (!isFriendRank)
                {
                    switch (no)
                    {
                        case 1:
                        case 2:
                        case 3:
                            SetChildWidgetAlpha("Point_Text_Top", 1);
                            SetChildLabel("Point_Text_Top", value);
                            break;
                        default:
                            SetChildWidgetAlpha("Point_Text_Normal", 1);
                            SetChildLabel("Point_Text_Normal", value);
                            break;
                    }
                } else
                {
                    SetChildWidgetAlpha("Point_Text_Normal", 1);
                    SetChildLabel("Point_Text_Normal", value);
                }
            }
		}

        private int _no = 0;
		public int no
		{
            get { return _no; }
		    set
		    {
		        // The value is stored before any widget changes, so a later point assignment sees
		        // the new rank.
		        _no = value;

                SetChildWidgetAlpha("No_Text_Top", 0);
                SetChildWidgetAlpha("No_Text_Normal", 0);
		        if (!isFriendRank)
		        {
		            string medal = string.Empty;
		            string background = string.Empty;
		            // Ranks 1, 2 and 3 each get their own medal sprite and background. Any other
		            // value, including 0 or negatives, gets plain text, a hidden medal and the
		            // plain Box_Rank background.
		            switch (_no)
		            {
		                case 1:
		                    medal = "Img_G_medal";
		                    background = "Box_Rank_G";
		                    break;
		                case 2:
		                    medal = "Img_S_medal";
		                    background = "Box_Rank_S";
		                    break;
		                case 3:
		                    medal = "Img_B_medal";
		                    background = "Box_Rank_B";
		                    break;

		                default:
		                    medal = string.Empty;
		                    background = "Box_Rank";
		                    break;
		            }

		            if (!string.IsNullOrEmpty(medal))
		            {
		                SetChildWidgetAlpha("No_Text_Top", 1);
		                SetChildLabel("No_Text_Top", _no.ToString());
		                SetChildWidgetAlpha("Medal_Sprite", 1);
		                SetChildSpriteName("Medal_Sprite", medal);
		            }
		            else
		            {
		                SetChildWidgetAlpha("No_Text_Normal", 1);
		                SetChildLabel("No_Text_Normal", _no.ToString());
		                SetChildWidgetAlpha("Medal_Sprite", 0);
                    }

		            SetChildSpriteName("Background", background);
                } else
		        {
		            SetChildWidgetAlpha("No_Text_Normal", 1);
		            // Friend rows show -1, the unranked marker, as a dash. The medal is always
		            // hidden and the background is always plain.
		            if (_no == -1)
		            {
		                SetChildLabel("No_Text_Normal", "-");
		            }
		            else
		            {
		                SetChildLabel("No_Text_Normal", _no.ToString());
		            }
		            SetChildWidgetAlpha("Medal_Sprite", 0);

                    SetChildSpriteName("Background", "Box_Rank");
                }
		    }
        }
        #endregion
	}
}
