/*
 * A pooled floating text such as a damage number, which lives as long as its tweens play.
 * SetDamage sets the text, colour and an optional object to follow. While the alpha or position
 * tween is still running, Update keeps the text's horizontal position on the follower's UI screen
 * position and leaves its height to the tween. When both of those tweens have stopped it clears
 * IsLife. Reset re-enables and rewinds all three tweens before the object is used again.
 */
using UnityEngine;

public class KTextHUD : KMemoryPoolObject
{
    private UILabel damageLabel;

    private TweenAlpha tweenAlpha;

    private TweenPosition tweenPosition;

    private TweenScale tweenScale;

    private GameObject followerObject;

    private void Awake()
    {
        // Each component is taken from the first matching child, so the prefab is expected to hold
        // one label and one of each tween.
        this.damageLabel = base.gameObject.GetComponentInChildren<UILabel>();
        this.tweenAlpha = base.gameObject.GetComponentInChildren<TweenAlpha>();
        this.tweenPosition = base.gameObject.GetComponentInChildren<TweenPosition>();
        this.tweenScale = base.gameObject.GetComponentInChildren<TweenScale>();
    }

    private void Update()
    {
        // Life ends only when both the alpha and the position tween have stopped; the scale tween
        // is not checked.
        if (!this.tweenAlpha.enabled && !this.tweenPosition.enabled)
        {
            base.IsLife = false;
        }
        else if (this.followerObject)
        {
            Vector3 zero = Vector3.zero;
            // The in-game HUD is used when it exists; otherwise the pet PvP HUD converts the world
            // position.
            if (KIngameUI.Ins)
            {
                zero = KIngameUI.Ins.GetUIScreenPosition(this.followerObject.transform.position);
            }
            else
            {
                zero = KPetPVPIngameUI.Ins.GetUIScreenPosition(this.followerObject.transform.position);
            }
            // Only x follows the target. The tweened y is kept and z is set to 0, so the text
            // rises in place while tracking sideways movement.
            base.gameObject.transform.position = new Vector3(zero.x, base.gameObject.transform.position.y, 0f);
        }
    }

    public void SetDamage(string damage, Color color, GameObject follower)
    {
        this.damageLabel.text = damage;
        this.damageLabel.color = color;
        // A null follower keeps the text where it was spawned, because Update only tracks a
        // follower that exists.
        this.followerObject = follower;
    }

    public override void Reset()
    {
        // The tweens are re-enabled before being rewound, since disabled tweens would make Update
        // end the object's life on its first frame.
        this.tweenAlpha.enabled = true;
        this.tweenPosition.enabled = true;
        this.tweenScale.enabled = true;
        this.tweenAlpha.ResetToBeginning();
        this.tweenPosition.ResetToBeginning();
        this.tweenScale.ResetToBeginning();
        base.Reset();
    }
}
