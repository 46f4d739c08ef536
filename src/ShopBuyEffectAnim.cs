/*
 * Drives the box-opening animation for a single shop purchase. SetItemBoxType must run first: it
 * shows the box for the buy type and caches that box's Animation and effect children, which
 * StartBoxAnimation and HideBox then use. StartEffectAnim polls the root Animation each frame and
 * calls the stored delegate once it stops. While the object is enabled, the back key is blocked.
 */
using UnityEngine;
using System.Collections;

public class ShopBuyEffectAnim : LANLETEC.UIBaseRoot
{
    public delegate void EventDelegate();

    public EventDelegate eventDelegate;

    Animation animation;
    Animation boxAnimation;

    /// <summary>
    /// Indexed by buy type minus one: 0 is the gold box, 1 the ruby box and 2 the friend box.
    /// </summary>
    public GameObject[] itemBoxs = new GameObject[3];
    /// <summary>
    /// FX01 is always expected; FX02 may be absent and then stays null.
    /// </summary>
    GameObject[] boxEffects = new GameObject[2];

    public LANLETEC.SHOP_BUYTYPE boxBuyType;

    protected override void OnCreate()
    {
        animation = gameObject.GetComponent<Animation>();

        itemBoxs[2] = transform.Find("Camera_3D/ItemBoxFriend").gameObject;
        itemBoxs[2].SetActive(false);

        itemBoxs[0] = transform.Find("Camera_3D/ItemBoxGold").gameObject;
        itemBoxs[0].SetActive(false);

        itemBoxs[1] = transform.Find("Camera_3D/ItemBoxRuby").gameObject;
        itemBoxs[1].SetActive(false);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        KGlobalData.Ins.IsNoBackKey = true;
    }

    private void OnDisable()
    {
        KGlobalData.Ins.IsNoBackKey = false;
    }

    public void SetItemBoxType(LANLETEC.SHOP_BUYTYPE buyType)
    {
        boxBuyType = buyType;
        
        // An enum value of 1 selects index 0, the gold box, and so on up to 3 for the friend box.
        itemBoxs[(int)buyType-1].SetActive(true);
        boxAnimation = itemBoxs[(int)buyType-1].GetComponentInChildren<Animation>();

        boxEffects[0] = itemBoxs[(int)buyType-1].transform.Find("Entity_Itembox_FX01").gameObject;

        // FX02 is optional per box, so it is only cached when the child exists.
        if (itemBoxs[(int)buyType-1].transform.Find("Entity_Itembox_FX02"))
        {
            boxEffects[1] = itemBoxs[(int)buyType-1].transform.Find("Entity_Itembox_FX02").gameObject;
        }

        // Both effects start hidden. The null test uses Unity's object truthiness, so a missing
        // FX02 is skipped.
        for (int i = 0; i < boxEffects.Length; i++)
        {
            if (boxEffects[i])
            {
                boxEffects[i].gameObject.SetActive(false);
            }
        }
    }



    public void StartEffectAnim(EventDelegate messageEvent)
    {
        eventDelegate = messageEvent;
        StartCoroutine(UpdateEffect());
    }

    public void StartBoxAnimation()
    {
        boxAnimation.Play("Stand");
        boxEffects[0].gameObject.SetActive(true);
        
    }
    
    public void HideBox()
    {
        // Hides only the box model and turns on FX02 when that box has one.
        itemBoxs[(int)boxBuyType - 1].transform.Find("P_Entity_Itembox").gameObject.SetActive(false);

        if (boxEffects[1])
        {
            boxEffects[1].gameObject.SetActive(true);
        }
        
    }

    IEnumerator UpdateEffect()
    {
        // If no clip is playing when polling starts, the delegate fires on the first frame.
        while (animation.isPlaying == true)
        {
            yield return null;
        }

        if (eventDelegate != null)
        {
            eventDelegate();
        }
    }
}
