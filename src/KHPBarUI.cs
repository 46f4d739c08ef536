/*
 * Keeps an NGUI slider over a world-space target: each frame the target position plus offset is
 * projected through the main camera to viewport coordinates, then back out through the UI camera.
 * Until InitSlider supplies a target, Update leaves the bar where it is, and UpdateSlider sets the
 * fill as a fraction of health.
 */
using UnityEngine;

/// <summary>
/// 체력바 갱신
/// </summary>

public class KHPBarUI : MonoBehaviour
{
    UISlider slider;
    Transform targetTranform;
    Vector3 offsetPos;
    float maxValue, currentValue;
    Camera mainCamera, uiCamera;

    void Awake()
    {
        slider = gameObject.GetComponent<UISlider>();
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("UI"));
    }

    void Update()
    {
        if (targetTranform != null)
        {
            Vector3 viewportPos = mainCamera.WorldToViewportPoint(targetTranform.position + offsetPos);
            Vector3 realPos = uiCamera.ViewportToWorldPoint(viewportPos);
            // Depth is dropped so the bar stays on the UI plane.
            realPos.z = 0f;

            gameObject.transform.position = realPos;
        }
    }

    /// <summary>
    /// 체력바 초기화
    /// </summary>
    public void InitSlider(Transform target, Vector3 offset)
    {
        targetTranform = target;
        slider.value = 1;
        offsetPos = offset;
    }

    /// <summary>
    /// 체력바 갱신
    /// </summary>
    public void UpdateSlider(float value, float max)
    {
        // For example, 30 of 120 health fills a quarter of the bar (0.25).
        slider.value = value / max;
    }

    /// <summary>
    /// 체력바 container 켜짐/꺼짐
    /// </summary>
    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }
}
