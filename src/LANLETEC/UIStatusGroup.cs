/*
 * Writes stat numbers into NGUI labels: a base label that shows the base value plus an optional
 * coloured add part, and an optional estimate label with an up or down arrow coloured green or
 * red. InitStatusGroup must run first to find the labels. The estimate setters also need a
 * non-empty addLabelName, otherwise estimateValue stays null. The percent variants divide the
 * float by 100 and round it to one decimal by formatting and re-parsing it. Every setter clears
 * the shared stringBuilder before building new text.
 */
using UnityEngine;

namespace LANLETEC{
	public class UIStatusGroup : UIBaseRoot{
		private UILabel baseValue;
		private UILabel estimateValue;

		public void InitStatusGroup(string baseLabelName, string addLabelName){
			baseValue = transform.Find(baseLabelName).GetComponent<UILabel>();
			// The estimate label is optional, and a null or empty name skips it.
			if(string.IsNullOrEmpty(addLabelName) == false){
				estimateValue = transform.Find(addLabelName).GetComponent<UILabel>();
			}
		}

		/***
		 * 스탯 값을 세팅한다.
		 * 기본 값 + 추가 값
		 */
		public void SetBaseValue(int baseStatusValue, int addStatusValue){
			stringBuilder.Remove(0, stringBuilder.Length);
			// The sign is written literally. A negative add is shown by its absolute value after "- ",
			// so -5 shows as "- 5".
			if(addStatusValue == 0){
				stringBuilder.Append(baseStatusValue);
			}else{
				if(addStatusValue > 0){
					// The add part is wrapped in NGUI colour tags. The n0 format adds group
					// separators to the base value, for example 12345 becomes "12,345" in cultures
					// that use commas.
					stringBuilder.AppendFormat("{0:n0} [FFD085]+ {1}[-]", baseStatusValue, addStatusValue);
				}else{
					stringBuilder.AppendFormat("{0:n0} [FFD085]- {1}[-]", baseStatusValue, Mathf.Abs(addStatusValue));
				}
			}
			baseValue.text = stringBuilder.ToString();
		}

		public void SetBasePercentValue(int baseStatusValue, float addStatusValue){
			stringBuilder.Remove(0, stringBuilder.Length);
			if(addStatusValue == 0f){
				// The int base is printed with one decimal, so 12 shows as "12.0".
				stringBuilder.AppendFormat("{0:f1}", baseStatusValue);
			}else{
				// Rounds through a string. For example, 1234 gives 12.34, then "12.3", then 12.3,
				// and 3 gives 0.03, then "0.0", then 0, which falls to the plain branch below.
				float value = System.Convert.ToSingle(string.Format("{0:f1}", (addStatusValue / 100)));
				if(value > 0){
					stringBuilder.AppendFormat("{0:f1} [FFD085]+ {1:f1}[-]", baseStatusValue, value);
				}else if(value < 0){
					stringBuilder.AppendFormat("{0:f1} [FFD085]- {1:f1}[-]", baseStatusValue, Mathf.Abs(value));
				}else{
					stringBuilder.AppendFormat("{0:f1}", baseStatusValue);
				}
			}
			baseValue.text = stringBuilder.ToString();
		}

		public void SetEstimateValue(int value){
			stringBuilder.Remove(0, stringBuilder.Length);
			// Zero leaves the label empty and does not change its colour.
			if(value == 0){

			}else if(value > 0){
				stringBuilder.AppendFormat("▲{0:n0}", value);
				estimateValue.color = Color.green;
			}else{
				stringBuilder.AppendFormat("▼{0:n0}", Mathf.Abs(value));
				estimateValue.color = Color.red;
			}
			estimateValue.text = stringBuilder.ToString();
		}

		public void SetEstimatePercentValue(float value){
			stringBuilder.Remove(0, stringBuilder.Length);
			if(value == 0f){

			}else{
				// Inputs that round to 0.0, such as 3 giving 0.03, match neither branch, so the
				// label ends up empty.
				float calculate = System.Convert.ToSingle(string.Format("{0:f1}", (value / 100)));
				if(calculate > 0f){
					stringBuilder.AppendFormat("▲{0:f1}", calculate);
					estimateValue.color = Color.green;
				}else if(calculate < 0f){
					stringBuilder.AppendFormat("▼{0:f1}", Mathf.Abs(calculate));
					estimateValue.color = Color.red;
				}
			}
			estimateValue.text = stringBuilder.ToString();
		}
	}
}
