// Stand-in for the NGUI grid, table and scroll views (and the recycling list panel): they lay their children out in rows; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted = false;
	public bool hideInactive = true;
	public bool repositionNow = false;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// places the children cell by cell, row after row
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, depth)
				: new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
		UIScrollView view = GetComponentInParent<UIScrollView>();
		if (view != null) view.ResetPosition();
	}
}

public class UITable : MonoBehaviour
{
	public int columns = 0;
	public Vector2 padding = Vector2.zero;
	public bool sorted = false;
	public bool hideInactive = true;
	public bool repositionNow = false;

	void Start() { Reposition(); }

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// stacks the children top to bottom, each as tall as its widget
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		float x = 0f, y = 0f, rowHeight = 0f;
		int col = 0;
		foreach (Transform t in list)
		{
			UIWidget w = t.GetComponent<UIWidget>();
			float width = w != null ? w.width : 0f, height = w != null ? w.height : 0f;
			t.localPosition = new Vector3(x + padding.x, -y - padding.y, t.localPosition.z);
			rowHeight = Mathf.Max(rowHeight, height + padding.y * 2f);
			x += width + padding.x * 2f;
			if (columns <= 0 || ++col >= columns)
			{
				col = 0;
				x = 0f;
				y += rowHeight;
				rowHeight = 0f;
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public Vector2 relativePositionOnReset = Vector2.zero;

	Vector2 mDragAmount;

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		mDragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
	}

	// back to the start, at relativePositionOnReset
	public void ResetPosition()
	{
		SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y, false);
	}
}

// one row of a UIDraggablePanel2
public class UIListItem
{
	public GameObject Target;
	public int Index;
}

// a scroll list that builds its rows from TemplatePrefab and fills each through the Init callback
public class UIDraggablePanel2 : MonoBehaviour
{
	public delegate void ChangeItem(UIListItem item, int index);

	public GameObject TemplatePrefab;
	public float CellHeight = 100f;

	protected readonly List<UIListItem> mItems = new List<UIListItem>();
	protected GameObject mBuiltFrom;
	protected ChangeItem mCallback;
	protected int mCount;
	protected int mHead;
	Vector2 mDragAmount;

	// count rows, reused while the template stays the same, each handed to callback with its index
	public void Init(int count, bool flag, ChangeItem callback)
	{
		mCount = Mathf.Max(count, 0);
		mCallback = callback;
		mHead = 0;

		if (mBuiltFrom != TemplatePrefab)
		{
			foreach (UIListItem item in mItems) Remove(item);
			mItems.Clear();
			mBuiltFrom = TemplatePrefab;
		}
		while (mItems.Count > mCount)
		{
			Remove(mItems[mItems.Count - 1]);
			mItems.RemoveAt(mItems.Count - 1);
		}
		while (mItems.Count < mCount)
		{
			GameObject go = TemplatePrefab != null ? (GameObject)Instantiate(TemplatePrefab) : new GameObject();
			go.name = mItems.Count.ToString();
			go.transform.SetParent(transform, false);
			go.transform.localScale = Vector3.one;
			go.SetActive(true);
			mItems.Add(new UIListItem { Target = go, Index = mItems.Count });
		}
		UpdateCurrentPosition();
	}

	// a row leaves the list at once and goes at the end of the frame
	void Remove(UIListItem item)
	{
		if (item.Target == null) return;
		item.Target.transform.SetParent(null, false);
		Destroy(item.Target);
	}

	// refills every row from the head index on
	public void UpdateCurrentPosition()
	{
		for (int i = 0; i < mItems.Count; ++i)
		{
			UIListItem item = mItems[i];
			item.Index = mHead + i;
			if (item.Target == null) continue;
			item.Target.transform.localPosition = new Vector3(0f, -CellHeight * item.Index, 0f);
			if (mCallback != null) mCallback(item, item.Index);
		}
	}

	public void SetIndexHeadtoTail(int index)
	{
		mHead = Mathf.Clamp(index, 0, Mathf.Max(mCount - mItems.Count, 0));
	}

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		mDragAmount = new Vector2(Mathf.Clamp01(x), Mathf.Clamp01(y));
	}
}

public class UIDraggablePanelK : UIDraggablePanel2
{
}
