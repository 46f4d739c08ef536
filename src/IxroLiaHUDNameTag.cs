/*
 * Shows a level label and a grade sprite whose width stands for the grade count. OnCreate must run
 * before Lv or Grade is used, since it finds both children and takes the sprite's starting width
 * as one grade unit.
 */
using UnityEngine;

public class IxroLiaHUDNameTag : IxroLiaHUD
{
    private UILabel mLevel;
    private UISprite mGrade;
    private bool mGradeEnable;
    private int mWidth;

    public int Lv
    {
        set
        {
            mLevel.text = string.Format(KLangManager.Ins.GetData("Client_UI_Level"), value);
        }
    }
    public int Grade
    {
        get 
        {
            return mGrade.width / mWidth;
        }

        set
        {
            // With a unit width of 20, setting 12 clamps to 9 and gives width 180, which the
            // getter reads back as 180 / 20 = 9.
            mGrade.width = mWidth * Mathf.Clamp(value, 1, 9);
        }
    }
    protected override void OnCreate()
    {
        base.OnCreate();

        mLevel = transform.Find("Lv").GetComponent<UILabel>();
        mGrade = transform.Find("Grade").GetComponent<UISprite>();

        mWidth = mGrade.width;
    }

    public void SetGradeEnable(bool Enable)
    {
        mGradeEnable = Enable;
        mGrade.enabled = Enable;
    }
}
