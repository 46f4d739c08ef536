/*
 * Keeps a shadow object under a character's foot. When the parent is missing or inactive, the
 * shadow is hidden by setting _TintColor alpha to 0, and restored when the parent returns. While
 * visible, it scales with the parent and drops to the height of the first collider tagged Ground
 * that a short raycast below or above the foot hits.
 */
using UnityEngine;

public class KShadow : MonoBehaviour
{
    public bool isVisible { get; set; }
    public KCharacter parentCharacter { get; set; }
    public Transform footStep { get; set; }
    public GameObject[] groundObjects { get; set; }
    public Vector3 groundOffset { get; set; }
    public float scaleFactor { get; set; }

    /// <summary>
    /// Ground objects are looked up only if none were assigned before Start.
    /// </summary>
    void Start()
    {
        isVisible = true;
        if (groundObjects == null)
        {
            groundObjects = GameObject.FindGameObjectsWithTag("Ground");
        }
    }

    /// <summary>
    /// Frames that switch visibility return early, so scale and position are updated from the next
    /// frame.
    /// </summary>
    void Update()
    {
        // 부모가 보이지 않을 경우의 처리
        if (isVisible == false)
        {
            // 반대로 보이는 조건을 만족할 경우 표시해야함.
            if (parentCharacter != null && parentCharacter.gameObject.activeSelf && parentCharacter.gameObject.activeInHierarchy)
            {
                KUtil.SetColor(gameObject, "_TintColor", new Color(1f, 1f, 1f, 1));
                isVisible = true;
                return;
            }
            return;
        }
        else
        {
            // 보이지 않는 조건을 비교
            if (parentCharacter == null || parentCharacter.gameObject.activeSelf == false || parentCharacter.gameObject.activeInHierarchy == false)
            {
                KUtil.SetColor(gameObject, "_TintColor", new Color(1f, 1f, 1f, 0));
                isVisible = false;
                return;
            }
        }

        // Scale follows the parent's local scale times scaleFactor; for example 2 times 0.5 gives
        // 1.
        this.transform.localScale = parentCharacter.transform.localScale * scaleFactor;

        // Until ground objects exist, the list is searched again each frame and the shadow sits at
        // the foot.
        if (groundObjects == null || groundObjects.Length == 0)
        {
            groundObjects = GameObject.FindGameObjectsWithTag("Ground");
            transform.position = footStep.transform.position;
            return;
        }

        Vector3 position = footStep.position;
        // Each collider is tried downward, then upward, within 20 units. The first hit ends the
        // search, so list order decides which ground wins.
        for (int i = 0; i < groundObjects.Length; ++i)
        {
            RaycastHit hit;
            GameObject groundObject = groundObjects[i];
            if (groundObject == null || groundObject.collider == null)
            {
                continue;
            }

            // 바닥의 존재를 판단
            if (groundObjects[i].collider.Raycast(new Ray(position, Vector3.down), out hit, 20))
            {
                // 위치 정보 갱신
                transform.position = new Vector3(position.x, hit.point.y, position.z) + groundOffset;
                return;
            }
            else if (groundObjects[i].collider.Raycast(new Ray(position, Vector3.up), out hit, 20))
            {
                // 위치 정보 갱신
                transform.position = new Vector3(position.x, hit.point.y, position.z) + groundOffset;
                return;
            }
        }

        // When no collider is hit, the shadow falls back to the foot position.
        transform.position = footStep.transform.position;
    }
}
