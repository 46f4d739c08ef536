/*
 * Fills the character info box. One overload fills selectInfo for an owned character with level,
 * name, face, experience gauge and stats. The other fills defaultInfo for an uncreated class with
 * its name, description text and star ratings. Each overload shows its own panel and hides the
 * other. OnCreate caches every widget by path.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LANLETEC
{
	public class UIHomeSelectInfoBox : UIBaseRoot
	{
		private GameObject selectInfo;
		private GameObject defaultInfo;

		private UILabel classLabel;
		private UISprite playerFacecut;
		private UILabel playerName;
		private UIGaugeGroup playerExpGauge;
		private UILabel hpLabel;
		private UILabel attackLabel;
		private UILabel defenseLabel;


		private UILabel charInfoLabel;

		/// <summary>
		/// Each row holds exactly three stars, found as star0, star1 and star2.
		/// </summary>
		private UISprite[] attackStar = new UISprite[3];
		private UISprite[] magicStar = new UISprite[3];
		private UISprite[] defenseStar = new UISprite[3];
	
		protected override void OnCreate()
		{
			selectInfo = transform.Find("select_Info").gameObject;
			defaultInfo = transform.Find("default_Info").gameObject;
			playerFacecut = transform.Find("select_Info/facecut").GetComponent<UISprite>();
			playerName = transform.Find("select_Info/label_playerName").GetComponent<UILabel>();
				
			playerExpGauge = transform.Find("select_Info/exp").gameObject.AddComponent<UIGaugeGroup>();
			playerExpGauge.InitGauge("guage", "Label_exp", string.Empty);

			hpLabel = transform.Find("select_Info/hp_Label/hp").GetComponent<UILabel>();
			attackLabel = transform.Find("select_Info/atk_Label/atk").GetComponent<UILabel>();
			defenseLabel = transform.Find("select_Info/def_Label/def").GetComponent<UILabel>();

			classLabel = transform.Find("default_Info/class").GetComponent<UILabel>();
			charInfoLabel = transform.Find("default_Info/info").GetComponent<UILabel>();

			for (int i = 0; i < 3; ++i)
				attackStar[i] = transform.Find(string.Format("default_Info/back_attack/star{0}", i)).GetComponent<UISprite>();

			for (int i = 0; i < 3; ++i)
				magicStar[i] = transform.Find(string.Format("default_Info/back_magic/star{0}", i)).GetComponent<UISprite>();

			for (int i = 0; i < 3; ++i)
				defenseStar[i] = transform.Find(string.Format("default_Info/back_defense/star{0}", i)).GetComponent<UISprite>();
		}

		public void SetCharacterInfo(Shared.DisplayCharInfo charInfo)
		{
			int curValue = 0;
			int maxValue = 0;

			selectInfo.gameObject.SetActive(true);
			defaultInfo.gameObject.SetActive(false);

			RecPcBaseTable itemBase = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord(charInfo.CharDisplayInfo.Class);
			RecPcCreateTable itemCreate = SingletonSD<PcCreateTable, int, RecPcCreateTable>.Ins.GetRecord(charInfo.CharDisplayInfo.Class);

			// classLabel sits under default_Info, which this overload hides, but it is still
			// updated.
			classLabel.text = itemCreate.PCName;

			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("Lv.{0} {1}", charInfo.CharDisplayInfo.Level, charInfo.CharDisplayInfo.NickName);
			playerName.text = stringBuilder.ToString();

			KBaseAbility charBaseAbility = KGlobalData.Ins.GetBaseAbility(charInfo, null);
			RecPcExpTable expRec = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord(charInfo.CharDisplayInfo.Level);

			playerFacecut.spriteName = itemBase.FaceIcon;
			playerExpGauge.MaxValue = expRec.Exp;
			// The bar shows progress within the current level. With AccrueExp 300 and Exp 100, the
			// level starts at 200, so 250 experience fills 50 of 100.
			playerExpGauge.BarValue = charInfo.CharDisplayInfo.Exp - (expRec.AccrueExp - expRec.Exp);

			// Wizards show sp and mr in the attack and defense labels, while other classes show ap
			// and dp. All values are cast to int before display.
			if (charInfo.CharDisplayInfo.Class == (byte)CHARCLASS.CLASS_WIZARD)
			{
				curValue = (int)charBaseAbility.sp;
				maxValue = (int)charBaseAbility.mr;
			}
			else
			{
				curValue = (int)charBaseAbility.ap;
				maxValue = (int)charBaseAbility.dp;
			}

			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("{0}", (int)charBaseAbility.maxHP);
			hpLabel.text = stringBuilder.ToString();

			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("{0}", curValue);
			attackLabel.text = stringBuilder.ToString();

			stringBuilder.Remove(0, stringBuilder.Length);
			stringBuilder.AppendFormat("{0}", maxValue);
			defenseLabel.text = stringBuilder.ToString();
		}

		public void SetCharacterInfo(CHARCLASS jobClass)
		{
			selectInfo.gameObject.SetActive(false);
			defaultInfo.gameObject.SetActive(true);

			RecPcCreateTable itemCreate = SingletonSD<PcCreateTable, int, RecPcCreateTable>.Ins.GetRecord((int)jobClass);

			classLabel.text = itemCreate.PCName;

			// The creation table's AttackIcon field supplies the description text.
			charInfoLabel.text = itemCreate.AttackIcon;

			for (int i = 0; i < 3; ++i)
			{
				// A row lights as many stars as its stat value. For example, AP_Stat 2 turns on
				// star0 and star1 and hides star2. A value of 0 or less shows no stars, and 3 or
				// more shows all three.
				if (i < itemCreate.AP_Stat)
					attackStar[i].gameObject.SetActive(true);
				else
					attackStar[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < 3; ++i)
			{
				if (i < itemCreate.SP_Stat)
					magicStar[i].gameObject.SetActive(true);
				else
					magicStar[i].gameObject.SetActive(false);
			}

			for (int i = 0; i < 3; ++i)
			{
				if (i < itemCreate.DP_Stat)
					defenseStar[i].gameObject.SetActive(true);
				else
					defenseStar[i].gameObject.SetActive(false);
			}

		}
	}
}
