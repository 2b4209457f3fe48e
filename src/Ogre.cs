/*
 * Drives one wandering enemy sprite that drains hero life on contact. The constructor loads its
 * walk frames for eight directions, a shared death animation, a health bar and a pixel mask, then
 * places it at a random world point. Each Update either drains the shared hero life while its mask
 * overlaps any hero, or picks a random target and steps toward it about once every 24 ms, bouncing
 * back and re-targeting when it overlaps an obstacle. Overlap with magic wears its 50 points of
 * life down to a death animation, after which it removes itself from GamePublicInfo.OgreList. Draw
 * only renders the rectangle, direction and frame counters that Update leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace Pritedex.NetGame
{
    /// <summary>
    /// All screen offsets and shared game data come from the static GamePublicInfo: Camera for the
    /// screen offset, ObjectRectangle and ObjectTextureData for obstacles, RoleList for heroes,
    /// WarMagicList for spells, plus RoleLife and OgreList.
    /// </summary>
    public class Ogre
    {
　　　　private SpriteFont Font;
/// <summary>
/// Per-pixel colours of the intersect texture, used as this ogre's collision mask in every
/// IntersectPixels test. It is the same mask whatever walk frame or direction is drawn, and it
/// pairs with RoleRectangle in those tests.
/// </summary>
　　　　public Color[] RoleTextureData;
/// <summary>
/// Screen-space box, equal to the camera offset plus the world position and sized to the intersect
/// texture. Draw places the sprite at its top-left and all three collision tests use it, so it must
/// be rebuilt after every change to RoleXY.
/// </summary>
　　　　public Rectangle RoleRectangle = new Rectangle();
/// <summary>
/// World position in pixels. It starts in 0..999 on each axis, and walking continues only while the
/// axis of travel stays above 0 or below 2000.
/// </summary>
　　　　public Vector2 RoleXY;    　　
        /// <summary>
        /// The constructor sets this to the spawn point, but NewRoleEndPointXY zeroes it before the
        /// first step. From then on it holds the distance already walked on each axis toward the
        /// current endpoint, always counted upward.
        /// </summary>
        public Vector2 RoleXYl;  //玩家位置改变值
/// <summary>
/// Stretched to DrawOgreLife by 3 pixels to form the health bar.
/// </summary>
　　　  private Texture2D UITexture;  



        /// <summary>
        /// Pixels moved on each axis per step, and also the push-back distance after hitting an
        /// obstacle. A diagonal step moves this much on both axes.
        /// </summary>
        private int OgreSportSpeed = 3;

        private Texture2D IntersectTexture; //碰撞纹理
        /// <summary>
        /// Holds a random target in 0..1999 only while NewRoleEndPointXY chooses a direction.
        /// Afterwards it is overwritten with the absolute distance to walk on each axis.
        /// </summary>
        private Vector2 RoleEndPointXY; //随机的行走的终端值
        /// <summary>
        /// False means the next Update that reaches the walking branch picks a new endpoint.
        /// Covering the distance, reaching a world bound or hitting an obstacle sets it back to
        /// false.
        /// </summary>
        private bool NewRoleEndPointXYbool = false; //随机的行走的终端值
        /// <summary>
        /// Edges of a 105-pixel band to the right of and below the current position, rebuilt for
        /// each new endpoint. Only TopXY.X, BottomXY.X, LeftXY.Y and RightXy.Y are ever set, and a
        /// target inside the band counts as straight up, down, left or right.
        /// </summary>
        private Vector2 TopXY = new Vector2(0, 0); 
        private Vector2 BottomXY = new Vector2(0, 0);
        private Vector2 LeftXY = new Vector2(0, 0);
        private Vector2 RightXy = new Vector2(0, 0);
        /// <summary>
        /// Indexed [direction, frame]. Draw fixes the row order as 0 top, 1 righttop, 2 right, 3
        /// rightbottom, 4 bottom, 5 leftbottom, 6 left and 7 lefttop, so the numbered content
        /// folders must follow the same order.
        /// </summary>
        private Texture2D[,] RoleWayTexture; //人物行走纹理	
        /// <summary>
        /// One row of 19 frames, loaded from the same folder whatever the ogre type.
        /// </summary>
        private Texture2D[,] DieTexture; //人物死亡纹理	
        /// <summary>
        /// Only two states are used here. Walking is required by RoleSport and by the walk drawing;
        /// Die stops movement and attacks and plays the death frames.
        /// </summary>
        private NoncePlay RoleNoncePlay = NoncePlay.RoleSportWay; //玩家的状态
        /// <summary>
        /// Carried over from one endpoint to the next. If none of the direction tests matches a new
        /// target, the previous direction is walked again with the new distances.
        /// </summary>
        private Way RoleSportWay;  //行走的方向
        private OgreType OgreClass; //怪物的类型
        /// <summary>
        /// Index into the second dimension of RoleWayTexture. It is incremented only while below
        /// RoleSportFrameSize, so it can briefly equal the frame count; Draw skips the walk sprite
        /// in that case, and the next step resets it to 0.
        /// </summary>
        private int RoleSportWayFrame = 0; //行走的帧数
        /// <summary>
        /// Frame count per direction and the second size of RoleWayTexture, so walk frames run from
        /// 0 to one less than this.
        /// </summary>
        private int RoleSportFrameSize = 0;//行走的总帧数
        /// <summary>
        /// Runs 0..18 into DieTexture; it wraps to 0 at the same moment the ogre is removed from
        /// the ogre list.
        /// </summary>
        private int DieFrame = 0;//死亡的帧数

        /// <summary>
        /// Milliseconds since the last movement step or death frame. Walking and dying reset it but
        /// attacking does not, so it keeps growing while the ogre touches a hero, and the first
        /// step after contact ends fires at once.
        /// </summary>
        private int RoleSportMillisecond = 0;   //人物行走的时间  

        #region 怪物血量

        //绘图血量
        private int DrawOgreLife = 50;
        private int MagicHitCount = 0;
        #endregion

        private ContentManager cm;

/// <summary>
/// Loads every texture up front: 8 times rolesportframesize walk frames from
/// content\Ogre\&lt;type&gt;\&lt;direction&gt;\&lt;frame&gt;, for example 80 loads for a frame
/// count of 10, plus 19 death frames. rolesportframesize must not exceed the frames in any
/// direction folder, because ContentManager.Load throws on a missing asset. The ogre starts in the
/// walking state with no endpoint, so its first Update picks one.
/// </summary>
　　　　public Ogre(ContentManager content, OgreType ogreType,int rolesportframesize)
        {
            cm = content;
            //怪物类型
            OgreClass = ogreType;
            //行走总帧数
            RoleSportFrameSize = rolesportframesize;

            //行走纹理
            RoleWayTexture = new Texture2D[8, rolesportframesize];
            DieTexture = new Texture2D[1, 19];
            //添加纹理
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < rolesportframesize; j++)
                {
                    // The type's enum value is cast to int and becomes a folder name, so each
                    // OgreType needs a matching numbered folder.
                    RoleWayTexture[i, j] = content.Load<Texture2D>("content\\Ogre\\" + (int)ogreType + "\\" + i + "\\" + j);
                }
            }
            

            for (int g = 0; g < 19; g++)
            {
                DieTexture[0, g] = content.Load<Texture2D>("content\\Die\\0\\" + g);
            }


            //字体
            Font = content.Load<SpriteFont>("OgreFont");

            //UI
            UITexture = content.Load<Texture2D>("content\\UI\\2");

        　　  //碰撞到的纹理
            IntersectTexture = content.Load<Texture2D>("content\\Intersect\\mifeng");
            // GetData fills one Color per pixel, row by row, so the array length must be Width
            // times Height.
            RoleTextureData = new Color[IntersectTexture.Width * IntersectTexture.Height];
            IntersectTexture.GetData<Color>(RoleTextureData);

            //随机位置
            Random rr = new Random();
            // Each generator takes its own seed, so X and Y, and ogres made in the same clock
            // tick, do not repeat one sequence. The spawn point falls in 0..999 on each axis.
            Random rn = new Random();
            int xx = rr.Next(0, 1000);
            int yy = rn.Next(0, 1000);
            RoleXY = new Vector2(xx, yy);
            //设置玩家的上一个状态值

            　　RoleXYl = new Vector2(xx, yy);

            // The rectangle takes the mask's size rather than the walk frame's, so pixel tests
            // line up with RoleTextureData.
            RoleRectangle.Width = IntersectTexture.Width;
            RoleRectangle.Height = IntersectTexture.Height;
            // Screen position is world position plus the camera offset. With camera (-200, 0) and
            // spawn (300, 400), the box starts at (100, 400).
            RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
            RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
        }

/// <summary>
/// Works in a fixed order on each call: attack or walk, then the death animation, then magic
/// damage. Because magic is checked last, the call that sets Die does not advance the death
/// animation until the next call.
/// </summary>
　　　　public void Update(GameTime gameTime)
        {
            //行走的时间
            RoleSportMillisecond += gameTime.ElapsedGameTime.Milliseconds;

            #region 碰撞到角色则攻击

            // Touching any hero takes priority over walking, except for a dying ogre. Because
            // movement is in the else branch, the ogre stands still while in contact and only its
            // walk animation advances.
            if (RoleNoncePlay != NoncePlay.Die && AttackIntersect())
            {
                //玩家行走动画帧数是否大于等于行走总帧数
                if (RoleSportWayFrame < RoleSportFrameSize)
                {
                    //设置人物的矩形位置，XY，坐标
                    RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                    // Rebuilding the rectangle here keeps the camera offset current while the ogre
                    // stands still against a hero.
                    RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                    //设置玩家行走动画帧数加1
                    RoleSportWayFrame += 1;                   
                }
                else
                {
                    // Wraps the walk animation. On the call before this reset the counter equals
                    // the frame count, and Draw shows no walk sprite for that call.
                    RoleSportWayFrame = 0;
                }
                // Removes one point of the shared hero life on every Update call in contact,
                // whichever hero is touched, so the drain rate depends on how often Update runs.
                GamePublicInfo.RoleLife -= 1;
            }
            #endregion


            #region 运动
            else
            {
                // A target is picked only when the flag is false, and RoleSport then takes at most
                // one step. A dying ogre still reaches these calls, but RoleSport moves nothing
                // unless the state is walking.
                NewRoleEndPointXY();
                RoleSport();
            }
            #endregion

            #region 玩家状态死亡
            if (RoleNoncePlay == NoncePlay.Die)
            {
                // Any call with more than 1 ms accumulated advances one death frame, so the 19
                // frames take about 19 Update calls.
                if (RoleSportMillisecond > 1)
                {
                    if (DieFrame < 18)
                        DieFrame += 1;
                    else
                    {
                        DieFrame = 0;

                        // After frame 18 the ogre removes itself from GamePublicInfo.OgreList
                        // during its own Update, so any loop over that list that calls Update must
                        // allow the list to shrink mid-loop.
                        GamePublicInfo.OgreList.Remove(this);
                    }
                    RoleSportMillisecond = 0;
                }
            }
            #endregion

            #region 碰到魔法消息人物血量
            // Every Update that overlaps any magic counts once, however many spells overlap. For
            // example, losing all 50 points at one per 5 hits takes 250 overlapping calls, and
            // entering Die needs one more overlap after life reaches 0.
            if (LifeIntersect())
            {
                if (DrawOgreLife > 0)
                {
                    // MagicHitCount only counts hits toward the next point of loss. It is reset
                    // to 0 each time it reaches 5.
                    MagicHitCount += 1;
                    if (MagicHitCount >= 5)
                    {
                        MagicHitCount = 0;
                        // DrawOgreLife also sets the health bar width in pixels, so each lost
                        // point trims one pixel.
                        DrawOgreLife -= 1;
                    }
                }
                else
                {
                    // This is the only place the state turns to Die; hero contact never kills the
                    // ogre.
                    RoleNoncePlay = NoncePlay.Die;
                }
            }
            #endregion



        }

        #region 终端

        /// <summary>
        /// Runs once per walk: the flag is set first, so later calls return at once until a
        /// finished or blocked step clears it. It picks a random target, sorts it into one of eight
        /// directions relative to the current position, then replaces the target with per-axis
        /// distances.
        /// </summary>
        private void NewRoleEndPointXY()
       {
           
　　　　　if (NewRoleEndPointXYbool == false)
           {               
                NewRoleEndPointXYbool = true;

                //添加怪物终端的

                Random rr = new Random();
                Random rn = new Random();

                // Targets span 0..1999 on each axis, which is twice the spawn range and the same
                // 2000 limit the walking bounds use.
                int xx = rr.Next(0, 2000);
                int yy = rn.Next(0, 2000);

                RoleEndPointXY = new Vector2(xx, yy);

                // Only one coordinate of each edge is set. Each lies 105 pixels right of or below
                // the position, and the other coordinate stays 0 and is never read.
                TopXY.X = RoleXY.X + 105;
                BottomXY.X = RoleXY.X + 105;
                LeftXY.Y = RoleXY.Y + 105;
                RightXy.Y = RoleXY.Y + 105;

            //判断是哪个方向
　　　 　　//上
　　　　　　if (RoleEndPointXY.Y < RoleXY.Y && RoleEndPointXY.X < TopXY.X && RoleEndPointXY.X > RoleXY.X)
                {
// For example, at position (500, 500) a target of (550, 100) lies above and inside 500..605 on X,
// so the direction is top and the distances become (50, 400).
　　　　　　　   RoleSportWay = Way.top;
　　　　  　　}
　　　 　　//下
　　　　　　else if (RoleEndPointXY.Y > RoleXY.Y && RoleEndPointXY.X < BottomXY.X && RoleEndPointXY.X > RoleXY.X)
                {
　　　　　　　　 RoleSportWay = Way.bottom;
　　　　  　　}
　　　　　　//左
　　　　　　else if (RoleEndPointXY.X < RoleXY.X && RoleEndPointXY.Y > RoleXY.Y && RoleEndPointXY.Y < LeftXY.Y)
                {
// Left and right both need the target's Y strictly inside the band, between the position's Y and
// Y+105.
　　　　　　　　RoleSportWay = Way.left;
　　　　　　}
　　　　　　//右
　　　　　　else if (RoleEndPointXY.X > RoleXY.X && RoleEndPointXY.Y > RoleXY.Y&& RoleEndPointXY.Y < RightXy.Y)
                {
　　　　　　　　RoleSportWay = Way.right;
　　　　　　}
　　　　　　//左上
　　　　　　else if (RoleEndPointXY.Y < RoleXY.Y && RoleEndPointXY.X < RoleXY.X)
                {
// Because top and left are tested first, this catches any target above and to the left. Righttop
// takes targets above and beyond the band's right edge.
　　　　　　　　RoleSportWay = Way.lefttop;
　　　　　　}
　　　　　　//右上
　　　　　　else if (RoleEndPointXY.Y < RoleXY.Y && RoleEndPointXY.X > TopXY.X)
                {
　　　　　　　　RoleSportWay = Way.righttop;
　　　　　　}
　　　　　　//左下
　　　　　　else if (RoleEndPointXY.Y > LeftXY.Y && RoleEndPointXY.X < RoleXY.X)
                {
　　　　　　　　RoleSportWay = Way.leftbottom;
　　　　　　}
　　　　　　//右下
　　　　　　else if (RoleEndPointXY.Y > RightXy.Y && RoleEndPointXY.X > BottomXY.X)
                {
// Rightbottom needs the target beyond both band edges. Targets lying exactly on a band edge or
// level with the position match none of these tests and keep the previous direction.
　　　　　　　　RoleSportWay = Way.rightbottom;
　　　　　　}
                // From here on the endpoint holds the distance to walk on each axis, which
                // RoleXYl counts up from zero.
                RoleEndPointXY = new Vector2(Math.Abs(RoleEndPointXY.X - RoleXY.X), Math.Abs(RoleEndPointXY.Y - RoleXY.Y));
                // Zeroing here turns RoleXYl into a distance counter and discards the spawn value
                // the constructor left in it. Straight directions read only their own axis, so the
                // up-to-105-pixel offset on the other axis is not walked.
                RoleXYl = Vector2.Zero;
            }
        }
        #endregion

        #region 怪物行走

        //怪物行走
        private void RoleSport()
        {
            //人物向上走
　　　　　if (RoleSportWay == Way.top &&  RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                //玩家行走时间是否大于23
                if (RoleSportMillisecond > 23)
                {
　　　　                //碰撞检测
                    if (!RoleIntersect())
                    {

                        //当前玩家行走动画帧数是否大于等于行走总帧数
                        if (RoleSportWayFrame < RoleSportFrameSize)
                        {
                            //设置玩家行走动画帧数加1
                            RoleSportWayFrame += 1;
                            //是否走到终端
                            if (RoleXYl.Y < RoleEndPointXY.Y && RoleXY.Y > 0)
                            {
                                // The distance covered counts up whichever way the ogre walks.
                                RoleXYl.Y += OgreSportSpeed;
                                // Moving up lowers Y. The rectangle is rebuilt right after, so the
                                // next RoleIntersect test sees the new spot.
                                RoleXY.Y -= OgreSportSpeed;
                                //设置人物的矩形位置，XY，坐标
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                // Reaching the distance or the top edge at Y 0 ends the walk; the
                                // frame resets and the next Update picks a new target.
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;

                            }
                        }
                        else
                        {
                            // The step that finds the counter at the frame count only rewinds the
                            // animation and does not move. With 8 frames the ogre moves on 8 of
                            // every 9 steps, 24 pixels per 9 steps.
                            RoleSportWayFrame = 0;
                        }


                        #region 走到终端,怪物状态设置为未走,怪物行走动画帧数归零，怪物终端值归0，设置终端值为false

                        // Once enough distance has been covered the walk ends. For example, after
                        // a reset RoleXYl.Y starts at 0, so an endpoint 600 pixels away needs 200
                        // steps of 3 pixels.
                        if (RoleXYl.Y >= RoleEndPointXY.Y)
                        {
                            RoleSportWayFrame = 0;
                            RoleXYl = Vector2.Zero;
                            NewRoleEndPointXYbool = false;
                        }
                        #endregion
                    }
                    else
                    {
// On overlap with an obstacle the ogre is pushed back one step opposite its direction and the walk
// is abandoned, so the next Update picks a fresh target. The test uses the position reached by the
// previous step, before this step moves.
　　　　　　　　　 RoleXY.Y += OgreSportSpeed;
                        //设置人物的矩形位置，XY，坐标
                        RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                        RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                        RoleSportWayFrame = 0;
                        RoleXYl = Vector2.Zero;
                        NewRoleEndPointXYbool = false;

                    }
                    // The timer is reset only after a step, so a step happens on the first call
                    // with at least 24 ms built up. With 16 ms per Update the timer reads 16 and
                    // then 32, so a step happens every second call.
                    RoleSportMillisecond = 0;
                }
            }

            //人物向下走
            else if (RoleSportWay == Way.bottom && RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < RoleSportFrameSize)
                        {
                            RoleSportWayFrame += 1;
                            // The downward bound is Y below 2000; it is checked before moving, so
                            // Y can end up to 3 pixels past it, for example 1999 becomes 2002.
                            if (RoleXYl.Y < RoleEndPointXY.Y && RoleXY.Y < 2000)
                            {
                                RoleXYl.Y += OgreSportSpeed;
                                RoleXY.Y += OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }

                        if (RoleXYl.Y >= RoleEndPointXY.Y)
                        {
                            RoleSportWayFrame = 0;
                            RoleXYl = Vector2.Zero;
                            NewRoleEndPointXYbool = false;
                        }
                    }
                    else
                    {
                        // Push back upward, opposite the downward step.
                        RoleXY.Y -= OgreSportSpeed;
                        RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                        RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                        RoleSportWayFrame = 0;
                        RoleXYl = Vector2.Zero;
                        NewRoleEndPointXYbool = false;

                    }
                    RoleSportMillisecond = 0;
                }
            }

            //人物向左走
            else if (RoleSportWay == Way.left && RoleNoncePlay == NoncePlay.RoleSportWay)
            {

                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < RoleSportFrameSize)
                        {
                            RoleSportWayFrame += 1;

                            // X must be above 0 before the move, so X can end up to 3 pixels below
                            // 0, for example 1 becomes -2; the next step then fails this test and
                            // ends the walk.
                            if (RoleXYl.X < RoleEndPointXY.X && RoleXY.X > 0)
                            {
                                RoleXYl.X += OgreSportSpeed;
                                RoleXY.X -= OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleXYl.X >= RoleEndPointXY.X)
                        {
                            RoleSportWayFrame = 0;
                            RoleXYl = Vector2.Zero;
                            NewRoleEndPointXYbool = false;
                        }
                    }
                    else
                    {
                        // Push back to the right, opposite the leftward step.
                        RoleXY.X += OgreSportSpeed;
                        RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                        RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                        RoleSportWayFrame = 0;
                        RoleXYl = Vector2.Zero;
                        NewRoleEndPointXYbool = false;

                    }
                    RoleSportMillisecond = 0;
                }
            }

            //人物向右走
            else if (RoleSportWay == Way.right && RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                if (RoleSportMillisecond > 23)
                {

                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < RoleSportFrameSize)
                        {
                            RoleSportWayFrame += 1;
                            // Same pattern as left with the sign flipped: X grows and is bounded
                            // below 2000.
                            if (RoleXYl.X < RoleEndPointXY.X && RoleXY.X < 2000)
                            {
                                RoleXYl.X += OgreSportSpeed;
                                RoleXY.X += OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleXYl.X >= RoleEndPointXY.X)
                        {
                            RoleSportWayFrame = 0;
                            RoleXYl = Vector2.Zero;
                            NewRoleEndPointXYbool = false;
                        }
                    }
                    else
                    {
                        // Push back to the left, opposite the rightward step.
                        RoleXY.X -= OgreSportSpeed;
                        RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                        RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                        RoleSportWayFrame = 0;
                        RoleXYl = Vector2.Zero;
                        NewRoleEndPointXYbool = false;

                    }
                    RoleSportMillisecond = 0;
                }
            }
　　　　　//左上
　　　　　else if (RoleNoncePlay == NoncePlay.RoleSportWay && RoleSportWay== Way.lefttop)
            {
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < RoleSportFrameSize)
                        {
                            RoleSportWayFrame += 1;
                            // Diagonals handle each axis on its own, Y first and then X, each
                            // against its own distance and bound, so one step can move one axis,
                            // both or neither.
                            if (RoleXYl.Y < RoleEndPointXY.Y && RoleXY.Y > 0)
                            {
                                RoleXYl.Y += OgreSportSpeed;
                                RoleXY.Y -= OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                            // If either axis runs out first, its else branch zeroes both counters
                            // and clears the flag, so the diagonal ends at the shorter distance.
                            // With distances X 300 and Y 30, ignoring animation rewinds, ten steps
                            // move both axes and the eleventh moves X only before the next Update
                            // picks a new target.
                            if (RoleXYl.X < RoleEndPointXY.X && RoleXY.X > 0)
                            {
                                RoleXYl.X += OgreSportSpeed;
                                RoleXY.X -= OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleXYl.Y >= RoleEndPointXY.Y && RoleXYl.X >= RoleEndPointXY.X)
                        {
                            RoleSportWayFrame = 0;
                            RoleXYl = Vector2.Zero;
                            NewRoleEndPointXYbool = false;
                        }
                    }
                    else
                    {
                        // Push back down and to the right, opposite the up-left step.
                        RoleXY.X += OgreSportSpeed;
                        RoleXY.Y += OgreSportSpeed;
                        RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                        RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                        RoleSportWayFrame = 0;
                        RoleXYl = Vector2.Zero;
                        NewRoleEndPointXYbool = false;

                    }
                    RoleSportMillisecond = 0;
                }
            }

            //右上
            else if (RoleNoncePlay == NoncePlay.RoleSportWay && RoleSportWay == Way.righttop)
            {
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < RoleSportFrameSize)
                        {
                            RoleSportWayFrame += 1;
                            // Up and to the right: Y is bounded above 0 and X below 2000.
                            if (RoleXYl.Y < RoleEndPointXY.Y && RoleXY.Y > 0)
                            {
                                RoleXYl.Y += OgreSportSpeed;
                                RoleXY.Y -= OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                            if (RoleXYl.X < RoleEndPointXY.X && RoleXY.X < 2000)
                            {
                                RoleXYl.X += OgreSportSpeed;
                                RoleXY.X += OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleXYl.Y >= RoleEndPointXY.Y && RoleXYl.X >= RoleEndPointXY.X)
                        {
                            RoleSportWayFrame = 0;
                            RoleXYl = Vector2.Zero;
                            NewRoleEndPointXYbool = false;
                        }
                    }
                    else
                    {
                        // Push back down and to the left, opposite the up-right step.
                        RoleXY.Y += OgreSportSpeed;
                        RoleXY.X -= OgreSportSpeed;
                        RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                        RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                        RoleSportWayFrame = 0;
                        RoleXYl = Vector2.Zero;
                        NewRoleEndPointXYbool = false;

                    }
                    RoleSportMillisecond = 0;
                }
            }
            //左下方
            else if (RoleNoncePlay == NoncePlay.RoleSportWay && RoleSportWay == Way.leftbottom)
            {
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < RoleSportFrameSize)
                        {
                            RoleSportWayFrame += 1;
                            // Down and to the left: Y is bounded below 2000 and X above 0.
                            if (RoleXYl.Y < RoleEndPointXY.Y && RoleXY.Y < 2000)
                            {
                                RoleXYl.Y += OgreSportSpeed;
                                RoleXY.Y += OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                            if (RoleXYl.X < RoleEndPointXY.X && RoleXY.X > 0)
                            {
                                RoleXYl.X += OgreSportSpeed;
                                RoleXY.X -= OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleXYl.Y >= RoleEndPointXY.Y && RoleXYl.X >= RoleEndPointXY.X)
                        {
                            RoleSportWayFrame = 0;
                            RoleXYl = Vector2.Zero;
                            NewRoleEndPointXYbool = false;
                        }
                    }
                    else
                    {
                        // Push back up and to the right, opposite the down-left step.
                        RoleXY.Y -= OgreSportSpeed;
                        RoleXY.X += OgreSportSpeed;
                        RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                        RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                        RoleSportWayFrame = 0;
                        RoleXYl = Vector2.Zero;
                        NewRoleEndPointXYbool = false;

                    }
                    RoleSportMillisecond = 0;
                }
            }
            //右下方
            else if (RoleNoncePlay == NoncePlay.RoleSportWay && RoleSportWay == Way.rightbottom)
            {
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < RoleSportFrameSize)
                        {
                            RoleSportWayFrame += 1;
                            // Down and to the right: both axes grow and are bounded below 2000.
                            if (RoleXYl.Y < RoleEndPointXY.Y && RoleXY.Y < 2000)
                            {
                                RoleXYl.Y += OgreSportSpeed;
                                RoleXY.Y += OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                            if (RoleXYl.X < RoleEndPointXY.X && RoleXY.X < 2000)
                            {
                                RoleXYl.X += OgreSportSpeed;
                                RoleXY.X += OgreSportSpeed;
                                RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                                RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                            }
                            else
                            {
                                RoleSportWayFrame = 0;
                                RoleXYl = Vector2.Zero;
                                NewRoleEndPointXYbool = false;
                            }
                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleXYl.Y >= RoleEndPointXY.Y && RoleXYl.X >= RoleEndPointXY.X)
                        {
                            RoleSportWayFrame = 0;
                            RoleXYl = Vector2.Zero;
                            NewRoleEndPointXYbool = false;
                        }
                    }
                    else
                    {
                        // Push back up and to the left, opposite the down-right step.
                        RoleXY.Y -= OgreSportSpeed;
                        RoleXY.X -= OgreSportSpeed;
                        RoleRectangle.X = (int)GamePublicInfo.Camera.X + (int)RoleXY.X;
                        RoleRectangle.Y = (int)GamePublicInfo.Camera.Y + (int)RoleXY.Y;
                        RoleSportWayFrame = 0;
                        RoleXYl = Vector2.Zero;
                        NewRoleEndPointXYbool = false;

                    }
                    RoleSportMillisecond = 0;
                }
            }
        }

        #endregion

        #region 绘画
        /// <summary>
        /// Draws only when walking with a frame index inside the texture array, or when dying. The
        /// sprite, a 3-pixel-high health bar DrawOgreLife pixels wide 54 pixels to the right, and a
        /// life label 10 pixels above that bar are all anchored to RoleRectangle's top-left. The
        /// label's 50 is fixed in the string, so it matches only while DrawOgreLife starts at 50.
        /// </summary>
        public void Draw(SpriteBatch batch)
        {
            //行走
            if (RoleNoncePlay == NoncePlay.RoleSportWay && RoleSportWayFrame < RoleSportFrameSize)
            {
　　　　　　　  Vector2 ScreenXY = new Vector2();
                // The cases differ only in the texture row; RoleWayTexture describes the row
                // order.
                switch (RoleSportWay)
                {
                    //下
                    case Way.bottom:
                        ScreenXY.X = RoleRectangle.X;
                        ScreenXY.Y = RoleRectangle.Y;
                        batch.Draw(RoleWayTexture[4, RoleSportWayFrame], ScreenXY, Color.White);
                        //血量                    
                        batch.Draw(UITexture, new Rectangle((int)ScreenXY.X + 54, (int)ScreenXY.Y, DrawOgreLife, 3), Color.White);
                        //字体
                        batch.DrawString(Font, DrawOgreLife + " / 50", new Vector2(ScreenXY.X + 54, ScreenXY.Y - 10), Color.Red);
                        break;

                    //上
                    case Way.top:
                        ScreenXY.X = RoleRectangle.X;
                        ScreenXY.Y = RoleRectangle.Y;
                        batch.Draw(RoleWayTexture[0, RoleSportWayFrame], ScreenXY, Color.White);
                        //血量                    
                        batch.Draw(UITexture, new Rectangle((int)ScreenXY.X + 54, (int)ScreenXY.Y, DrawOgreLife, 3), Color.White);
                        //字体
                        batch.DrawString(Font, DrawOgreLife + " / 50", new Vector2(ScreenXY.X + 54, ScreenXY.Y - 10), Color.Red);
                        break;
                    //右上
                    case Way.righttop:
                        ScreenXY.X = RoleRectangle.X;
                        ScreenXY.Y = RoleRectangle.Y;
                        batch.Draw(RoleWayTexture[1, RoleSportWayFrame], ScreenXY, Color.White);
                        //血量                    
                        batch.Draw(UITexture, new Rectangle((int)ScreenXY.X + 54, (int)ScreenXY.Y, DrawOgreLife, 3), Color.White);
                        //字体
                        batch.DrawString(Font, DrawOgreLife + " / 50", new Vector2(ScreenXY.X + 54, ScreenXY.Y - 10), Color.Red);
                        break;
                    //右
                    case Way.right:
                        ScreenXY.X = RoleRectangle.X;
                        ScreenXY.Y = RoleRectangle.Y;
                        batch.Draw(RoleWayTexture[2, RoleSportWayFrame], ScreenXY, Color.White);
                        //血量                    
                        batch.Draw(UITexture, new Rectangle((int)ScreenXY.X + 54, (int)ScreenXY.Y, DrawOgreLife, 3), Color.White);
                        //字体
                        batch.DrawString(Font, DrawOgreLife + " / 50", new Vector2(ScreenXY.X + 54, ScreenXY.Y - 10), Color.Red);
                        break;
                    //右下
                    case Way.rightbottom:
                        ScreenXY.X = RoleRectangle.X;
                        ScreenXY.Y = RoleRectangle.Y;
                        batch.Draw(RoleWayTexture[3, RoleSportWayFrame], ScreenXY, Color.White);
                        //血量                    
                        batch.Draw(UITexture, new Rectangle((int)ScreenXY.X + 54, (int)ScreenXY.Y, DrawOgreLife, 3), Color.White);
                        //字体
                        batch.DrawString(Font, DrawOgreLife + " / 50", new Vector2(ScreenXY.X + 54, ScreenXY.Y - 10), Color.Red);
                        break;
                    //左下
                    case Way.leftbottom:
                        ScreenXY.X = RoleRectangle.X;
                        ScreenXY.Y = RoleRectangle.Y;
                        batch.Draw(RoleWayTexture[5, RoleSportWayFrame], ScreenXY, Color.White);
                        //血量                    
                        batch.Draw(UITexture, new Rectangle((int)ScreenXY.X + 54, (int)ScreenXY.Y, DrawOgreLife, 3), Color.White);
                        //字体
                        batch.DrawString(Font, DrawOgreLife + " / 50", new Vector2(ScreenXY.X + 54, ScreenXY.Y - 10), Color.Red);
                        break;
                    //左
                    case Way.left:
                        ScreenXY.X = RoleRectangle.X;
                        ScreenXY.Y = RoleRectangle.Y;
                        batch.Draw(RoleWayTexture[6, RoleSportWayFrame], ScreenXY, Color.White);
                        //血量
                        batch.Draw(UITexture, new Rectangle((int)ScreenXY.X + 54, (int)ScreenXY.Y, DrawOgreLife, 3), Color.White);
                        //字体
                        batch.DrawString(Font, DrawOgreLife + " / 50", new Vector2(ScreenXY.X + 54, ScreenXY.Y - 10), Color.Red);
                        break;
                    //左上
                    case Way.lefttop:
                        ScreenXY.X = RoleRectangle.X;
                        ScreenXY.Y = RoleRectangle.Y;
                        batch.Draw(RoleWayTexture[7, RoleSportWayFrame], ScreenXY, Color.White);
                        //血量
                        batch.Draw(UITexture, new Rectangle((int)ScreenXY.X + 54, (int)ScreenXY.Y, DrawOgreLife, 3), Color.White);

                        //字体
                        batch.DrawString(Font, DrawOgreLife + " / 50", new Vector2(ScreenXY.X + 54, ScreenXY.Y - 10), Color.Red);
                        break;
                }
            }
            // The health bar and label are not drawn while dying.
            if (RoleNoncePlay == NoncePlay.Die)
            {
                Vector2 ScreenXY=new Vector2();
                ScreenXY.X = RoleRectangle.X;
                ScreenXY.Y = RoleRectangle.Y;
                // DieFrame stays within 0..18 because Update wraps it after 18.
                batch.Draw(DieTexture[0, DieFrame], ScreenXY, Color.White);
            }
        }
        
        #endregion

        #region 碰撞
        //检测碰撞
        private bool RoleIntersect()
        {
            //遍历障碍物
            for (int i = 0; i < GamePublicInfo.ObjectRectangle.Length; i++)
            {
                // Obstacle rectangles and pixel arrays are paired by index, so both arrays in
                // GamePublicInfo must share one order, and the loop follows ObjectRectangle's
                // length. The test stops at the first overlap, and an empty array means no
                // collision.
                if (GamePublicInfo.IntersectPixels(RoleRectangle, RoleTextureData, GamePublicInfo.ObjectRectangle[i], GamePublicInfo.ObjectTextureData[i]))
                {
                    return true;
                }
            }
            return false;
        }
        //检测魔法消息碰撞
        private bool LifeIntersect()
        {
            for (int i = 0; i < GamePublicInfo.WarMagicList.Count; i++)
            {
                // Each magic entry supplies its own rectangle and pixel data. The first overlap
                // returns true, so any number of overlapping spells counts as a single hit for the
                // call.
                if (GamePublicInfo.IntersectPixels(RoleRectangle, RoleTextureData, GamePublicInfo.WarMagicList[i].MagicRectangle, GamePublicInfo.WarMagicList[i].MagicTextureData))
                {
                    return true;
                }
            }
            return false;
        }

        //检查英雄碰撞
        private bool AttackIntersect()
        {
            for (int i = 0; i < GamePublicInfo.RoleList.Count; i++)
            {
                // Each hero is tested with its public rectangle and pixel mask, the same pair this
                // class exposes. An empty hero list returns false, which lets the ogre walk.
                if (GamePublicInfo.IntersectPixels(RoleRectangle, RoleTextureData,
                    GamePublicInfo.RoleList[i].RoleRectangle, GamePublicInfo.RoleList[i].RoleTextureData))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
