namespace Pritedex.NetGame
{
    /// <summary>
    /// Spell kinds; the value is the spell's art folder under Magic and MagicBlast.
    /// </summary>
    public enum MagicType
    {
        languang = 0,
        huoqiou = 1
    }
}
