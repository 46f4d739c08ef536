/*
 * An HP bar HUD. The value property writes the bar sprite's fill, and Level or SubText write an
 * optional level label.
 */
using UnityEngine;

public class KCharacterHUDHPBar : KCharacterHUD
{
    private UISprite    _bar;
    private UILabel     _level;
    
    protected override void OnCreate()
    {
        base.OnCreate();

        _bar    = transform.Find("bar").GetComponent<UISprite>();

        // The Level child is optional, and without it the SubText setter does nothing.
        if (transform.Find("Level"))
        {
            _level = transform.Find("Level").GetComponent<UILabel>();           
        } 

        SubText = string.Empty;
    }

    public float value
    {
        set
        {
            // Out-of-range input is clamped, so 1.3 fills the bar fully and -0.2 empties it.
            _bar.fillAmount = Mathf.Clamp(value, 0.0f, 1.0f);
        }

        get
        {
            return _bar.fillAmount;
        }
    }

    public int Level
    {
        set
        {
            SubText = string.Format("Lv.{0}", value);
        }
    }

    public string SubText
    {
        set
        {
            if (_level == null)
            {
                return;
            }

            // An empty or null text hides the label instead of showing a blank one.
            _level.gameObject.SetActive(!string.IsNullOrEmpty(value));
            _level.text = value;
        }
    }
}
