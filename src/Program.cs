/*
 * Starts the game: runs MainGame until it exits, then disposes it.
 */
namespace Pritedex.NetGame
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (MainGame game = new MainGame())
            {
                game.Run();
            }
        }
    }
}
