namespace Pritedex.NetGame
{
    /// <summary>
    /// Current state of the hero (walking, casting, striking), of a spell (flying, bursting) or of
    /// an ogre (walking, dying).
    /// </summary>
    public enum NoncePlay
    {
        RoleSportWay,
        RoleWarWay,
        WarWar,
        MagicSport,
        MagicBlast,
        Die
    }
}
