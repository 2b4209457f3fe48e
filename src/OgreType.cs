namespace Pritedex.NetGame
{
    /// <summary>
    /// Ogre kinds; the value is the kind's art folder under Ogre.
    /// </summary>
    public enum OgreType
    {
        mifeng = 0
    }
}
