using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Pritedex.NetGame
{
    /// <summary>
    /// State shared by the map, the hero, the spells and the ogres, and the pixel test that every
    /// collision rests on.
    /// </summary>
    public static class GamePublicInfo
    {
        /// <summary>
        /// Screen offset of the map's top-left corner; it runs from 0 down to -1200 on X and -1400
        /// on Y as the hero walks.
        /// </summary>
        public static Vector2 Camera = new Vector2(0, 0);
        public static Point MapSize;
        /// <summary>
        /// Screen bounds and pixels of the scenery, slot for slot; InitializeMap.Draw fills slots 0
        /// to 14 and 16 to 20.
        /// </summary>
        public static Rectangle[] ObjectRectangle = new Rectangle[21];
        public static Color[][] ObjectTextureData = new Color[21][];
        public static List<WarMagic> WarMagicList = new List<WarMagic>();
        public static List<Ogre> OgreList = new List<Ogre>();
        public static List<MainRole> RoleList = new List<MainRole>();
        public static int RoleLife;
        /// <summary>
        /// Last left and right click on screen; Point.Zero means none is pending.
        /// </summary>
        public static Point MouseLeftDown = Point.Zero;
        public static Point MouseRightDown = Point.Zero;

        /// <summary>
        /// True where some pixel inside both rectangles is not transparent in either array. Each
        /// array holds its rectangle's pixels row by row.
        /// </summary>
        public static bool IntersectPixels(Rectangle rectangleA, Color[] dataA, Rectangle rectangleB, Color[] dataB)
        {
            int top = Math.Max(rectangleA.Top, rectangleB.Top);
            int bottom = Math.Min(rectangleA.Bottom, rectangleB.Bottom);
            int left = Math.Max(rectangleA.Left, rectangleB.Left);
            int right = Math.Min(rectangleA.Right, rectangleB.Right);
            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    Color colorA = dataA[(x - rectangleA.Left) + (y - rectangleA.Top) * rectangleA.Width];
                    Color colorB = dataB[(x - rectangleB.Left) + (y - rectangleB.Top) * rectangleB.Width];
                    if (colorA.A != 0 && colorB.A != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
