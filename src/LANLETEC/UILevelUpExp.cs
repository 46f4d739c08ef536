/*
 * Shows a character's experience gain. UIGaugeGroup pairs a fill sprite with a "current/max"
 * label, and its MaxValue must be set before BarValue, because the setter divides by it.
 * UILevelUPBox puts one gauge on its "EXP" child. InitExp loads the gauge from the saved level and
 * experience. StartGaugeUP then runs the StartGauge coroutine, which moves the bar up 70 points
 * per frame while bonusExp stays positive. Each time the bar fills, the coroutine raises the saved
 * level, shows the level-up mark and loads the next level's range. At the end the gauge is set to
 * the character's own Info level and experience.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANLETEC
{
    /// <summary>
    /// The sub bar is optional: it is only found when InitGauge gets a non-empty name.
    /// </summary>
    public class UIGaugeGroup : MonoBehaviour
    {
        UISprite bar;
        UISprite subBar;
        UILabel barValue;
        float currentValue;
        float maxValue;

        public float BarValue
        {
            get
            {
                return currentValue;
            }
            // Clamps only at the top, e.g. 150 with max 100 gives fill 1 and label "100/100"; the
            // label shows truncated integers.
            set
            {
                currentValue = value;
                if (currentValue > maxValue)
                    currentValue = maxValue;
                bar.fillAmount = currentValue / maxValue;
                barValue.text = string.Format("{0}/{1}", (int)currentValue, (int)maxValue);
            }
        }
        public float SubBarValue
        {
            set
            {
                // Fill covers the current value plus the given extra, e.g. current 100, extra 50,
                // max 300 gives 0.5.
                subBar.fillAmount = (currentValue + value) / maxValue;
            }
        }
        public float MaxValue
        {
            get
            {
                return maxValue;
            }
            set
            {
                maxValue = value;
            }
        }

        /// <summary>
        /// Each name is a child path under this transform, and the child must carry the matching
        /// component.
        /// </summary>
        public void InitGauge(string barName, string barValueName, string subBarName)
        {
            this.bar = this.transform.Find(barName).GetComponent<UISprite>();
            this.barValue = this.transform.Find(barValueName).GetComponent<UILabel>();
            
            if (!string.IsNullOrEmpty(subBarName))
            {
                this.subBar = this.transform.Find(subBarName).GetComponent<UISprite>();
            }
        }
    }

    public class UILevelUPBox : UIBaseRoot
    {
        KPlayerCharacter playerCharacter;
        UILabel nameLV;
        UIGaugeGroup expGauge;
        UILabel expPercent;
        GameObject levelUp;
        UISprite faceCut;
        int bonusExp;
        Int64 currentExp;

        protected override void OnCreate()
        {
            nameLV = this.transform.Find("MyLv").GetComponent<UILabel>();
            // The gauge component is added at runtime and is given no sub bar (empty name).
            expGauge = this.transform.Find("EXP").gameObject.AddComponent<UIGaugeGroup>();
            expGauge.InitGauge("EXP_bar", "EXP_val", string.Empty);
            expPercent = this.transform.Find("EXP_Per").GetComponent<UILabel>();
            levelUp = this.transform.Find("Lvup").gameObject;
            levelUp.SetActive(false);
            faceCut = this.transform.Find("Profile").GetComponent<UISprite>();
        }

        public void InitExp(KPlayerCharacter character, int totalExp)
        {
            playerCharacter = character;
            // The total is stored on the character; StartGauge reads it back at the end for the
            // final bar value.
            playerCharacter.Info.Exp = totalExp;
            RecPcExpTable pcExpTable = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord((byte)KGlobalData.Ins.playerSaveData.level);
            RecPcBaseTable pcBaseTable = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord((byte)character.Job);
            faceCut.spriteName = pcBaseTable.FaceIcon;
            bonusExp = 0;
            SetPlayerNameAndLevel(playerCharacter.Info.NickName, KGlobalData.Ins.playerSaveData.level);
            // AccrueExp - Exp is the total needed before this level. E.g. AccrueExp 1000, Exp 300
            // gives 700, so saved exp 850 shows 150 of a 300-point range.
            currentExp = KGlobalData.Ins.playerSaveData.exp - (pcExpTable.AccrueExp - pcExpTable.Exp);
            // MaxValue is set before BarValue so that the setter's fill divides by this level's
            // range.
            expGauge.MaxValue = (float)(pcExpTable.AccrueExp - (pcExpTable.AccrueExp - pcExpTable.Exp));
            expGauge.BarValue = currentExp;
            SetPercent(expGauge.BarValue, expGauge.MaxValue);
        }

        public void StartGaugeUP()
        {
            base.StartCoroutine("StartGauge");
        }

        public void SetPlayerNameAndLevel(string nickName, int level)
        {
            // Clears the shared builder first, because SetPercent uses the same builder.
            stringBuilder.Remove(0, stringBuilder.Length);
            stringBuilder.AppendFormat("Lv.{0} {1}", level, nickName);
            nameLV.text = stringBuilder.ToString();
        }

        public void OffLevelUp()
        {
            levelUp.gameObject.SetActive(false);
        }

        public void SetPercent(float value, float maxValue)
        {
            stringBuilder.Remove(0, stringBuilder.Length);
            // Truncated, e.g. 150 of 300 gives "50%".
            stringBuilder.AppendFormat("{0}%", (int)((value / maxValue) * 100));
            expPercent.text = stringBuilder.ToString();
        }

        System.Collections.IEnumerator StartGauge()
        {
            // With bonusExp at 0, as InitExp leaves it, the loop is skipped and only the final
            // snap below runs.
            int expStep = 70;

            while( bonusExp > 0 )
            {
                if (expGauge.BarValue + expStep < expGauge.MaxValue)
                {
                    expGauge.BarValue += expStep;
                    bonusExp -= expStep;
                }
				else
                {
                    // The bar is filled to the maximum and the rest of the bonus carries into the
                    // next level.
                    Int32 tmpStep = (int)expGauge.MaxValue - (int)expGauge.BarValue;
                    expGauge.BarValue += tmpStep;
                    bonusExp -= tmpStep;
                    // Shows the full bar for one frame before it resets for the new level.
                    yield return null;

                    levelUp.SetActive(true);
                    KGlobalData.Ins.playerSaveData.level++;
                    RecPcExpTable pcExpTable = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord((byte)KGlobalData.Ins.playerSaveData.level);
                    expGauge.MaxValue = (float)(pcExpTable.AccrueExp - (pcExpTable.AccrueExp - pcExpTable.Exp));
                    expGauge.BarValue = 0;
                    SetPlayerNameAndLevel(playerCharacter.Info.NickName, KGlobalData.Ins.playerSaveData.level);

                    // Hides the mark after one second unless the saved level has reached the
                    // character's Level, so the mark stays on at the final level.
                    if (playerCharacter.Info.Level - KGlobalData.Ins.playerSaveData.level != 0)
                    {
                        base.Invoke("OffLevelUp", 1);
                    }
                }

                SetPercent(expGauge.BarValue, expGauge.MaxValue);
                
                // One step per frame.
                yield return null;
            }

            // Overwrites whatever the animation reached with the character's Level and Exp, using
            // the same range formula as InitExp.
            SetPlayerNameAndLevel(playerCharacter.Info.NickName, playerCharacter.Info.Level);
            RecPcExpTable expTable = SingletonSD<PcExpTable, int, RecPcExpTable>.Ins.GetRecord(playerCharacter.Info.Level);
            expGauge.MaxValue = (float)(expTable.AccrueExp - (expTable.AccrueExp - expTable.Exp));
            expGauge.BarValue = playerCharacter.Info.Exp - (expTable.AccrueExp - expTable.Exp);
            SetPercent(expGauge.BarValue, expGauge.MaxValue); 
        }
    }
}
