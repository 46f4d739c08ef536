/*
 * Sets the frame rate and a fullscreen resolution with a fixed virtual height of 480, and converts
 * screen points into that virtual space. The virtual width comes from the current screen aspect,
 * so a 1920x1080 screen gives 853.
 */
using UnityEngine;

public sealed class KScreen
{
    public static int height = 480;

    #region ENUM : STATIC METHOD
    public static void OptimizeDisplay(int fps)
    {
        OptimizeDisplay(width, height, fps);
    }
    public static void OptimizeDisplay(int width, int height, int fps)
    {
        // At 60, vertical sync paces frames; any other value turns vSync off so targetFrameRate
        // applies.
        if (fps == 60)
        {
            Application.targetFrameRate = 60;
            QualitySettings.vSyncCount = 1;
        }
        else
        {
            Application.targetFrameRate = fps;
            QualitySettings.vSyncCount = 0;
        }

        // Make the game run at 480p or 576p (or whatever your target is) in a 16:9 window
        Screen.SetResolution(width, height, true);
    }
    #endregion
    #region ENUM : NON-STATIC METHOD
    public static Vector2 ScreenToScreenPoint(Vector2 point)
    {
        // On 1920x1080 the point (960,540) maps to about (426.5,240).
        float wrate = ((float)width / (float)Screen.width);
        float hrate = ((float)height / (float)Screen.height);
        return new Vector2(point.x * wrate, point.y * hrate);
    }
    #endregion
    #region ENUM : NON-STATIC ACCESSOR
    /// <summary>
    /// 화면의 세로 픽셀 기준 실제 화면 폭을 화면 비율에 맞게 픽셀값으로 반환한다..
    /// </summary>
    public static float CalculateVirtualDisplayWidth(float displayHeight)
    {
        float rate = displayHeight / Screen.height;
        return (int)(Screen.width * rate);
    }
    #endregion

    public static int width
    {
        get { return (int)CalculateVirtualDisplayWidth(height); }
    }
}
