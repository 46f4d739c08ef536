// Stand-in for the NGUI widgets, panels, roots and cameras: they keep their state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;
	[SerializeField] protected Material mMat;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }
	public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public virtual Material material { get { return mMat; } set { mMat = value; } }
	public virtual Texture mainTexture { get { return mMat != null ? mMat.mainTexture : null; } set { } }

	// sizes the widget to its texture
	public virtual void MakePixelPerfect()
	{
		Texture tex = mainTexture;
		if (tex != null) { width = tex.width; height = tex.height; }
	}
}

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] protected string mText = "";
	[SerializeField] protected Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] protected int mMaxLineCount = 0;
	[SerializeField] protected UIFont mFont;
	[SerializeField] protected Font mTrueTypeFont;

	public string text { get { return mText; } set { mText = value ?? ""; } }
	public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; } }
	public int maxLineCount { get { return mMaxLineCount; } set { mMaxLineCount = Mathf.Max(value, 0); } }
	public UIFont bitmapFont { get { return mFont; } set { mFont = value; } }
	public Font trueTypeFont { get { return mTrueTypeFont; } set { mTrueTypeFont = value; } }
}

public class UISprite : UIWidget
{
	[SerializeField] protected UIAtlas mAtlas;
	[SerializeField] protected string mSpriteName = "";
	[SerializeField] protected float mFillAmount = 1f;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
	public override Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : base.material; } set { base.material = value; } }
}

public class UITexture : UIWidget
{
	[SerializeField] protected Texture mTexture;
	[SerializeField] protected Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public override Texture mainTexture { get { return mTexture != null ? mTexture : base.mainTexture; } set { mTexture = value; } }
	public Rect uvRect { get { return mRect; } set { mRect = value; } }
}

public class UIAtlas : MonoBehaviour
{
	public Material spriteMaterial;
}

public class UIFont : MonoBehaviour
{
	public Material material;
}

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None, HardClip, AlphaClip, SoftClip }
}

public class UIPanel : MonoBehaviour
{
	[SerializeField] protected float mAlpha = 1f;
	[SerializeField] protected UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] protected Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }
	// center x, y and size z, w of the clipped area
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	/// <summary>
	/// Always manualHeight here, unlike NGUI, whose UIRoot works the active height out from its
	/// scaling style and the screen height.
	/// </summary>
	public int activeHeight { get { return manualHeight; } }
}

public class UICamera : MonoBehaviour
{
	// the camera and screen position of the last touch or click
	public static Camera currentCamera;
	/// <summary>
	/// Stays zero here, unlike NGUI, which updates it on each touch or click.
	/// </summary>
	public static Vector2 lastTouchPosition = Vector2.zero;

	void Awake()
	{
		// Set once, by the first UICamera to wake, and never changed; NGUI sets it to the camera
		// that sends each event.
		if (currentCamera == null) currentCamera = GetComponent<Camera>();
	}
}

public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Nothing here fits the camera's rect to the corners, unlike NGUI's UIViewport, which does so
	/// every frame.
	/// </summary>
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;

	// the corners a view names by its children
	void Awake()
	{
		if (topLeft == null) topLeft = transform.Find("TopLeft");
		if (bottomRight == null) bottomRight = transform.Find("BottomRight");
	}
}
