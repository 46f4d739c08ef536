// Stand-in for the NGUI buttons, toggles, sliders, inputs and text lists: they keep their state and fire their events; clicks arrive as OnClick messages.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	void OnHover(bool isOver)
	{
		if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)) Send();
	}

	void OnPress(bool isPressed)
	{
		if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
	}

	void OnClick()
	{
		if (trigger == Trigger.OnClick) Send();
	}

	void OnDoubleClick()
	{
		if (trigger == Trigger.OnDoubleClick) Send();
	}

	// calls functionName on the target, handing it this button's object; a disabled collider takes no clicks
	void Send()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		Collider col = GetComponent<Collider>();
		if (col != null && !col.enabled) return;
		GameObject go = target != null ? target : gameObject;
		go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIPlaySound : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }

	// there is no audio output, so the clip is kept and not played
	public AudioClip audioClip;
	public Trigger trigger = Trigger.OnClick;
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	public Color normalColor = Color.white;
	public Color hoverColor = Color.white;
	public Color pressedColor = Color.white;
	public Color disabledColor = Color.white;

	[SerializeField] bool mIsEnabled = true;

	// a button without a collider can't be hit; the collider follows this flag
	public bool isEnabled
	{
		get { return mIsEnabled; }
		set
		{
			mIsEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			UpdateImage();
		}
	}

	void Awake()
	{
		if (target == null) target = GetComponentInChildren<UISprite>();
	}

	void OnEnable()
	{
		if (target != null) SetSprite(mIsEnabled ? normalSprite : disabledSprite);
	}

	// shows the sprite and colour of the current state
	void UpdateImage()
	{
		if (target == null) return;
		SetImage(mIsEnabled ? normalSprite : disabledSprite, mIsEnabled ? normalColor : disabledColor);
	}

	void OnHover(bool isOver)
	{
		if (mIsEnabled) SetImage(isOver ? hoverSprite : normalSprite, isOver ? hoverColor : normalColor);
	}

	void OnPress(bool pressed)
	{
		if (mIsEnabled) SetImage(pressed ? pressedSprite : normalSprite, pressed ? pressedColor : normalColor);
	}

	void SetImage(string sprite, Color color)
	{
		if (target == null) return;
		SetSprite(sprite);
		target.color = color;
	}

	void SetSprite(string sprite)
	{
		if (!string.IsNullOrEmpty(sprite)) target.spriteName = sprite;
	}
}

public class UIToggle : MonoBehaviour
{
	static readonly List<UIToggle> s_List = new List<UIToggle>();

	public int group = 0;
	public UIWidget activeSprite;
	// nothing is animated, so a change always shows at once
	public bool instantTween = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mIsActive = false;

	public bool value { get { return mIsActive; } set { Set(value); } }

	void OnEnable() { if (!s_List.Contains(this)) s_List.Add(this); }
	void OnDisable() { s_List.Remove(this); }

	void Start()
	{
		if (activeSprite != null) activeSprite.alpha = mIsActive ? 1f : 0f;
	}

	// a toggle of a group stays on when clicked again
	void OnClick()
	{
		if (!enabled) return;
		if (group != 0 && mIsActive) return;
		Set(!mIsActive);
	}

	// the tab can no longer be chosen
	public void SetDisable()
	{
		Set(false);
		Collider col = GetComponent<Collider>();
		if (col != null) col.enabled = false;
		enabled = false;
	}

	void Set(bool state)
	{
		if (mIsActive == state) return;

		// one toggle of a group is on at a time
		if (group != 0 && state)
		{
			foreach (UIToggle other in s_List.ToArray())
				if (other != this && other.group == group) other.Set(false);
		}
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		EventDelegate.Execute(onChange);
	}
}

public class UISlider : MonoBehaviour
{
	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			ForceUpdate();
			EventDelegate.Execute(onChange);
		}
	}

	// shows the value on the foreground bar
	public void ForceUpdate()
	{
		UISprite sprite = foregroundWidget as UISprite;
		if (sprite != null) sprite.fillAmount = mValue;
	}
}

public class UIScrollBar : MonoBehaviour
{
	[SerializeField] float mValue = 0f;
	[SerializeField] float mSize = 1f;

	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public int characterLimit = 0;

	[SerializeField] string mValue = "";
	bool mSelected;

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			mValue = v;
			if (label != null) label.text = v;
		}
	}

	public bool isSelected { get { return mSelected; } set { mSelected = value; } }

	void Awake()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
	}

	void OnSelect(bool selected) { mSelected = selected; }
}

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 50;

	// the label and scroll bar below the list, found when first needed, as a view can't name them
	UIScrollBar mScrollBar;
	public UIScrollBar scrollBar
	{
		get { if (mScrollBar == null) mScrollBar = GetComponentInChildren<UIScrollBar>(true); return mScrollBar; }
		set { mScrollBar = value; }
	}

	readonly List<string> mParagraphs = new List<string>();
	float mScroll = 0f;

	public float scrollValue
	{
		get { return mScroll; }
		set
		{
			mScroll = Mathf.Clamp01(value);
			if (scrollBar != null) scrollBar.value = mScroll;
		}
	}

	public void Clear()
	{
		mParagraphs.Clear();
		UpdateLabel();
	}

	public void Add(string text)
	{
		mParagraphs.Add(text);
		while (paragraphHistory > 0 && mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(0);
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (textLabel == null) textLabel = GetComponentInChildren<UILabel>(true);
		if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs);
	}
}
