namespace Pritedex.NetGame
{
    /// <summary>
    /// Flight direction of a spell; zero means it does not fly (not launched yet, burst or arrived).
    /// </summary>
    public enum MWay
    {
        zero,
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
