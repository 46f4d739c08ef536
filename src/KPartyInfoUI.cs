/*
 * Drives one party member's status panel. Awake looks up the child widgets by fixed paths, so
 * renaming any of them in the prefab breaks it. Callers then push name, face icons, level, HP, MP,
 * experience and buff state through the setters. The HP and MP bars count buff amounts into the
 * maximum. The Alpha property fades the whole panel through a UIWidget on the same object.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class KPartyInfoUI : MonoBehaviour
{
    UILabel nickName;
    UISprite hp;
    UILabel hpLabel;
    UISprite mp;
    UILabel mpLabel;
    UILabel levelLabel;
    UISprite myFace;
    UISprite petFace;
    UISprite petUse;
    UISprite expGauge;
    /// <summary>
    /// Fixed order set in Awake: 0 is HP, 1 is MP, 2 is attack and 3 is defense.
    /// </summary>
    GameObject[] buffICons = new GameObject[4];
    
    /// <summary>
    /// One builder is reused by the label updates and cleared before each use.
    /// </summary>
    StringBuilder stringBuilder = new StringBuilder();

    public float Alpha
    {
        get
        {
            // Without a UIWidget on this object the panel reports full opacity, and setting the
            // value does nothing.
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                return widget.alpha;
            }
            return 1f;
        }
        set
        {
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                // Values are clamped to 0..1, so setting 1.5 stores 1.
                widget.alpha = Mathf.Clamp01(value);
            }
        }
    }
    
    void Awake()
    {
        nickName = transform.Find("Name_Label").GetComponent<UILabel>();
        hp = transform.Find("hp/gauge").GetComponent<UISprite>();
        hpLabel = transform.Find("hp/gauge/Label").GetComponent<UILabel>();
        mp = transform.Find("mp/gauge").GetComponent<UISprite>();
        mpLabel = transform.Find("mp/Label").GetComponent<UILabel>();
        levelLabel = transform.Find("level/Label").GetComponent<UILabel>();
        myFace = transform.Find("hero/face").GetComponent<UISprite>();
        petFace = transform.Find("pet/face").GetComponent<UISprite>();
        petUse = transform.Find("pet/no").GetComponent<UISprite>();
        // The experience gauge is optional; when the child is missing, expGauge stays null and
        // UpdateExp skips it.
        if(transform.Find("exp/gauge"))
        {
            expGauge = transform.Find("exp/gauge").GetComponent<UISprite>();
        }
        buffICons[0] = transform.Find("skillbuff_Hp").gameObject;
        buffICons[1] = transform.Find("skillbuff_Mp").gameObject;
        buffICons[2] = transform.Find("skillbuff_Att").gameObject;
        buffICons[3] = transform.Find("skillbuff_def").gameObject;
        
    }

    public void SetNickName(string name)
    {
        nickName.text = name;
    }

    public void SetFace(string characterIconName, string petIconName)
    {
        myFace.spriteName = characterIconName;
        // The pet sprite name is the icon name with "_default" appended, so "cat" becomes
        // "cat_default".
        petFace.spriteName = string.Format("{0}_default", petIconName);
    }

    public void UpdateHP(KBaseAbility abillity, float buffHP)
    {
        // The fill counts buffs in the maximum: hp 50, maxHP 80 and buffHP 20 give 50/100 = 0.5.
        if (abillity.hp > 0)
            hp.fillAmount = abillity.hp / (abillity.maxHP + buffHP);
        else
        {
            // A nonpositive value is written back as 0 on the passed ability object itself, so the
            // caller sees the change.
            abillity.hp = 0;
            hp.fillAmount = 0;
        }
        stringBuilder.Remove(0, stringBuilder.Length);
        // Casting to int truncates, so 49.7 shows as 49 and the label reads "49/100".
        stringBuilder.AppendFormat("{0}/{1}", (int)abillity.hp, (int)(abillity.maxHP + buffHP));
        hpLabel.text = stringBuilder.ToString();
    }

    public void UpdateMP(KBaseAbility abillity, float buffMP)
    {
        if (abillity.mp > 0)
            mp.fillAmount = abillity.mp / (abillity.maxMP + buffMP);
        else
        {
            mp.fillAmount = 0;
            // As with HP, a nonpositive MP is reset to 0 on the caller's ability object.
            abillity.mp = 0;
        }
        stringBuilder.Remove(0, stringBuilder.Length);
        stringBuilder.AppendFormat("{0}/{1}", (int)abillity.mp, (int)(abillity.maxMP + buffMP));
        mpLabel.text = stringBuilder.ToString();
    }

    public void SetLevel(int level)
    {
        stringBuilder.Remove(0, stringBuilder.Length);
        stringBuilder.Append(level);
        levelLabel.text = stringBuilder.ToString();
    }

    public void UpdateExp(float currentExp, float maxExp)
    {
        if(expGauge)
        {
            expGauge.fillAmount = currentExp / maxExp;
        }
    }

    public void ActivePetUsed(bool active)
    {
        petUse.gameObject.SetActive(active);
    }

    public void UpdateBuffICon(KPlayerCharacter player)
    {
        if (player.buffHP > 0)
        {
            buffICons[0].SetActive(true);
        }
        else
        {
            buffICons[0].SetActive(false);
        }

        if (player.buffMP > 0)
        {
            buffICons[1].SetActive(true);
        }
        else
        {
            buffICons[1].SetActive(false);
        }

        if (player.buffAT > 0)
        {
            buffICons[2].SetActive(true);
        }
        else
        {
            buffICons[2].SetActive(false);
        }

        // The defense icon is shared, showing when either buffDP or buffMR is positive.
        if (player.buffDP > 0 || player.buffMR > 0)
        {
            buffICons[3].SetActive(true);
        }
        else
        {
            buffICons[3].SetActive(false);
        }

    }

    
}
