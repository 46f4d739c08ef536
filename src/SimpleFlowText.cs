// QChat Flow Text System Class

using UnityEngine;
using System.Collections;
using System; // Byte

/// <summary>
/// Scrolls one text across a clipped panel as a marquee. Every label holds the same text, and the
/// labels are laid end to end. The front label jumps behind the back one after moving a full flow
/// width past the clip edge.
/// </summary>
public class SimpleFlowText : MonoBehaviour
{
    public enum EDirectionType
    {
        None,
        Left,   // <
        Right,  // >
    }

    public enum EMoveType
    {
        None,
        MoveBy, // Uniform Velocity
        MoveTo, // Input Time
    }

    public UIPanel          ClippingPanel;  // PlayConfig
    public UILabel[]        LabelList;      // Texts

    public EDirectionType   DirectionType;  // Scrolling Direction Type

    public EMoveType        MoveType;       // Move Type
    /// <summary>
    /// For MoveBy this is units per second; for MoveTo it is the number of seconds needed to cover
    /// one flow width.
    /// </summary>
    public float            MoveValue;      // Move By Double, Move To Double

    public float            AlphaTime;          // FadeIn,Out ShotTime
    public float            BeforeDelayTime;    // MoveBefore DelayTime
    public bool             LongTextOnly;       // True - Clippingpanel Width < Text Width

    // Reset Coroutine Pointer
    private IEnumerator CoResetPtr = null;

    // X axis Clipping Half Width
    private float mClippingHalfWidth = 0.0f;

    // Scrolling Before DelayTime
    private float mBeforeDelayTime = 0.0f;

    // Scrolling Speed
    private float mSpeed = 0.0f;    // Move _By DirectionValue * Speed

    // Text Play?
    private bool mPlay = false;

    /// <summary>
    /// Spacing between labels, set in CoReset as the wider of the text width and the clip width.
    /// </summary>
    private float mFlowWidth = 0.0f;
    /// <summary>
    /// Position of the front label after this frame's move; Update chains the other labels from it.
    /// </summary>
    private Vector3 mFirstPosition = Vector3.zero;

    private UILabel mFrontLabel = null;
    /// <summary>
    /// Set by Init so that Awake and an explicit Init call do the setup only once.
    /// </summary>
    public bool IsInit = false;
    private UILabel mBackLabel = null; // 0 Is Small

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// If no clipping panel is assigned, the first child panel with AlphaClip or SoftClip is used,
    /// and labels come from the children when the array is empty. Init ends with Reset on an empty
    /// string, which fades the labels out and leaves scrolling off.
    /// </summary>
    public void Init()
    {
        if (IsInit)
            return;

        IsInit = true;

        if(null == ClippingPanel)
        {
            UIPanel[] UIPanels = GetComponentsInChildren<UIPanel>();
            for (int Num = 0; Num < UIPanels.Length; ++Num)
            {
                if (UIPanels[Num].clipping == UIDrawCall.Clipping.AlphaClip || UIPanels[Num].clipping == UIDrawCall.Clipping.SoftClip)
                {
                    ClippingPanel = UIPanels[Num];
                    break;
                }
            }
        }

        if (0 == LabelList.Length)
            LabelList = GetComponentsInChildren<UILabel>();

        Reset(string.Empty);
    }

