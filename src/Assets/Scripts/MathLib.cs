/*
 * Small numeric helpers: SameSign is false whenever either value is zero, and Abs passes straight
 * to Math.Abs.
 */
using System;

public class MathLib
{
    /// <summary>
    /// 两个数同为正或同为负
    /// </summary>
    public static bool SameSign(int a, int b)
    {
        return (a > 0 && b > 0) || (a < 0 && b < 0);
    }
}

public class Misc
{
    public static float Abs(float value)
    {
        return Math.Abs(value);
    }
}
