/*
 * Builds and draws a fixed map scene and publishes per-object collision data to GamePublicInfo.
 * The constructor loads every texture and picks ten X and ten Y offsets from a seeded generator.
 * Update advances an animation frame on a time step. Draw paints the map, then each object at its
 * world offset plus GamePublicInfo.Camera, and on every call rewrites
 * GamePublicInfo.ObjectRectangle and ObjectTextureData, so the stored rectangles follow the camera
 * frame by frame. The constructor must run before Draw, since Draw reads the loaded textures and
 * the offset lists.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace Pritedex.NetGame
{
    public class InitializeMap
    {
        Texture2D MapTexture;
        /// <summary>
        /// Scene art loaded from content\Scene\0 to 6; the index picks which picture each tree or
        /// scattered object is drawn with.
        /// </summary>
        Texture2D[] ObjectTexture = new Texture2D[7];
        /// <summary>
        /// Animation frames 0 to 21 for the moving piece, cycled by Update and drawn by Draw
        /// through SceneSportFrame.
        /// </summary>
        Texture2D[] SportTexture = new Texture2D[22];
        /// <summary>
        /// Its pixels are copied as the collision data for objects 0 to 7, even though those
        /// objects are drawn with ObjectTexture art.
        /// </summary>
        Texture2D SceneObjectTexture;
        /// <summary>
        /// Ten world offsets each, filled once in the constructor; Draw pairs SceneObjectX[i] with
        /// SceneObjectY[i] for the scattered objects.
        /// </summary>
        List<int> SceneObjectX = new List<int>();
        List<int> SceneObjectY = new List<int>();

        /// <summary>
        /// Milliseconds gathered since the last frame advance; SceneSportFrame is the current index
        /// into SportTexture.
        /// </summary>
        int SceneSportMillisecond = 0;
        int SceneSportFrame = 0;
        /// <summary>
        /// Loads all textures through content, records width and height as the shared map size,
        /// then fills the offset lists. If any asset fails to load, Load throws and construction
        /// stops there.
        /// </summary>
        public InitializeMap(ContentManager content,string MapPath,int width , int height)
        {
            MapTexture = content.Load<Texture2D>(MapPath);
            GamePublicInfo.MapSize.X = width;
            GamePublicInfo.MapSize.Y = height;
            for (int i = 0; i < 7; i++)
            {
                ObjectTexture[i] = content.Load<Texture2D>("content\\Scene\\" + i);
            }
            for (int i = 0; i < 22; i++)
            {
                SportTexture[i] = content.Load<Texture2D>("content\\SportScene\\0\\" + i);
            }
            SceneObjectTexture = content.Load<Texture2D>("content\\Intersect\\Tree");//便于碰撞测试所用。
            // The fixed seed 10 gives the same ten offsets on every run, so the layout and its
            // collision rectangles repeat; each value lies in 0 to 1799.
            Random r = new Random(10);
            for (int i = 0; i < 10; i++)
            {
                SceneObjectX.Add(r.Next(1800));
            }
            // All ten X values are drawn first, so pair i is made of the ith and the (10+i)th
            // numbers of the seeded sequence.
            for (int i = 0; i < 10; i++)
            {
                SceneObjectY.Add(r.Next(1800));
            }
        }

        /// <summary>
        /// Moves the animation on by one frame once more than 36 ms have built up. Example at 16 ms
        /// per tick: the total goes 16, 32, 48, so the frame advances on every third tick, about
        /// every 48 ms.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            SceneSportMillisecond += gameTime.ElapsedGameTime.Milliseconds;
            if (SceneSportMillisecond > 36)
            {
                // SceneSportFrame climbs to 22, one past the last frame, and sits there for one tick
                // before wrapping to 0. Draw skips that value, so the piece vanishes briefly each
                // cycle.
                if (SceneSportFrame < 22)
                {
                    SceneSportFrame++;
                }
                else
                {
                    SceneSportFrame = 0;
                }
                // Resetting to zero instead of subtracting 36 drops the leftover time, so each
                // step lasts as many whole ticks as it takes to pass 36 ms.
                SceneSportMillisecond = 0;
            }
        }

        /// <summary>
        /// Paints the map at the camera position, then each object in turn, filling slots 0 to 14
        /// and 16 to 20 of the shared collision arrays with screen-space rectangles and pixel
        /// buffers. The buffers are allocated and filled again on every call.
        /// </summary>
        public void Draw(SpriteBatch batch)
        {
            batch.Draw(MapTexture, GamePublicInfo.Camera, Color.White);
            //树一 0
            GamePublicInfo.ObjectRectangle[0] = new Rectangle((int)GamePublicInfo.Camera.X + 300, (int)GamePublicInfo.Camera.Y + 300, 227, 227);
            // The buffer length equals the rectangle's width times height, 227 × 227 = 51529
            // entries, matching the rectangle stored in the same slot.
            GamePublicInfo.ObjectTextureData[0] = new Color[227 * 227];
            SceneObjectTexture.GetData(GamePublicInfo.ObjectTextureData[0]);
            // Drawn at the same camera-plus-offset point as its rectangle; for example, with
            // Camera at (-200, -100) this tree appears and is stored at (100, 200).
            batch.Draw(ObjectTexture[0], new Vector2(GamePublicInfo.Camera.X + 300, GamePublicInfo.Camera.Y + 300), Color.White);
            //树二 1
            GamePublicInfo.ObjectRectangle[1] = new Rectangle((int)GamePublicInfo.Camera.X + 500, (int)GamePublicInfo.Camera.Y +300, 227, 227);
            GamePublicInfo.ObjectTextureData[1] = new Color[227 * 227];
            SceneObjectTexture.GetData(GamePublicInfo.ObjectTextureData[1]);
            batch.Draw(ObjectTexture[0], new Vector2(GamePublicInfo.Camera.X +500, GamePublicInfo.Camera.Y+300), Color.White);
            //树三 2
            GamePublicInfo.ObjectRectangle[2] = new Rectangle((int)GamePublicInfo.Camera.X + 1300, (int)GamePublicInfo.Camera.Y + 300, 227, 227);
            GamePublicInfo.ObjectTextureData[2] = new Color[227 * 227];
            SceneObjectTexture.GetData(GamePublicInfo.ObjectTextureData[2]);
            batch.Draw(ObjectTexture[1], new Vector2(GamePublicInfo.Camera.X + 1300, GamePublicInfo.Camera.Y+300), Color.White);
            //树四 3
            GamePublicInfo.ObjectRectangle[3] = new Rectangle((int)GamePublicInfo.Camera.X + 1500, (int)GamePublicInfo.Camera.Y + 300, 227, 227);
            GamePublicInfo.ObjectTextureData[3] = new Color[227 * 227];
            SceneObjectTexture.GetData(GamePublicInfo.ObjectTextureData[3]);
            batch.Draw(ObjectTexture[1], new Vector2(GamePublicInfo.Camera.X + 1500, GamePublicInfo.Camera.Y+300), Color.White);
            //树五 4
            GamePublicInfo.ObjectRectangle[4] = new Rectangle((int)GamePublicInfo.Camera.X + 300, (int)GamePublicInfo.Camera.Y + 1500, 227, 227);
            GamePublicInfo.ObjectTextureData[4] = new Color[227 * 227];
            SceneObjectTexture.GetData(GamePublicInfo.ObjectTextureData[4]);
            batch.Draw(ObjectTexture[2], new Vector2(GamePublicInfo.Camera.X + 300, GamePublicInfo.Camera.Y+1500), Color.White);
            //树六 5
            GamePublicInfo.ObjectRectangle[5] = new Rectangle((int)GamePublicInfo.Camera.X + 500, (int)GamePublicInfo.Camera.Y + 1500, 227, 227);
            GamePublicInfo.ObjectTextureData[5] = new Color[227 * 227];
            SceneObjectTexture.GetData(GamePublicInfo.ObjectTextureData[5]);
            batch.Draw(ObjectTexture[2], new Vector2(GamePublicInfo.Camera.X + 500, GamePublicInfo.Camera.Y+1500), Color.White);
            //树七 6
            GamePublicInfo.ObjectRectangle[6] = new Rectangle((int)GamePublicInfo.Camera.X + 1000, (int)GamePublicInfo.Camera.Y + 1500, 227, 227);
            GamePublicInfo.ObjectTextureData[6] = new Color[227 * 227];
            SceneObjectTexture.GetData(GamePublicInfo.ObjectTextureData[6]);
            batch.Draw(ObjectTexture[4], new Vector2(GamePublicInfo.Camera.X + 1000, GamePublicInfo.Camera.Y+1500), Color.White);
            //树八 7
            GamePublicInfo.ObjectRectangle[7] = new Rectangle((int)GamePublicInfo.Camera.X + 1200, (int)GamePublicInfo.Camera.Y + 1500, 227, 227);
            GamePublicInfo.ObjectTextureData[7] = new Color[227 * 227];
            SceneObjectTexture.GetData(GamePublicInfo.ObjectTextureData[7]);
            batch.Draw(ObjectTexture[4], new Vector2(GamePublicInfo.Camera.X + 1200, GamePublicInfo.Camera.Y + 1500), Color.White);
            //树九 8
            GamePublicInfo.ObjectRectangle[8] = new Rectangle((int)GamePublicInfo.Camera.X + 500, (int)GamePublicInfo.Camera.Y + 900, 227, 227);
            GamePublicInfo.ObjectTextureData[8] = new Color[227 * 227];
            // From this slot on, the collision data comes from the same texture that is drawn,
            // unlike slots 0 to 7.
            ObjectTexture[3].GetData(GamePublicInfo.ObjectTextureData[8]);
            batch.Draw(ObjectTexture[3], new Vector2(GamePublicInfo.Camera.X + 500, GamePublicInfo.Camera.Y+900), Color.White);
            //树十 9
            GamePublicInfo.ObjectRectangle[9] = new Rectangle((int)GamePublicInfo.Camera.X + 1500, (int)GamePublicInfo.Camera.Y + 1000, 227, 227);
            GamePublicInfo.ObjectTextureData[9] = new Color[227 * 227];
            ObjectTexture[3].GetData(GamePublicInfo.ObjectTextureData[9]);
            batch.Draw(ObjectTexture[3], new Vector2(GamePublicInfo.Camera.X + 1500, GamePublicInfo.Camera.Y+1000), Color.White);
            //棋子一 10
            GamePublicInfo.ObjectRectangle[10] = new Rectangle((int)GamePublicInfo.Camera.X + 700, (int)GamePublicInfo.Camera.Y + 930, 91, 130);
            GamePublicInfo.ObjectTextureData[10] = new Color[91 * 130];
            // The collision data is taken from frame 8 on every call, so the piece's stored pixels
            // stay the same while its drawn frame changes.
            SportTexture[8].GetData(GamePublicInfo.ObjectTextureData[10]);
            // Guards the one tick where SceneSportFrame equals 22, which is past the end of
            // SportTexture.
            if (SceneSportFrame < 22)
            {
                batch.Draw(SportTexture[SceneSportFrame], new Vector2(GamePublicInfo.Camera.X + 700, GamePublicInfo.Camera.Y + 930), Color.White);
            }
            //散落树木一 11-14
            for (int i = 0,j = 11; j < 15; i++,j++)
            {
                // j runs 11 to 14 while i runs 0 to 3, so slot 11 uses offset pair 0 and slot 14
                // uses pair 3.
                GamePublicInfo.ObjectRectangle[j] = new Rectangle((int)GamePublicInfo.Camera.X + SceneObjectX[i], (int)GamePublicInfo.Camera.Y + SceneObjectY[i], 227, 227);
                GamePublicInfo.ObjectTextureData[j] = new Color[227 * 227];
                ObjectTexture[5].GetData(GamePublicInfo.ObjectTextureData[j]);
                batch.Draw(ObjectTexture[5], new Vector2(GamePublicInfo.Camera.X + SceneObjectX[i], GamePublicInfo.Camera.Y + SceneObjectY[i]), Color.White);
            }
            //散落树木二 16-20
            for (int i = 5, j = 16; j < 21; i++, j++)
            {
                // This loop maps slots 16 to 20 onto pairs 5 to 9; for example, j = 16 reads
                // SceneObjectX[5] and SceneObjectY[5].
                GamePublicInfo.ObjectRectangle[j] = new Rectangle((int)GamePublicInfo.Camera.X + SceneObjectX[i], (int)GamePublicInfo.Camera.Y + SceneObjectY[i], 227, 227);
                GamePublicInfo.ObjectTextureData[j] = new Color[227 * 227];
                ObjectTexture[6].GetData(GamePublicInfo.ObjectTextureData[j]);
                batch.Draw(ObjectTexture[6], new Vector2(GamePublicInfo.Camera.X + SceneObjectX[i], GamePublicInfo.Camera.Y + SceneObjectY[i]), Color.White);
            }
        }
    }
}
