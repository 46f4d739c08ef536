/*
 * A text HUD whose text property reads and writes the first UILabel found among its children at
 * creation.
 */
using UnityEngine;

public class KCharacterHUDText : KCharacterHUD
{
    private UILabel _label;

    protected override void OnCreate()
    {
        base.OnCreate();

        _label = GetComponentInChildren<UILabel>();
    }

    public string text
    {
        set
        {
            _label.text = value;
        }

        get
        {
            return _label.text;
        }
    }
}