    /// <summary>
    /// Does nothing until CoReset has loaded a non-empty text and the before-delay has run out.
    /// </summary>
    private void Update()
    {
        if (!mPlay)
            return;

        mBeforeDelayTime -= Time.deltaTime;
        if (mBeforeDelayTime > 0.0f)
            return;

        // Core Sort Label ( LabelList[0] Is ClippingPanel In PivotShow )
        if(DirectionType == EDirectionType.Left)
            Array.Sort(LabelList, CompareLeftLabelAsc);

        else if(DirectionType == EDirectionType.Right)
            Array.Sort(LabelList, CompareRightLabelAsc);

        // After sorting, index 0 is the label furthest along the scroll direction and the last
        // index is the trailing one.
        mFrontLabel = LabelList[0];
        mBackLabel = LabelList[LabelList.Length - 1];

        // FadeIn, FadeOut Special Effect
        for (int Num = 0; Num < LabelList.Length; ++Num)
        {
            if (LabelList[Num].alpha < 1.0f)
            {
                // Fade-in raises alpha by 1/AlphaTime per second, so with AlphaTime 0.5 a label
                // reaches 1 in half a second.
                LabelList[Num].alpha += (1.0f / AlphaTime) * Time.deltaTime;
                if (LabelList[Num].alpha > 1.0f)
                    LabelList[Num].alpha = 1.0f;     // Max Limit
            }
        }

        // Get DirectionValue
        Vector3 DirectionValue = ToDirection();

        // Update Position
        if (mFrontLabel.alpha >= 1.0f)
        {
            // With LongTextOnly, only text wider than the clip region (baseClipRegion.z) scrolls;
            // shorter text stays in place after fading in.
            if ((true == LongTextOnly && mFrontLabel.width > ClippingPanel.baseClipRegion.z) ||
                false == LongTextOnly)
            {
                mFirstPosition = mFrontLabel.transform.localPosition;   // Position Restore

                // MoveBy moves MoveValue units per second. MoveTo moves mFlowWidth / MoveValue per
                // second, so a flow width of 600 with MoveValue 3 gives 200 units per second and
                // three seconds per flow width.
                if (MoveType == EMoveType.MoveBy)
                    mFirstPosition += DirectionValue * MoveValue * Time.deltaTime;
                else if (MoveType == EMoveType.MoveTo)
                    mFirstPosition += DirectionValue * (mFlowWidth / MoveValue) * Time.deltaTime;

                mFrontLabel.transform.localPosition = mFirstPosition;

                if (DirectionType == EDirectionType.Left)
                {
                    // For Left, once the front label's pivot lies a full flow width left of the
                    // clip's left edge, it is placed one flow width after the back label. With a
                    // left edge of -200 and a flow width of 600, the threshold is -800.
                    if (mFrontLabel.transform.localPosition.x <= -mFlowWidth + mClippingHalfWidth)
                        mFrontLabel.transform.localPosition = new Vector3(mBackLabel.transform.localPosition.x + AppositeFlowTextWidth(mBackLabel), 0, 0);
                }
                else if (DirectionType == EDirectionType.Right)
                {
                    if (mFrontLabel.transform.localPosition.x >= mFlowWidth + mClippingHalfWidth)
                        mFrontLabel.transform.localPosition = new Vector3(mBackLabel.transform.localPosition.x - AppositeFlowTextWidth(mBackLabel), 0, 0);
                }
            }
        }

        // Update FrontText Position AddOffset
        // AddOffset : FrontText Width + Between
        float AddOffset = AppositeFlowTextWidth(mFrontLabel);
        // The other labels are chained one flow width apart from the front's new position; since
        // every label holds the same text, the front label's width serves for all. Labels still
        // fading in, or narrower than the clip under LongTextOnly, keep their place.
        for (int Num = 0; Num < LabelList.Length; ++Num)
        {
            if (LabelList[Num].alpha < 1.0f)    // Fade Effect 
                continue;

            if (LabelList[Num] == mFrontLabel)
                continue;

            if (LongTextOnly)    // Check LongText
            {
                if (LabelList[Num].width < ClippingPanel.baseClipRegion.z)
                    continue;
            }

            if (DirectionType == EDirectionType.Left)
                mFirstPosition.x += AddOffset;
            else if (DirectionType == EDirectionType.Right)
                mFirstPosition.x -= AddOffset;

            LabelList[Num].transform.localPosition = mFirstPosition;
        }
    }

    // Reset
    public void Reset(string Text)
    {
        // Valid FlowValue
        mBeforeDelayTime = BeforeDelayTime;
        // Scrolling stops at once; CoReset restarts it after the fade-out if Text is not empty.
        mPlay = false;

        // mClippingHalfWidth ends up as the clip edge where text starts. For Left it is the centre
        // x minus half the width, so a 400-wide region centred at 0 gives -200; for Right the same
        // region gives +200.
        if (DirectionType == EDirectionType.Left)
        {
            mClippingHalfWidth = -Mathf.Abs(ClippingPanel.baseClipRegion.z) * 0.5f;
            mClippingHalfWidth += ClippingPanel.baseClipRegion.x;
        }
        else if (DirectionType == EDirectionType.Right)
        {
            mClippingHalfWidth = Mathf.Abs(ClippingPanel.baseClipRegion.z) * 0.5f;
            mClippingHalfWidth += ClippingPanel.baseClipRegion.x;
        }

        // Coroutine Stop
        if(null != CoResetPtr)
        {
            // A pending reset is stopped first so two fades cannot run at once, and the last Text
            // given wins.
            StopCoroutine(CoResetPtr);
            CoResetPtr = null;
        }

        // Reset Wait FadeOut
        CoResetPtr = CoReset(Text);        
        StartCoroutine(CoResetPtr);
    }

