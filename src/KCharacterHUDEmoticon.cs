/*
 * An emoticon bubble above a character, shown in one of two ways. SetData with a table id shows
 * the row's default image over the background and counts the given duration down on each update,
 * destroying the HUD through the manager when it reaches zero. SetData with a sprite name hides
 * the background and shows the icon at half scale, and this code never times it out.
 */
using UnityEngine;

public class KCharacterHUDEmoticon : KCharacterHUD
{
    private UISprite mBackground;
    private UISprite mEmoticon;

    enum SHOWTYPE
    {
        TYPE_TIME,
        TYPE_ALWAYS,
    }

    private SHOWTYPE mShowType;

    private float mDurationTime;

    protected override void OnCreate()
    {
        base.OnCreate();

        mBackground = transform.Find("Background").GetComponent<UISprite>();
        mEmoticon   = transform.Find("Emoticon").GetComponent<UISprite>();
    }

    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);

        if (mShowType == SHOWTYPE.TYPE_TIME)
        {
            mDurationTime -= deltaTime;
            // A duration of zero or less destroys the HUD on the first update.
            if (mDurationTime <= 0)
                KCharacterHUDManager.ins.DestroyHUD(this);
        }
    }

    public void SetData(int EmoticonTID,float DurationTime)
    {
        RecEmoticonTable recEmoticonTable = SingletonSD<EmoticonTable, int, RecEmoticonTable>.Ins.GetRecord(EmoticonTID);

        mShowType = SHOWTYPE.TYPE_TIME;
        mEmoticon.spriteName = recEmoticonTable.Default_Img;
        mEmoticon.MakePixelPerfect();
        mDurationTime = DurationTime;
    }

    public void SetData(string iconName)
    {
        mShowType = SHOWTYPE.TYPE_ALWAYS;
        mBackground.gameObject.SetActive(false);

        mEmoticon.spriteName = iconName;
        mEmoticon.MakePixelPerfect();

        mEmoticon.transform.localScale = new Vector3(0.5f, 0.5f, 1);
    }
}
