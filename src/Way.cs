namespace Pritedex.NetGame
{
    /// <summary>
    /// Walking, casting and striking direction, in the order of the direction art folders 0 to 7.
    /// </summary>
    public enum Way
    {
        top,
        righttop,
        right,
        rightbottom,
        bottom,
        leftbottom,
        left,
        lefttop
    }
}