    // Coroutine Reset Sequence FadeOut Wait
    private IEnumerator CoReset( string Text )
    {
        // FadeOut
        float DurationTime = 0.0f;
        // Fades all labels out over AlphaTime before swapping the text; a label already at 0 is
        // left alone.
        while (DurationTime < AlphaTime)
        {
            DurationTime += Time.deltaTime;

            for(int Num = 0; Num < LabelList.Length; ++Num)
            {
                if (LabelList[Num].alpha > 0.0f)
                    LabelList[Num].alpha -= ( 1.0f / AlphaTime ) * Time.deltaTime;
            }

            yield return null;
        }

        // Valid FlowText
        mPlay = !string.IsNullOrEmpty(Text);

        // Init Text Alpha Pivot
        for (int Num = 0; Num < LabelList.Length; ++Num)
        {
            LabelList[Num].alpha = 0.0f;
            LabelList[Num].text = Text;

            // Single-line, freely resizing labels let each label's width follow its text, and the
            // spacing below reads that width.
            LabelList[Num].overflowMethod = UILabel.Overflow.ResizeFreely;
            LabelList[Num].maxLineCount = 1;

            if (DirectionType == EDirectionType.Left)
                LabelList[Num].pivot = UIWidget.Pivot.Left;
            else if (DirectionType == EDirectionType.Right)
                LabelList[Num].pivot = UIWidget.Pivot.Right;
        }

        // Init Position
        Vector3 NewPosition = Vector3.zero;

        // Expand The Clipping Panel Width
        mFlowWidth = AppositeFlowTextWidth(LabelList[0]);

        // Labels are laid out from the start edge one flow width apart. With an edge of -200 and a
        // flow width of 600, Left gives x = -200, 400, 1000.
        for (int Num = 0; Num < LabelList.Length; ++Num)
        {
            if (DirectionType == EDirectionType.Left)
                NewPosition = new Vector3(Num * mFlowWidth + mClippingHalfWidth, 0, 0);
            else if (DirectionType == EDirectionType.Right)
                NewPosition = new Vector3(-(Num * mFlowWidth) + mClippingHalfWidth, 0, 0);

            LabelList[Num].transform.localPosition = NewPosition;
        }
    }

    /// <summary>
    /// Never less than the clip width, so short text is spaced a full clip apart: a 150-wide label
    /// in a 400-wide clip gets 400.
    /// </summary>
    private float AppositeFlowTextWidth(UILabel Label)
    {
        return Mathf.Max((float)Label.width, Mathf.Abs(ClippingPanel.baseClipRegion.z));
    }
    
    // Scrolling Direction
    private Vector3 ToDirection()
    {
        // Unit vector of the scroll; None gives zero, so nothing moves.
        if (DirectionType == EDirectionType.Left)
            return Vector3.left;
        else if (DirectionType == EDirectionType.Right)
            return Vector3.right;

        return Vector3.zero;
    }

    /// <summary>
    /// Ascending x, which puts the leftmost label first for leftward scrolling.
    /// </summary>
    private static int CompareLeftLabelAsc(UILabel Left, UILabel Right)
    {
        if (Left.transform.localPosition.x < Right.transform.localPosition.x)
            return -1;
        else if (Left.transform.localPosition.x > Right.transform.localPosition.x)
            return 1;

        return 0;
    }

    /// <summary>
    /// Descending x, which puts the rightmost label first for rightward scrolling.
    /// </summary>
    private static int CompareRightLabelAsc(UILabel Left, UILabel Right)
    {
        if (Left.transform.localPosition.x > Right.transform.localPosition.x)
            return -1;
        else if (Left.transform.localPosition.x < Right.transform.localPosition.x)
            return 1;

        return 0;
    }
}
