/*
 * Drives one skill button on the in-game HUD through its cooldown. InitButton copies the skill
 * record, sets every button sprite to the skill icon, and either readies the button or, for a pet
 * skill, starts a full cooldown. UseSkill starts a cooldown in seconds from the record's
 * milliseconds, disables the button and shows the gauge. Update counts it down each frame,
 * updating the countdown text and fill, and then re-enables the button and shows the ready effect.
 * IsEndCoolTime reports readiness by reading the button's enabled flag, so anything that disables
 * the button also reads as not ready.
 */
using Net;
using Net.sendpacket;
using Shared;
using UnityEngine;

public class KSkillButton : LANLETEC.UIBaseRoot
{
    private UIImageButton skillButton;

    private UISprite skillGauge;

    private UILabel skillTime;

    /// <summary>
    /// A clone of the record passed to InitButton; its CoolTime is read in milliseconds by UseSkill
    /// and Update.
    /// </summary>
    private RecSkillTable skillData;

    private bool useSkill;

    /// <summary>
    /// Remaining cooldown in seconds; zero or less means no cooldown is running.
    /// </summary>
    private float coolTime;

    private LANLETEC.LANLETECTextureUVAnimation skillEffect;

    private float gaugeMax;

    private UISprite petSkillNo;

    public float GaugeMax
    {
        set
        {
            this.gaugeMax = value;
        }
    }

    public bool IsEndCoolTime
    {
        get
        {
            return this.skillButton.isEnabled;
        }
    }

    protected override void OnCreate()
    {
        this.skillButton = base.gameObject.GetComponent<UIImageButton>();
        this.skillGauge = base.transform.Find("gauge").GetComponent<UISprite>();
        // The countdown label, the ready effect and the pet "no" marker are optional children;
        // each one is looked up only when it exists, and each starts hidden.
        if (base.transform.Find("Label"))
        {
            this.skillTime = base.transform.Find("Label").GetComponent<UILabel>();
            this.skillTime.gameObject.SetActive(false);
        }
        if (base.transform.Find("Auto_Rotate_EFT1"))
        {
            this.skillEffect = base.transform.Find("Auto_Rotate_EFT1").GetComponent<LANLETEC.LANLETECTextureUVAnimation>();
            this.skillEffect.gameObject.SetActive(false);
        }
        if (base.transform.Find("no"))
        {
            this.petSkillNo = base.transform.Find("no").GetComponent<UISprite>();
            this.petSkillNo.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (this.coolTime > 0f)
        {
            float num = 0f;
            // KTime.deltaTime is used for the countdown, so the cooldown follows that clock.
            this.coolTime -= KTime.deltaTime;
            if (!this.skillTime.gameObject.activeSelf)
            {
                this.skillTime.gameObject.SetActive(true);
            }
            if (!this.skillGauge.gameObject.activeSelf)
            {
                this.skillGauge.gameObject.SetActive(true);
            }
            // The countdown shows whole seconds rounded down, so 2.9 s left shows as "2".
            this.skillTime.text = string.Format("{0}", (int)this.coolTime);
            if (this.coolTime <= 0f)
            {
                // Clamping to zero stops the timer; the fill is reset to 1 before the gauge is
                // hidden so it starts full next time.
                this.coolTime = 0f;
                this.skillGauge.fillAmount = 1f;
                this.skillGauge.gameObject.SetActive(false);
                this.skillButton.isEnabled = true;
                if (this.skillTime)
                {
                    this.skillTime.gameObject.SetActive(false);
                }
                if (this.skillEffect)
                {
                    this.skillEffect.gameObject.SetActive(true);
                }
            }
            else
            {
                // The fill is the fraction of the cooldown already used. For example, a CoolTime
                // of 5000 ms gives 5 s, and with 3 s left the fill is 1 - 3/5 = 0.4.
                num = 1f - this.coolTime / ((float)this.skillData.CoolTime / 1000f);
                this.skillGauge.fillAmount = num;
            }
        }
        else if (this.skillTime.gameObject.activeSelf)
        {
            this.skillTime.gameObject.SetActive(false);
        }
    }

    public void InitButton(RecSkillTable skillTable, bool petSkill = false)
    {
        if (skillTable != null)
        {
            this.skillData = skillTable.Clone();
            // All four button states and the target sprite use the same "{icon}_default" name, so
            // the button looks the same in every state; for example an icon name "Fire" gives
            // "Fire_default".
            this.skillButton.normalSprite = string.Format("{0}_default", skillTable.SkillIcon);
            this.skillButton.hoverSprite = string.Format("{0}_default", skillTable.SkillIcon);
            this.skillButton.pressedSprite = string.Format("{0}_default", skillTable.SkillIcon);
            this.skillButton.disabledSprite = string.Format("{0}_default", skillTable.SkillIcon);
            this.skillButton.target.spriteName = string.Format("{0}_default", skillTable.SkillIcon);
            this.skillGauge.fillAmount = 1f;
            // The gauge uses the same sprite as the button so its fill sweeps over the icon.
            this.skillGauge.spriteName = this.skillButton.normalSprite;
            this.skillButton.target.spriteName = this.skillButton.normalSprite;
            this.skillButton.target.MakePixelPerfect();
            if (!petSkill)
            {
                this.coolTime = 0f;
                this.skillButton.isEnabled = true;
            }
            else
            {
                this.skillButton.isEnabled = false;
                // A pet skill starts locked for its full cooldown, which Update then counts down.
                // The text here is the unrounded seconds value, and Update replaces it with whole
                // seconds on the next frame.
                this.coolTime = (float)this.skillData.CoolTime / 1000f;
                this.skillTime.text = string.Format("{0}", this.coolTime);
            }
            this.skillGauge.gameObject.SetActive(false);
        }
        else
        {
            // With no skill record, the button shows the empty-slot icon and is turned off through
            // SetEnable, which also hides the gauge and effect.
            this.skillButton.normalSprite = "Icon_Chr_Skill_none";
            this.skillButton.hoverSprite = "Icon_Chr_Skill_none";
            this.skillButton.pressedSprite = "Icon_Chr_Skill_none";
            this.skillButton.disabledSprite = "Icon_Chr_Skill_none";
            this.skillButton.target.spriteName = "Icon_Chr_Skill_none";
            this.skillButton.target.MakePixelPerfect();
            this.SetEnable(false);
        }
    }

    public void SetEnable(bool enable)
    {
        this.skillButton.isEnabled = enable;
        this.skillGauge.gameObject.SetActive(enable);
        // The ready effect is only turned off here; enabling leaves it as it was.
        if (this.skillEffect != null && !enable)
        {
            this.skillEffect.gameObject.SetActive(false);
        }
    }

    public void PetSkillDisable()
    {
        // Clearing the timer stops Update from re-enabling the button, and the "no" marker is
        // shown in place of the gauge.
        this.coolTime = 0f;
        this.skillButton.isEnabled = false;
        this.skillGauge.gameObject.SetActive(false);
        this.skillEffect.gameObject.SetActive(false);
        this.petSkillNo.gameObject.SetActive(true);
    }

    public void UseSkill()
    {
        // Restarts the full cooldown from the copied record, so a new call during a running
        // cooldown resets it.
        this.coolTime = (float)this.skillData.CoolTime / 1000f;
        if (this.skillTime)
        {
            this.skillTime.text = string.Format("{0}", (int)this.coolTime);
            this.skillTime.gameObject.SetActive(true);
        }
        if (this.skillEffect)
        {
            this.skillEffect.gameObject.SetActive(false);
        }
        this.skillButton.isEnabled = false;
        this.skillGauge.gameObject.SetActive(true);
    }
}
