/*
 * Shows boss health with stacked gauges. KBossHpbarUI owns the name and count labels and a list of
 * KBossGaugeUI children. Its InitGauge replaces any existing gauges with one prefab instance whose
 * range is 0 to the given HP, so the gauge starts full. SetHP then passes each new HP to every
 * gauge that is not yet empty. Each gauge shows the HP at once on its main sprite while a second
 * sprite eases down after it, and the gauge object hides itself when either sprite reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;


///////////////////////////////////////////////////////////
//////////////////// KBossGaugeUI /////////////////////////

public class KBossGaugeUI : MonoBehaviour {
	private UISprite subGauge;
	private UISprite mainGauge;

	private float maxGauge;
	private float minGauge;
	private float currentGauge;
	public bool isEnd
	{
		get { return mainGauge.fillAmount <= 0; }
	}
	
	void Update()
	{
		if (mainGauge.fillAmount != subGauge.fillAmount)
		{
			// Moves the trailing sprite by about 1.1 × deltaTime of the remaining gap each frame,
			// so it eases instead of jumping; for example, a gap of 0.5 at deltaTime 0.02 closes
			// by about 0.011.
			subGauge.fillAmount = Mathf.Lerp(subGauge.fillAmount, mainGauge.fillAmount, KTime.deltaTime * 1.1f);
			
			// Lerp alone only approaches the target, so within 0.01 the trail snaps to it and the
			// difference check above stops firing.
			if (Mathf.Abs(mainGauge.fillAmount - subGauge.fillAmount) < 0.01f)
			{
				subGauge.fillAmount = mainGauge.fillAmount;
			}
			
			// Hiding the object also stops this Update from running until the object is activated
			// again.
			if (subGauge.fillAmount <= 0 || mainGauge.fillAmount <= 0)
			{
				gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Finds the sprites on the first call, then sets both to the fraction of value in the min–max
	/// range; for example, min 0, max 1000 and value 250 give 0.25, and any value at or above max
	/// gives 1.
	/// </summary>
	public void InitGauge(float value, float minValue, float maxValue)
	{
		if (subGauge == null)
		{
			subGauge = transform.Find("Boss_DropGauge").GetComponent<UISprite>();
		}
		
		if (mainGauge == null)
		{
			mainGauge = transform.Find("Boss_HPGauge").GetComponent<UISprite>();
		}
		
		minGauge = (float)minValue;
		maxGauge = (float)maxValue;

		if (maxGauge <= value)
		{
			subGauge.fillAmount = 1.0f;
			mainGauge.fillAmount = 1.0f;
		}
		else
		{
			subGauge.fillAmount = ((float)value - minValue) / (maxGauge - minGauge);
			mainGauge.fillAmount = ((float)value - minValue) / (maxGauge - minGauge);
		}
	}
	
	/// <summary>
	/// Only the main sprite changes, and the trailing one follows in Update. HP above max leaves
	/// the bar as it was, and HP at or below min empties it.
	/// </summary>
	public void SetHPGauge(float hp)
	{
		if (hp > minGauge && hp <= maxGauge)
		{
			mainGauge.fillAmount = (hp - minGauge) / (maxGauge - minGauge);
		}
		else if (hp <= minGauge)
		{
			mainGauge.fillAmount = 0;
		}
	}
}


///////////////////////////////////////////////////////////
/////////////////// KBossHpbarUI //////////////////////////

public class KBossHpbarUI : MonoBehaviour {
	private UILabel bossName;
	private UILabel gaugeCount;
	
	private List<KBossGaugeUI> gaugeList = new List<KBossGaugeUI>();
	
	void Awake()
	{
		bossName = transform.Find("name").GetComponent<UILabel>();
		bossName.depth = 30;
		gaugeCount = transform.Find("hpCount").GetComponent<UILabel>();
		gaugeCount.depth = 30;
	}
	
	void OnDestroy()
	{
		// Walking backwards keeps the indices valid while entries are removed.
		for (int i = gaugeList.Count - 1; i >= 0; --i)
		{
			Destroy(gaugeList[i].gameObject);

			gaugeList.RemoveAt(i);
		}
		gaugeList.Clear();

		gaugeList = null;
	}
	
	public void SetName(string name)
	{
		bossName.text = name;
	}
	
	/// <summary>
	/// The count covers gauges that were not already empty before this call; when hp is zero or
	/// less the label shows X0 regardless of the count.
	/// </summary>
	public void SetHP(float hp)
	{
		int gaugeNum = 0;
		
		for (int i = 0; i < gaugeList.Count; ++i)
		{
			if (gaugeList[i].isEnd == false)
			{
				gaugeList[i].SetHPGauge(hp);
				++gaugeNum;
			}
		}
		if (hp <= 0)
		{
			gaugeCount.text = "X0";
		}
		else
		{
			gaugeCount.text = string.Format("X{0}", gaugeNum.ToString());
		}
	}
	
	public void InitGauge(float hp)
	{
		DestroyGauges();
		GameObject tmp = ABI.AssetBundleMgr.LoadBundle("UI/KInGame/UI_BossGage") as GameObject;

		GameObject bossGauge = NGUITools.AddChild (gameObject, tmp);
		
		KBossGaugeUI gaugeComponet = bossGauge.AddComponent<KBossGaugeUI>();
		gaugeComponet.InitGauge((float)hp, 0, (float)hp);
		gaugeList.Add(gaugeComponet);
		
		gaugeCount.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Collects gauges from the child hierarchy instead of from the list, so gauges already
	/// instantiated here are removed before a new one is added.
	/// </summary>
	private void DestroyGauges()
	{
		KBossGaugeUI[] temp = gameObject.GetComponentsInChildren<KBossGaugeUI>();
		for (int i = 0; i < temp.Length; ++i)
		{
			Destroy(temp[i].gameObject);
		}
		gaugeList.Clear();
	}
	
	public void DestroyHPObjects()
	{
		for (int i = 0; i < gaugeList.Count; ++i)
		{
			Destroy(gaugeList[i].gameObject);
			gaugeList[i] = null;
		}
		
		gaugeList.Clear();
	}
}
