using UnityEngine;

/// <summary>
/// General purpose mathematical operation class.
/// </summary>
public static class CommonCalculator
{
    /// <summary>
    /// 角度を求める
    /// </summary>
    public static float GetAim(Vector2 p1, Vector2 p2)
    {
        float dx = p2.x - p1.x;
        float dy = p2.y - p1.y;

        // Returns degrees from p1 toward p2, counterclockwise from +x, in -180 to 180. For
        // example, (0,0) to (0,1) gives 90, and equal points give 0.
        float rad = Mathf.Atan2(dy, dx);

        float deg = rad * Mathf.Rad2Deg;

        return deg;
    }


    /// <summary>
    /// Gets the direction.
    /// </summary>
    /// <returns>The direction.</returns>
    /// <param name="start">Start.</param>
    /// <param name="goal">Goal.</param>
    public static Vector3 GetDirection(Vector3 start, Vector3 goal)
    {
        Vector3 delta = goal - start;
        float distance = delta.magnitude;
        // Returns a unit vector, e.g. (0,0,0) to (3,4,0) gives (0.6,0.8,0).
        Vector3 direction = delta / distance;
        return direction;
    }

    /// <summary>
    /// ２つの色の差をrgb毎の絶対値で示す
    /// </summary>
    /// <param name="color1">Color1.</param>
    /// <param name="color2">Color2.</param>
    public static float GetColorDistance(Color color1, Color color2)
    {

        // Returns the sum of absolute RGB differences, with alpha ignored. The result is 0 to 3
        // for channels in 0..1, e.g. red against white gives 2.
        float distance = 0;

        //赤の色を比較
        distance += Mathf.Abs(color1.r - color2.r);

        //緑の色を比較
        distance += Mathf.Abs(color1.g - color2.g);

        //青の色を比較
        distance += Mathf.Abs(color1.b - color2.b);

        return distance;
    }
}
