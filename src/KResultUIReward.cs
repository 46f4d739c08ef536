/*
 * Binds a named child image button of this object so that clicking it sends a message with the
 * given function name to the target object. Each call adds another message component.
 */
using UnityEngine;

public class KResultUIReward : MonoBehaviour
{
    public void SetButtonMessage(GameObject target, string buttonName, string functionName)
    {
        UIImageButton component = base.transform.Find(buttonName).GetComponent<UIImageButton>();
        UIButtonMessage uIButtonMessage = component.gameObject.AddComponent<UIButtonMessage>();
        uIButtonMessage.target = target;
        uIButtonMessage.functionName = functionName;
    }
}
