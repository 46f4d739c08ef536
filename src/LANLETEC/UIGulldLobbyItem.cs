/*
 * Holds two guild UI pieces. UIGuildLobbyItem fills one lobby row from a GuildInfo: it gets the
 * emblem sprite and grade from data tables and finds the leader's nickname by scanning the member
 * list. UIGuildBaseSlot finds its child widgets once in OnCreate, and InitSlot fills them for one
 * GuildMemberInfo. Its virtual setters let subclasses change how the icons and the master marker
 * are shown.
 */
using UnityEngine;
using Shared;
using Net;

namespace LANLETEC
{
    public class UIGuildLobbyItem : UIBaseItemEx
    {
        /// <summary>
        /// Kept so that UIGuildLobby's click handlers can read the guild behind a clicked row.
        /// </summary>
        public GuildInfo GuildInfo { get; private set; }

        public void SetItemData(GuildInfo Info)
		{
            GuildInfo = Info;
			
			int Rank = GuildInfo.Ranking;
			RecGuildEmblemTable guildEmblemTable = SingletonSD<GuildEmblemTable, int, RecGuildEmblemTable>.Ins.GetRecord(GuildInfo.EmblemIndex);
			string EmblemName = guildEmblemTable.ItemIcon;
			string GuildName = GuildInfo.GuildName;
			// The grade shown is the TID of the grade record chosen for the accumulated guild
			// points.
			RecGuildGradeTable guildGradeTable = SingletonSD<GuildGradeTable, int, RecGuildGradeTable>.Ins.GetRecordByAccrueGuildPoint(GuildInfo.GuildPoint);
			int Grade = guildGradeTable.TID;
			int Score = GuildInfo.GuildPoint;
			// Ranking is zero-based with -1 for unranked, and 999 stands for unranked until it is
			// printed as "-". Ranking 0 shows 1; Ranking -1 shows "-".
			int RankNo = (GuildInfo.Ranking == -1) ? 999 : (GuildInfo.Ranking + 1);
			int MemberCount = GuildInfo.MemberList.Count;
			
			GuildMemberInfo Leader = FindGuildMasterInfo(GuildInfo);
			string LeaderNickName = Leader.Nickname;
            
			SetChildLabel("Grade", Grade.ToString());
			SetChildSpriteName("GuildEmblem", EmblemName);
			SetChildLabel("GuildName", GuildName);
			SetChildLabel("Grade", string.Format("{0}", Grade));
			// N0 adds group separators and no decimals; 12345 prints as 12,345 in an English
			// culture.
			SetChildLabel("GuildPoint", string.Format("{0:N0}", Score));
			SetChildLabel("RankNo", string.Format("{0}", (RankNo == 999) ? "-" : RankNo.ToString()));
			SetChildLabel("GuildMaster", LeaderNickName);
			SetChildLabel("GuildMemberCount", string.Format("{0}", MemberCount));			
        }

        /// <summary>
        /// Linear search for the member whose AccountUID equals LeaderAccountUID, returning the
        /// first match or null.
        /// </summary>
        public GuildMemberInfo FindGuildMasterInfo(GuildInfo Info)
		{
			for (int index = 0; index < Info.MemberList.Count; index++)
			{
				if (Info.MemberList[index].AccountUID == Info.LeaderAccountUID)
				{
					return Info.MemberList[index];
				}
			}

			return null;
		}
	}

	public class UIGuildBaseSlot : UIBaseRoot
	{
		protected GuildMemberInfo guildMemberInfo;
		public GuildMemberInfo GuildMemberInfo { get { return guildMemberInfo; } }

		protected UILabel name;
		protected UILabel level;
		protected UILabel lastJoinTime;
		protected UISprite playerIcon;
		protected UISprite petIcon;
		protected UISprite master;

		/// <summary>
		/// The child paths are fixed, and InitSlot and the setters use these references, so
		/// OnCreate must run first.
		/// </summary>
		protected override void OnCreate()
		{
			name = transform.Find("name").GetComponent<UILabel>();
			level = transform.Find("Level").GetComponent<UILabel>();
			lastJoinTime = transform.Find("Last_JoinTime").GetComponent<UILabel>();
			playerIcon = transform.Find("Player/Icon").GetComponent<UISprite>();
			petIcon = transform.Find("Pet/Icon").GetComponent<UISprite>();
			master = transform.Find("Master").GetComponent<UISprite>();
		}

		public virtual void InitSlot(GuildMemberInfo Info)
		{
			guildMemberInfo = Info;

			name.text = guildMemberInfo.Nickname;
			level.text = string.Format("Lv.{0}", guildMemberInfo.Level);

			SetPlayerIcon(guildMemberInfo.Class);
			SetPetIcon(guildMemberInfo.PetTID);
			// The last-connection text is formatted by UIFriendListPopup.ParseLatelyConnTime.
			lastJoinTime.text = UIFriendListPopup.ParseLatelyConnTime(guildMemberInfo.LatelyConnTime);
		}

		public virtual void SetPlayerIcon(int playerClass)
		{
			// If the class has no record, the previous face icon is kept.
			RecPcBaseTable pcData = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(playerClass);
			if (pcData != null)
				playerIcon.spriteName = pcData.FaceIcon;
		}

		public virtual void SetPetIcon(int petTID)
		{
			RecPetTable info = SingletonSD<PetTable, int, RecPetTable>.Ins.GetRecord(petTID);
			// Pet sprites use the table icon name with the suffix "_default"; with no record the
			// sprite is left as it is.
			if (info != null)
				petIcon.spriteName = string.Format("{0}_default", info.PetIcon);
		}

		public virtual void SetMaster(bool isMaster)
		{
			this.master.gameObject.SetActive(isMaster);
		}
	}
}
