using UnityEngine;

/// <summary>
/// Unity Input 시스템의 Wrapper 클래스.
/// Mouse, Touch 를 구분하지 않고 처리할 수 있다.
/// Mouse 이벤트와 Touch 이벤트 처리체계를 통일시킬 수 있다.
/// </summary>
public class GameInput
{
    public static bool GetMouseButton(int index)
    {
        return Input.GetMouseButton(index);
    }

    public static int touchCount
    {
        get
        {
            return Input.touchCount;
        }
    }

    public static Touch GetTouch(int index)
    {
        return Input.GetTouch(index);
    }

    public static Vector2 mousePosition
    {
        get
        {
            return Input.mousePosition;
        }
    }

    public static int GetTouchCount()
    {
        return touchCount;
    }

    /// <summary>
    /// Returns the first touch's position; it expects at least one touch, so it does not fall back
    /// to the mouse.
    /// </summary>
    public static Vector2 GetCursorPosition()
    {
        return GetTouch(0).position;
    }

    /// <summary>
    /// Retrieve the distance between two touches. If the number of current touches is less than 2 then the default value (1f) is returned.
    /// </summary>
    /// <returns>1f if number of current touches is less than 2. Otherwise, the absolute difference of the two touches are returned.</returns>
    public static float CalculateTouchesDistance()
    {
        if (GetTouchCount() < 2)
        {
            return 1f;
        }

        Touch t0 = GetTouch(0);

        return (t0.position - GetTouch(1).position).magnitude;
    }

    /// <summary>
    /// Averages every touch, not only two: fingers at x=100 and x=300 give x=200.
    /// </summary>
    public static Vector2 GetTouchCenter()
    {
        // With one touch this falls back to GetCursorPosition, which needs one touch.
        if (GetTouchCount() == 1)
        {
            return GetCursorPosition();
        }

        if (Input.touchCount <= 0)
        {
            return Vector2.zero;
        }

        Vector2 v = Vector2.zero;
        for (int i = 0; i < Input.touchCount; ++i)
        {
            v += Input.GetTouch(i).position;
        }

        return (v / (float)Input.touchCount);
    }
}
