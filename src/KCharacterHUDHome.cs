/*
 * A HUD showing a level label and a grade bar. The grade sprite's starting width counts as one
 * unit, so Grade stretches the sprite to 1–9 units and reads the count back by division. Setting
 * VPEnable makes the next offset update add a one-time scaling of the local position by VPFactor.
 */
using System;
using UnityEngine;


public class KCharacterHUDHome : KCharacterHUD
{
    private UILabel mLevel;
    private UISprite mGrade;
    private Boolean mGradeEnable = false;
    private int mWidth;

    public int Lv { set { mLevel.text = string.Format("Lv.{0}", value); } }
    /// <summary>
    /// With a unit width of 20, setting 12 clamps to 9 and gives width 180, and reading back
    /// returns 180 / 20 = 9.
    /// </summary>
    public int Grade { get { return mGrade.width / mWidth; } set { mGrade.width = mWidth * Mathf.Clamp(value, 1, 9); } }

    public bool VPEnable = false;
    public Vector2 VPFactor = new Vector2(); 


    protected override void OnCreate()
    {
        base.OnCreate();
        mLevel = transform.Find("Lv").GetComponent<UILabel>();
        mGrade = transform.Find("Grade").GetComponent<UISprite>();
        mWidth = mGrade.width;
    }

    protected override void UpdateOffset()
    {
        if (VPEnable)
        {
            // The offset moves the position to x times the factor: x = 100 with factor 1.2 gives
            // an offset of 20, so the base places the HUD at 120.
            offset.x = transform.localPosition.x * VPFactor.x - transform.localPosition.x;
            offset.y = transform.localPosition.y * VPFactor.y - transform.localPosition.y;
            // This is cleared so the offset is computed only once, and later updates keep adding
            // that stored offset.
            VPEnable = false; 
            base.UpdateOffset();
        }
        else
        {
            base.UpdateOffset();
        }
        
    }

    public void SetGradeEnable(bool Enable)
    {
        mGradeEnable = Enable;
        mGrade.enabled = Enable;
    }
}
