/*
 * Scrolls a queue of text labels leftward across a clipped NGUI panel, like a ticker. Reset caches
 * the parent UIPanel, the label prefab and the list, and works out the clip bounds. Add calls
 * Reset, then places a new label at the right edge or behind the last label. Update moves every
 * label each frame and destroys those that have fully passed the left edge.
 */
using UnityEngine;
using System.Collections.Generic;

public class FloatText : MonoBehaviour
{
    public UIPanel ClippingPanel { get; private set; }
    public UnityEngine.Object LabelResObj { get; private set; }
    public List <UILabel> LabelList { get; private set; }
    public bool Immediate = false;
    public float TabSize = 30.0f;
    public float SpeedPerSeconds = 100.0f;
    public float ClippingWidth { get; private set; }
    public float ClippingLeft { get; private set; }
    public float ClippingRight { get; private set; }

    void Awake()
    {
        Reset();
    }

    void OnEnable()
    {
        Reset();
    }

    void Update()
    {
        if ( ClippingPanel == null )
        {
            return;
        }
        
        if (LabelList.Count > 0)
        {
            UILabel FirstLabel = LabelList[0];

            for(int i = 0; i < LabelList.Count; i++)
            {
                Vector3 boardUnitMoveValue = LabelList[i].transform.localPosition;
                boardUnitMoveValue += Vector3.left * SpeedPerSeconds * Time.deltaTime;
                LabelList[i].transform.localPosition = boardUnitMoveValue;
            }

            // A label is removed once its right edge, x plus width, reaches ClippingLeft. i is
            // stepped back after RemoveAt so the element shifted into slot i is still checked.
            for (int i = 0; i < LabelList.Count; i++)
            {
                if ((LabelList[i].transform.localPosition.x + LabelList[i].width) <= ClippingLeft)
                {
                    Destroy(LabelList[i].gameObject);
                    LabelList.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    /// <summary>
    /// Only members that are still null get filled, so repeated calls keep the same panel, prefab
    /// and list, but the bounds are recomputed each time. A UIPanel must exist on this object or a
    /// parent, because its clip region is read unconditionally.
    /// </summary>
    public void Reset()
    {
        if (ClippingPanel == null)
        {
            ClippingPanel = GetComponentInParent <UIPanel>();
        }

        if (LabelResObj == null)
        {
            LabelResObj = ABI.AssetBundleMgr.LoadBundle ("UI/Chat/ChatLayerItem", false, ".txt");
        }

        if (LabelList == null)
        {
            LabelList = new List<UILabel>();
        }

        ClippingWidth = ClippingPanel.baseClipRegion.z;
        // baseClipRegion holds centre x,y and size z,w. With centre x 0 and width 400, left is
        // -200 and right is 200.
        ClippingLeft = ClippingPanel.baseClipRegion.x - (ClippingPanel.baseClipRegion.z * 0.5f);
        ClippingRight = ClippingPanel.baseClipRegion.x + (ClippingPanel.baseClipRegion.z * 0.5f);
    }
    
    public void Clear()
    {
        if (LabelList != null)
        {
            // The decrement and increment cancel, so i stays 0 and the first label is removed on
            // each pass until the list is empty.
            for (int i = 0; i < LabelList.Count; i--, i++)
            {
                Destroy(LabelList[i].gameObject);
                LabelList.RemoveAt(i);
            }
        }
    }

    public void Add(string Text)
    {
        Reset();

        GameObject LabelObj = (GameObject)Instantiate(LabelResObj);
        UILabel Label = LabelObj.GetComponent<UILabel>();
        Label.text = Text;
        float LabelWidth = Label.width;

        LabelObj.transform.parent = this.transform;
        // A label normally starts at the right edge. If the last label still sticks out past it,
        // the new one follows with a TabSize gap: a last label at x 150 with width 100 ends at
        // 250, so the new label goes to 280.
        float x = ClippingRight;
        if (LabelList.Count > 0)
        {
            UILabel LastLabel = LabelList[LabelList.Count - 1];
            if ((LastLabel.transform.localPosition.x + LastLabel.width) > ClippingRight)
            {
                x = LastLabel.transform.localPosition.x + LastLabel.width + TabSize;
            }
        }
        
        LabelObj.transform.localPosition = new Vector3(x, ClippingPanel.baseClipRegion.y, 0.0f);
        LabelObj.transform.localScale = Vector3.one;
        LabelObj.transform.localRotation = Quaternion.identity;
        LabelList.Add(Label);
    }

    private float Max(UILabel Label)
    {
        return Mathf.Max(Label.width, Mathf.Abs(ClippingPanel.baseClipRegion.z));
    }
} // END OF SCRIPT
