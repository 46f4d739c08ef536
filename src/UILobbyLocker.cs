/*
 * Lock overlay on one lobby button, showing the unlock level. Lock_Immediate shows the overlay.
 * Unlock_Immediate hides it at once, while Unlock plays an animated unlock that ends by
 * deactivating the object, which UILobby's touch-lock coroutine polls for. Unlocked ensures either
 * unlock runs only once until the next Lock_Immediate.
 */
using UnityEngine;
using System.Collections;

public class UILobbyLocker : MonoBehaviour
{
    public bool Unlocked
    {
        get;
        private set;
    }

    /// <summary>
    /// Starts locked with the lock rotation stopped and the "Unlock" child hidden.
    /// </summary>
    void Awake()
    {
        TweenRotation tmpRotateTween = transform.Find("Lock").GetComponent<TweenRotation>();
        tmpRotateTween.ResetToBeginning();
        tmpRotateTween.enabled = false;

        Unlocked = false;
        transform.Find("Unlock").gameObject.SetActive(false);
    }

    public void SetLevel(int Level)
    {
        UILabel label = transform.Find("Sprite/Lv").GetComponent<UILabel>();
        label.text = string.Format("Lv.{0}~", Level);
    }

    public void Lock_Immediate()
    {
        Unlocked = false;

        gameObject.SetActive(true);
        transform.Find("Sprite").gameObject.SetActive(true);
        transform.Find("Lock").gameObject.SetActive(true);

        TweenRotation tmpRotateTween = transform.Find("Lock").GetComponent<TweenRotation>();
        tmpRotateTween.ResetToBeginning();
        tmpRotateTween.enabled = false;
    }

    public void Unlock_Immediate()
    {
        if (true == Unlocked)
        {
            return;
        }
        Unlocked = true;

        gameObject.SetActive(false);        
    }

    public void Unlock()
    {
        if (true == Unlocked)
        {
            return;
        }
        Unlocked = true;

        StartCoroutine(Display_Unlock());
    }

    /// <summary>
    /// Takes about 1.5 seconds plus a frame: it hides the level label, spins the lock for 1 second,
    /// hides it, shows the FX under FXView at this position for 0.5 seconds, then deactivates this
    /// object.
    /// </summary>
    private IEnumerator Display_Unlock()
    {
        //Cache
        UIPanel FXView = transform.root.Find("Camera/FXView").GetComponent<UIPanel>();

        yield return null;

        transform.Find("Sprite").gameObject.SetActive(false);

        //Lock Rotate
        TweenRotation LockTween = transform.Find("Lock").GetComponent<TweenRotation>();
        LockTween.ResetToBeginning();
        LockTween.enabled = true;
        yield return new WaitForSeconds(1f);

        //Lock Hide
        transform.Find("Lock").gameObject.SetActive(false);

        //Unlock
        Object ResObj = ABI.AssetBundleMgr.LoadBundle("UI/IxroLia/Lobby/Unlock_FX01", false, ".txt");
        GameObject FXObj = (GameObject)Instantiate(ResObj);

        FXObj.transform.parent = FXView.transform;
        FXObj.transform.position = transform.position;
        FXObj.transform.localScale = Vector3.one;
        FXObj.transform.localRotation = Quaternion.identity;       

        yield return new WaitForSeconds(0.5f);
        Destroy(FXObj);

        gameObject.SetActive(false);
    }
}
