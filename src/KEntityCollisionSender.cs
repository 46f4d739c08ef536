/*
 * Forwards trigger enter, stay and exit events from a collider to a KEntity, so the collider can
 * sit on another object in the hierarchy. The entity is taken from the parent chain at Start
 * unless it was assigned earlier. Messages are sent only while the entity is enabled and active,
 * and a missing handler raises no error.
 */
using UnityEngine;

public class KEntityCollisionSender : MonoBehaviour
{
    public KEntity parentEntity { get; set; }

    protected void Start()
    {
        if (parentEntity == null)
        {
            // GetComponentInParent also searches this object itself before its parents.
            parentEntity = GetComponentInParent<KEntity>();
        }
    }

    protected void OnTriggerEnter(Collider collider)
    {
        if (parentEntity != null && parentEntity.enabled == true && parentEntity.gameObject.activeSelf)
        {
            parentEntity.SendMessage("OnTriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
        }
    }

    protected void OnTriggerStay(Collider collider)
    {
        if (parentEntity != null && parentEntity.enabled == true && parentEntity.gameObject.activeSelf)
        {
            parentEntity.SendMessage("OnTriggerStay", collider, SendMessageOptions.DontRequireReceiver);
        }
    }

    protected void OnTriggerExit(Collider collider)
    {
        if (parentEntity != null && parentEntity.enabled == true && parentEntity.gameObject.activeSelf)
        {
            parentEntity.SendMessage("OnTriggerExit", collider, SendMessageOptions.DontRequireReceiver);
        }
    }
}
