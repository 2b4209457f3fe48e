using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pritedex.NetGame
{
    /// <summary>
    /// The game that Program starts: it creates the map, the hero and the ogres, updates them and
    /// draws them in one SpriteBatch.
    /// </summary>
    public class MainGame : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        InitializeMap map;
        MainRole role;

        public MainGame()
        {
            graphics = new GraphicsDeviceManager(this);
            // MainRole pushes the hero back at X 720 and Y 515 and draws the spell icon down to Y
            // 600, so the screen is 800x600.
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;
            IsMouseVisible = true;
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            map = new InitializeMap(Content, "content\\Map\\0", 2000, 2000);
            role = new MainRole(Content);
            GamePublicInfo.RoleList.Add(role);
            for (int i = 0; i < 3; i++)
            {
                GamePublicInfo.OgreList.Add(new Ogre(Content, OgreType.mifeng, 8));
            }
        }

        protected override void Update(GameTime gameTime)
        {
            map.Update(gameTime);
            role.Update(gameTime);
            // A dying ogre removes itself from OgreList, so a copy is walked.
            foreach (Ogre o in GamePublicInfo.OgreList.ToArray())
            {
                o.Update(gameTime);
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            map.Draw(spriteBatch);
            foreach (Ogre o in GamePublicInfo.OgreList)
            {
                o.Draw(spriteBatch);
            }
            role.Draw(spriteBatch);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
