/*
 * Drives the player's hero each frame: it reads keyboard and mouse, walks the hero toward a
 * left-click target in one of eight directions, plays strike and cast animations, and launches
 * spells on right-click. Update runs KeyboardDown, MouseLeftDown, MouseRightDown and RoleSport in
 * that order, then updates every spell in GamePublicInfo.WarMagicList and advances the strike or
 * cast frames. Clicks write shared state: GamePublicInfo.MouseLeftDown as the walk target,
 * RoleSportWay and RoleSportInterval as direction and distance, and RoleNoncePlay as the current
 * mode. RoleSport consumes that state in 5 px steps, either moving the hero on screen or scrolling
 * GamePublicInfo.Camera and shifting live spells by the same amount. One millisecond counter paces
 * whichever animation the mode allows, and a walk stops on a pixel collision with
 * GamePublicInfo.ObjectRectangle.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Pritedex.NetGame
{
    /// <summary>
    /// Holds the hero's sprites, screen position, collision box and animation state. The
    /// constructor must run before Update or Draw, because both index the texture arrays it fills.
    /// </summary>
    public class MainRole
    {
        /// <summary>
        /// Top-left screen position where walking frames are drawn; RoleRectangle is moved by the
        /// same amounts everywhere so the two stay in step.
        /// </summary>
        public Vector2 RoleXY = new Vector2(300, 300);
        /// <summary>
        /// Far-edge markers for click classification. Only TopXY.X and BottomXY.X (right edge) and
        /// LeftXY.Y and RightXy.Y (bottom edge) are read, each refreshed to RoleXY plus 105 just
        /// before a click is classified.
        /// </summary>
        Vector2 TopXY = new Vector2(300, 300);
        Vector2 BottomXY = new Vector2(300,300);
        Vector2 LeftXY = new Vector2(300, 300);
        Vector2 RightXy = new Vector2(300, 300);
        /// <summary>
        /// Indexed [direction, frame]. The direction index follows Draw's mapping: 0 top, 1
        /// righttop, 2 right, 3 rightbottom, 4 bottom, 5 leftbottom, 6 left, 7 lefttop.
        /// </summary>
        Texture2D[,] RoleTexture = new Texture2D[8, 14];
        /// <summary>
        /// Cast-animation frames shown while RoleNoncePlay is RoleWarWay; Update plays frames 0 to
        /// 8 of each direction.
        /// </summary>
        Texture2D[,] RoleWarWayTexture = new Texture2D[8, 20];
        /// <summary>
        /// Strike-animation frames shown while RoleNoncePlay is WarWar; Update plays all 12 frames,
        /// 0 to 11.
        /// </summary>
        Texture2D[,] RoleWarWarTexture = new Texture2D[8, 12];
        /// <summary>
        /// Facing of the cast animation, set only by MouseRightDown.
        /// </summary>
        Way RoleWarWay = Way.bottom;
        /// <summary>
        /// Facing used for walking and for drawing the walk pose; both click handlers set it, and
        /// CameraMagicSport reads it to decide which way spells shift.
        /// </summary>
        Way RoleSportWay = Way.bottom;
        /// <summary>
        /// Facing of the strike animation, set only by the shift-click branch of MouseLeftDown.
        /// </summary>
        Way RoleWarWar = Way.bottom;
        /// <summary>
        /// Current mode. Only the animation for this mode advances in Update, and RoleSport moves
        /// the hero only in RoleSportWay mode.
        /// </summary>
        NoncePlay RoleNoncePlay = NoncePlay.RoleSportWay;
        /// <summary>
        /// Spell created by the next right-click; KeyboardDown switches it with F1 and F2.
        /// </summary>
        MagicType NonceMagic = MagicType.languang;
        /// <summary>
        /// Walk frame: 0 to 12 cycle while walking, and 13 is the standing pose set whenever a walk
        /// ends or is cancelled.
        /// </summary>
        int RoleSportWayFrame = 13;
        int RoleWarWayFrame = 0;
        int RoleWarWarFrame = 0;
        /// <summary>
        /// Milliseconds since the last animation step. RoleSport and both combat updates read and
        /// reset this one counter, and only the code for the current mode runs its step.
        /// </summary>
        int RoleSportMillisecond = 0;
        /// <summary>
        /// Passed to each new WarMagic together with MagicBlastFrameSize; KeyboardDown sets both to
        /// 20 for either spell.
        /// </summary>
        int MagicFrameSize = 20;
        int MagicBlastFrameSize = 20;
        /// <summary>
        /// Distance still to cover, per axis, for the current walk, computed from the click in
        /// MouseLeftDown; always positive for the axes a direction uses.
        /// </summary>
        Point RoleSportInterval = new Point(0, 0);
        /// <summary>
        /// Distance already covered, per axis, in 5 px steps; a walk ends when it reaches
        /// RoleSportInterval on every axis the direction uses.
        /// </summary>
        Point RoleNonceSport = new Point(0, 0);
        /// <summary>
        /// Collision box passed to IntersectPixels together with RoleTextureData; every change to
        /// RoleXY is mirrored here.
        /// </summary>
        public Rectangle RoleRectangle = new Rectangle(300, 300, 103, 91);
        /// <summary>
        /// Step size in pixels for the hero, the camera scroll and the matching spell shift alike.
        /// </summary>
        int CameraSportSpeed = 5;
        /// <summary>
        /// True while Left Shift is held; read by MouseLeftDown to choose between a strike and a
        /// walk.
        /// </summary>
        bool LeftShiftbool = false;
        /// <summary>
        /// Collision always uses this single frame's pixels, whatever direction or frame is on
        /// screen.
        /// </summary>
        Texture2D IntersectTexture;
        public Color[] RoleTextureData;
        /// <summary>
        /// Kept so spell textures can be loaded later, on right-click and in Draw.
        /// </summary>
        ContentManager cm;
        MouseState lastlms;
        /// <summary>
        /// Mouse state of the previous update, saved at the end of MouseRightDown; both click
        /// handlers compare the current state against it to detect a change.
        /// </summary>
        MouseState lastrms;

        /// <summary>
        /// Loads every hero frame up front: 8×14 walk, 8×20 cast and 8×12 strike textures, 368 in
        /// all, plus one frame for collision data. Paths follow folder\direction\frame, so a
        /// missing asset makes ContentManager.Load throw and construction fails.
        /// </summary>
        public MainRole(ContentManager content)
        {
            cm = content;
            #region 步行图
            // The outer index i is the direction folder and must match the index mapping Draw
            // uses; j is the frame number within that direction.
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 14; j++)
                {
                    RoleTexture[i, j] = content.Load<Texture2D>("content\\Role\\" + i.ToString() + "\\" + j.ToString());
                }
            }
            #endregion
            #region 战斗状态图
            #region 第一套
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 20; j++)
                {
                    RoleWarWayTexture[i, j] = content.Load<Texture2D>("content\\RoleWar\\" + i.ToString() + "\\" + j.ToString());
                }
            }
            #endregion
            #region 第二套
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 12; j++)
                {
                    // Strike frames sit one folder deeper, under a fixed subfolder 0, then
                    // direction and frame.
                    RoleWarWarTexture[i, j] = content.Load<Texture2D>("content\\RoleWarWar\\0\\" + i.ToString() + "\\" + j.ToString());
                }
            }
            #endregion
            #endregion

            //碰撞检测时用到的
            IntersectTexture = content.Load<Texture2D>("content\\Role\\0\\0");
            // One Color per pixel, width times height, filled row by row; IntersectPixels compares
            // this against each object's pixel data.
            RoleTextureData = new Color[IntersectTexture.Width * IntersectTexture.Height];
            IntersectTexture.GetData(RoleTextureData);
        }

        /// <summary>
        /// Called once per game tick. Keyboard is read before the mouse so a shift-click in the
        /// same tick already sees the new shift state, and RoleSport runs after both click handlers
        /// so a new target or mode is acted on at once.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // The elapsed time is added every tick whatever the mode; the step code for the active
            // mode decides when enough has built up and resets it.
            RoleSportMillisecond += gameTime.ElapsedGameTime.Milliseconds;
            KeyboardState ks = Keyboard.GetState();
            KeyboardDown(ks);
            MouseState ms = Mouse.GetState();
            MouseLeftDown(ms);
            MouseRightDown(ms);
            RoleSport(ms);
          
            //魔法
            foreach (WarMagic m in GamePublicInfo.WarMagicList.ToArray())
            {
                m.Update(gameTime);
            }

            #region 当角色处于战斗状态走路方式时的更新
            // Cast animation: each step needs more than 20 ms. If each update adds 16 ms, the
            // counter passes 20 on every second update, so frames 0 to 8 take about 18 updates
            // before the hero returns to walking mode.
            if (RoleNoncePlay == NoncePlay.RoleWarWay)
            {
                if (RoleSportMillisecond > 20)
                {
                    // After frame 8 is shown, the next step resets to frame 0 and goes back to
                    // walking mode, where the standing frame 13 that MouseRightDown set is drawn.
                    if (RoleWarWayFrame < 8)
                    {
                        RoleWarWayFrame++;
                    }
                    else
                    {

                        RoleWarWayFrame = 0;
                        RoleNoncePlay = NoncePlay.RoleSportWay;
                    }
                    RoleSportMillisecond = 0;
                }

            }
            #endregion

            #region 当角色处于战斗状第二种方式时的更新
            // Strike animation: steps need more than 36 ms, so it runs slower than the cast, and
            // it plays all 12 loaded frames.
            if (RoleNoncePlay == NoncePlay.WarWar)
            {
                if (RoleSportMillisecond > 36)
                {
                    if (RoleWarWarFrame < 11)
                    {
                        RoleWarWarFrame++;
                    }
                    else
                    {

                        RoleWarWarFrame = 0;
                        // The next cast starts from frame 0; the walking pose still comes from
                        // RoleSportWayFrame.
                        RoleWarWayFrame = 0;
                        RoleNoncePlay = NoncePlay.RoleSportWay;
                    }
                    RoleSportMillisecond = 0;
                }

            }
            #endregion

        }

        //当角色正常走路时鼠标左键按下时
        private void MouseLeftDown(MouseState ms)
        {
            // Acts once per press: the saved state must show the left button released and the
            // current state pressed, so holding the button does not re-fire every tick.
            if (lastrms.LeftButton == ButtonState.Released && ms.LeftButton == ButtonState.Pressed)
            {
                #region 当角色战斗状态的时候
                // Holding Left Shift turns a left click into a strike instead of a walk. Direction
                // is judged against the hero's current RoleXY, no walk distance is set and a walk
                // in progress ends.
                if (LeftShiftbool)
                {
                    // Local markers used only for this strike; like the fields, only the X of the
                    // top and bottom markers and the Y of the left and right ones are read.
                    Vector2 topxy = new Vector2(300, 300);
                    Vector2 bottomxy = new Vector2(300, 300);
                    Vector2 leftxy = new Vector2(300, 300);
                    Vector2 rightxy = new Vector2(300, 300);
                    topxy.X = RoleXY.X + 105;
                    bottomxy.X = RoleXY.X + 105;
                    leftxy.Y = RoleXY.Y + 105;
                    rightxy.Y = RoleXY.Y + 105;
                    // Switching mode to WarWar makes RoleSport skip walking until Update finishes
                    // the strike and sets walking mode again.
                    RoleNoncePlay = NoncePlay.WarWar;
                    GamePublicInfo.MouseLeftDown = Point.Zero;
                    RoleSportWayFrame = 13;
                    // The hero box spans RoleXY to RoleXY+105 on both axes. Clicks above it within
                    // that column face top; clicks in the column anywhere below RoleXY.Y,
                    // including over the hero, face bottom. Clicks level with the box face left or
                    // right, and the rest go to the four diagonals. A click exactly on a boundary
                    // value matches no branch and leaves the facing unchanged.
                    if (ms.Y < RoleXY.Y && ms.X < topxy.X && ms.X > RoleXY.X)
                    {
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.top;
                        RoleWarWar = Way.top;
                    }
                    else if (ms.Y > RoleXY.Y && ms.X < bottomxy.X && ms.X > RoleXY.X)
                    {
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.bottom;
                        RoleWarWar = Way.bottom;
                    }
                    else if (ms.X < RoleXY.X && ms.Y > RoleXY.Y && ms.Y < leftxy.Y)
                    {
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.left;
                        RoleWarWar = Way.left;
                    }

                    else if (ms.X > RoleXY.X && ms.Y > RoleXY.Y && ms.Y < rightxy.Y)
                    {
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.right;
                        RoleWarWar = Way.right;
                    }

                    else if (ms.Y < RoleXY.Y && ms.X < RoleXY.X)
                    {
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.lefttop;
                        RoleWarWar = Way.lefttop;
                    }

                    else if (ms.Y < RoleXY.Y && ms.X > topxy.X)
                    {
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.righttop;
                        RoleWarWar = Way.righttop;
                    }

                    else if (ms.Y > leftxy.Y && ms.X < RoleXY.X)
                    {
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.leftbottom;
                        RoleWarWar = Way.leftbottom;
                    }

                    else if (ms.Y > rightxy.Y && ms.X > bottomxy.X)
                    {
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.rightbottom;
                        RoleWarWar = Way.rightbottom;
                    }

                }
                #endregion
                #region 当角色不是战斗状态的时候
                else
                {
                    // A non-zero MouseLeftDown is what RoleSport treats as an active walk target,
                    // so a click exactly at (0, 0) does not start a walk.
                    GamePublicInfo.MouseLeftDown.X = ms.X;
                    GamePublicInfo.MouseLeftDown.Y = ms.Y;
                    // The far edges are refreshed from the current position so the classification
                    // below matches where the hero stands now.
                    TopXY.X = RoleXY.X + 105;
                    BottomXY.X = RoleXY.X + 105;
                    LeftXY.Y = RoleXY.Y + 105;
                    RightXy.Y = RoleXY.Y + 105;
                    // Example: hero at (300, 300) and click at (350, 200). TopXY.X is 405, so this
                    // branch matches, giving an interval of (55, 100). Walking top uses only the Y
                    // part, so the walk covers 100 px in 20 steps of 5.
                    if (GamePublicInfo.MouseLeftDown.Y < RoleXY.Y && GamePublicInfo.MouseLeftDown.X < TopXY.X && GamePublicInfo.MouseLeftDown.X > RoleXY.X)
                    {
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.top;
                        RoleSportInterval.X = (int)TopXY.X - GamePublicInfo.MouseLeftDown.X;
                        // Resetting RoleNonceSport in every branch makes a new click restart the
                        // walk from zero rather than add to the old one.
                        RoleSportInterval.Y = (int)RoleXY.Y - GamePublicInfo.MouseLeftDown.Y;
                    }
                    else if (GamePublicInfo.MouseLeftDown.Y > RoleXY.Y && GamePublicInfo.MouseLeftDown.X < BottomXY.X && GamePublicInfo.MouseLeftDown.X > RoleXY.X)
                    {
                        // The Y distance is measured from the top edge RoleXY.Y, not the bottom
                        // edge; the X distance is filled in but a straight downward walk never
                        // reads it.
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.bottom;
                        RoleSportInterval.X = (int)BottomXY.X - GamePublicInfo.MouseLeftDown.X;
                        RoleSportInterval.Y = GamePublicInfo.MouseLeftDown.Y - (int)RoleXY.Y;
                    }
                    else if (GamePublicInfo.MouseLeftDown.X < RoleXY.X && GamePublicInfo.MouseLeftDown.Y > RoleXY.Y && GamePublicInfo.MouseLeftDown.Y < LeftXY.Y)
                    {
                        // Left walk: X distance from the left edge to the click; the Y part is
                        // stored but ignored by straight movement.
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.left;
                        RoleSportInterval.X = (int)RoleXY.X - GamePublicInfo.MouseLeftDown.X;
                        RoleSportInterval.Y = (int)LeftXY.Y - GamePublicInfo.MouseLeftDown.Y;
                    }

                    else if (GamePublicInfo.MouseLeftDown.X > RoleXY.X && GamePublicInfo.MouseLeftDown.Y > RoleXY.Y && GamePublicInfo.MouseLeftDown.Y < RightXy.Y)
                    {
                        // Right walk: X distance is taken from the left edge RoleXY.X, so a click
                        // 200 px right of the box's right edge gives 305 px to walk.
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.right;
                        RoleSportInterval.X = GamePublicInfo.MouseLeftDown.X - (int)RoleXY.X;
                        RoleSportInterval.Y = (int)RightXy.Y - GamePublicInfo.MouseLeftDown.Y;
                    }

                    else if (GamePublicInfo.MouseLeftDown.Y < RoleXY.Y && GamePublicInfo.MouseLeftDown.X < RoleXY.X)
                    {
                        // Upper-left diagonal: both distances measured from the top-left corner;
                        // the walk ends only when both are covered.
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.lefttop;
                        RoleSportInterval.X = (int)RoleXY.X - GamePublicInfo.MouseLeftDown.X;
                        RoleSportInterval.Y = (int)RoleXY.Y - GamePublicInfo.MouseLeftDown.Y;
                    }

                    else if (GamePublicInfo.MouseLeftDown.Y < RoleXY.Y && GamePublicInfo.MouseLeftDown.X > TopXY.X)
                    {
                        // Upper-right diagonal: X measured from the right edge, Y from the top
                        // edge.
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.righttop;
                        RoleSportInterval.X = GamePublicInfo.MouseLeftDown.X - (int)TopXY.X;
                        RoleSportInterval.Y = (int)RoleXY.Y - GamePublicInfo.MouseLeftDown.Y;
                    }

                    else if (GamePublicInfo.MouseLeftDown.Y > LeftXY.Y && GamePublicInfo.MouseLeftDown.X < RoleXY.X)
                    {
                        // Lower-left diagonal: X from the left edge and Y from the top edge
                        // RoleXY.Y.
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.leftbottom;
                        RoleSportInterval.X = (int)RoleXY.X - GamePublicInfo.MouseLeftDown.X;
                        RoleSportInterval.Y = GamePublicInfo.MouseLeftDown.Y - (int)RoleXY.Y;
                    }

                    else if (GamePublicInfo.MouseLeftDown.Y > RightXy.Y && GamePublicInfo.MouseLeftDown.X > BottomXY.X)
                    {
                        // Lower-right diagonal: both distances measured from the far corner, the
                        // right edge and the bottom edge.
                        RoleNonceSport = Point.Zero;
                        RoleSportWay = Way.rightbottom;
                        RoleSportInterval.X = GamePublicInfo.MouseLeftDown.X - (int)BottomXY.X;
                        RoleSportInterval.Y = GamePublicInfo.MouseLeftDown.Y - (int)RightXy.Y;
                    }

                }
                #endregion
            }
            lastlms = ms;

        }

        private void MouseRightDown(MouseState ms)
        {
            // Spells launch when the right button is released, not when it is pressed, so one
            // spell is made per press-and-release.
            if (lastrms.RightButton == ButtonState.Pressed && ms.RightButton == ButtonState.Released)
            {
                // The spell is created with the spell type and frame sizes selected at this moment
                // and joins the shared list that Update and Draw walk every tick.
                WarMagic wm = new WarMagic(cm, NonceMagic, MagicFrameSize, MagicBlastFrameSize);
                GamePublicInfo.WarMagicList.Add(wm);
                GamePublicInfo.MouseRightDown.X = ms.X;
                GamePublicInfo.MouseRightDown.Y = ms.Y;
                // Point is a struct, so the spell receives its own copy; the offsets applied below
                // change only the spell's target, not GamePublicInfo.MouseRightDown.
                wm.MouseRightDown = GamePublicInfo.MouseRightDown;
                // Loading this frame only to read its size; ContentManager returns its cached
                // asset when the same name is loaded again.
                Texture2D t = cm.Load<Texture2D>("content\\Magic\\" + ((int)NonceMagic).ToString() + "\\0");
                // Every spell starts at the hero's top-left screen position, sized to its first
                // frame.
                wm.MagicRectangle.X = (int)RoleXY.X;
                wm.MagicRectangle.Y = (int)RoleXY.Y;
                wm.MagicRectangle.Width = t.Width;
                wm.MagicRectangle.Height = t.Height;

                #region 点击鼠标右键时的角色状态
                #region 当按鼠标右键时上方的状态
                // Same box and same branch order as the left-click classification, so a
                // right-click and a left-click at one spot pick the same direction.
                TopXY.X = RoleXY.X + 105;
                BottomXY.X = RoleXY.X + 105;
                LeftXY.Y = RoleXY.Y + 105;
                RightXy.Y = RoleXY.Y + 105;
                // Cast upward: the target is pushed 200 px further up and 30 px left. Example:
                // click at (350, 200) becomes a target of (320, 0).
                if (GamePublicInfo.MouseRightDown.Y < RoleXY.Y && GamePublicInfo.MouseRightDown.X < TopXY.X && GamePublicInfo.MouseRightDown.X > RoleXY.X)
                {
                    wm.MouseRightDown.X -= 30;
                    wm.MouseRightDown.Y -= 200;
                    wm.MagicXy = RoleXY;
                    wm.MagicXyl = RoleXY;
                    wm.MagicWay = MWay.top;
                    RoleSportWay = Way.top;
                    RoleWarWay = Way.top;
                    // Entering cast mode stops RoleSport from walking; clearing MouseLeftDown and
                    // setting the standing frame also cancel any walk in progress.
                    RoleNoncePlay = NoncePlay.RoleWarWay;
                    GamePublicInfo.MouseLeftDown = Point.Zero;
                    RoleSportWayFrame = 13;
                }
                #endregion
                #region 当按鼠标右键时在下方的状态
                else if (GamePublicInfo.MouseRightDown.Y > RoleXY.Y && GamePublicInfo.MouseRightDown.X < BottomXY.X && GamePublicInfo.MouseRightDown.X > RoleXY.X)
                {
                    // Cast downward: target moves 200 px further down and 30 px left.
                    wm.MouseRightDown.X -= 30;
                    wm.MouseRightDown.Y += 200;
                    wm.MagicXy = RoleXY;
                    wm.MagicXyl = RoleXY;
                    wm.MagicWay = MWay.bottom;
                    RoleSportWay = Way.bottom;
                    RoleWarWay = Way.bottom;
                    RoleNoncePlay = NoncePlay.RoleWarWay;
                    GamePublicInfo.MouseLeftDown = Point.Zero;
                    RoleSportWayFrame = 13;
                }
                #endregion
                #region 当按鼠标右键时在左方的状态
                else if (GamePublicInfo.MouseRightDown.X < RoleXY.X && GamePublicInfo.MouseRightDown.Y > RoleXY.Y && GamePublicInfo.MouseRightDown.Y < LeftXY.Y)
                {
                    // Cast left: target moves 200 px further left and 30 px up.
                    wm.MouseRightDown.X -= 200;
                    wm.MouseRightDown.Y -= 30;
                    wm.MagicXy = RoleXY;
                    wm.MagicXyl = RoleXY;
                    wm.MagicWay = MWay.left;
                    RoleSportWay = Way.left;
                    RoleWarWay = Way.left;
                    RoleNoncePlay = NoncePlay.RoleWarWay;
                    GamePublicInfo.MouseLeftDown = Point.Zero;
                    RoleSportWayFrame = 13;
                }
                #endregion
                #region 当按鼠标右键时在右方的状态
                else if (GamePublicInfo.MouseRightDown.X > RoleXY.X && GamePublicInfo.MouseRightDown.Y > RoleXY.Y && GamePublicInfo.MouseRightDown.Y < RightXy.Y)
                {
                    // Cast right: target moves 200 px further right and 30 px up.
                    wm.MouseRightDown.X += 200;
                    wm.MouseRightDown.Y -= 30;
                    wm.MagicXy = RoleXY;
                    wm.MagicXyl = RoleXY;
                    wm.MagicWay = MWay.right;
                    RoleSportWay = Way.right;
                    RoleWarWay = Way.right;
                    RoleNoncePlay = NoncePlay.RoleWarWay;
                    GamePublicInfo.MouseLeftDown = Point.Zero;
                    RoleSportWayFrame = 13;
                }
                #endregion
                #region 当按鼠标右键时在左上方的状态
                else if (GamePublicInfo.MouseRightDown.Y < RoleXY.Y && GamePublicInfo.MouseRightDown.X < RoleXY.X)
                {
                    // Diagonal casts shift the target only sideways by 30 px and move the spell's
                    // start 10 px on Y; here the start moves up.
                    wm.MouseRightDown.X -= 30;
                    wm.MagicXy = RoleXY;
                    wm.MagicXyl = RoleXY;
                    wm.MagicXy.Y -= 10;
                    wm.MagicXyl.Y -= 10;
                    wm.MagicWay = MWay.lefttop;
                    RoleSportWay = Way.lefttop;
                    RoleWarWay = Way.lefttop;
                    RoleNoncePlay = NoncePlay.RoleWarWay;
                    GamePublicInfo.MouseLeftDown = Point.Zero;
                    RoleSportWayFrame = 13;
                }
                #endregion
                #region 当按鼠标右键时在右上方的状态
                else if (GamePublicInfo.MouseRightDown.Y < RoleXY.Y && GamePublicInfo.MouseRightDown.X > TopXY.X)
                {
                    // Upper-right cast: target 30 px right, start 10 px down.
                    wm.MouseRightDown.X += 30;
                    wm.MagicXy = RoleXY;
                    wm.MagicXyl = RoleXY;
                    wm.MagicXy.Y += 10;
                    wm.MagicXyl.Y += 10;
                    wm.MagicWay = MWay.righttop;
                    RoleSportWay = Way.righttop;
                    RoleWarWay = Way.righttop;
                    RoleNoncePlay = NoncePlay.RoleWarWay;
                    GamePublicInfo.MouseLeftDown = Point.Zero;
                    RoleSportWayFrame = 13;
                }
                #endregion
                #region 当按鼠标右键时在左下方的状态
                else if (GamePublicInfo.MouseRightDown.Y > LeftXY.Y && GamePublicInfo.MouseRightDown.X < RoleXY.X)
                {
                    // Lower-left cast: target 30 px left, start 10 px up.
                    wm.MouseRightDown.X -= 30;
                    wm.MagicXy = RoleXY;
                    wm.MagicXyl = RoleXY;
                    wm.MagicXy.Y -= 10;
                    wm.MagicXyl.Y -= 10;
                    wm.MagicWay = MWay.leftbottom;
                    RoleSportWay = Way.leftbottom;
                    RoleWarWay = Way.leftbottom;
                    RoleNoncePlay = NoncePlay.RoleWarWay;
                    GamePublicInfo.MouseLeftDown = Point.Zero;
                    RoleSportWayFrame = 13;
                }
                #endregion
                #region 当按鼠标右键时在右下方的状态
                else if (GamePublicInfo.MouseRightDown.Y > RightXy.Y && GamePublicInfo.MouseRightDown.X > BottomXY.X)
                {
                    // Lower-right cast: target 30 px right, start 10 px down.
                    wm.MouseRightDown.X += 30;
                    wm.MagicXy = RoleXY;
                    wm.MagicXyl = RoleXY;
                    wm.MagicXy.Y += 10;
                    wm.MagicXyl.Y += 10;
                    wm.MagicWay = MWay.rightbottom;
                    RoleSportWay = Way.rightbottom;
                    RoleWarWay = Way.rightbottom;
                    RoleNoncePlay = NoncePlay.RoleWarWay;
                    GamePublicInfo.MouseLeftDown = Point.Zero;
                    RoleSportWayFrame = 13;
                }
                #endregion
                #endregion

            }
            // Saved here, after both click handlers have run, so the next update compares against
            // this tick's mouse state.
            lastrms = ms;
        }

        /// <summary>
        /// Moves the hero one step toward the current walk target when enough time has built up.
        /// Each direction block has the same shape: check for a collision, advance the frame, move
        /// 5 px per used axis by moving the hero or scrolling the camera, then end the walk once
        /// the distance is covered.
        /// </summary>
        private void RoleSport(MouseState ms)
        {
            // Screen bounds on the right and bottom: at X 720 or beyond, or Y 515 or beyond, the
            // hero is pushed back 10 px each tick, outside of any walk. For example, at X 730 it
            // goes to 720 and then 710.
            if (RoleXY.X >= 720)
            {
                RoleXY.X -= 10;
                RoleRectangle.X -= 10;
            }
            if (RoleXY.Y >= 515)
            {
                RoleXY.Y -= 10;
                RoleRectangle.Y -= 10;
            }
            //往上走
            if (RoleSportWay == Way.top && GamePublicInfo.MouseLeftDown != Point.Zero && RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                // A step needs more than 23 ms. The other two conditions mean a walk target exists
                // and the hero is in walking mode rather than striking or casting.
                if (RoleSportMillisecond > 23)
                {
                    // The collision test checks the position reached by the previous step, so a
                    // hit stops the walk before any further movement.
                    if (!RoleIntersect())
                    {
                        // Frames 1 to 12 each move the hero; on the tick after frame 12, and on
                        // the first tick from the standing frame 13, the frame becomes 0 with no
                        // movement, so 1 tick in 13 does not advance.
                        if (RoleSportWayFrame < 12)
                        {
                            RoleSportWayFrame++;
                            if (RoleNonceSport.Y < RoleSportInterval.Y)
                            {
                                RoleNonceSport.Y += CameraSportSpeed;
                                // Camera.Y runs from 0 down to -1400 as the view scrolls down;
                                // below 0 the view can still scroll back up.
                                if (GamePublicInfo.Camera.Y < 0)
                                {
                                    // While the hero is below screen Y 300 it walks up on screen;
                                    // at 300 or above, the camera scrolls instead, so the hero
                                    // stays at that height while the map moves.
                                    if (RoleXY.Y > 300)
                                    {
                                        RoleXY.Y -= CameraSportSpeed;
                                        RoleRectangle.Y -= CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.Y += CameraSportSpeed;
                                        // Live spells are shifted by the same amount as the camera
                                        // so they stay in step with the scrolled view.
                                        CameraMagicSport(null);
                                    }
                                }
                                else
                                {
                                    // With the camera already at 0 there is nothing left to
                                    // scroll, so the hero moves on screen toward the top.
                                    RoleXY.Y -= CameraSportSpeed;
                                        RoleRectangle.Y -= CameraSportSpeed;
                                }
                            }

                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        // Checked on every step, including one that only reset the frame. Ending
                        // the walk clears the target, which stops every later call until a new
                        // click.
                        if (RoleNonceSport.Y >= RoleSportInterval.Y)
                        {
                            RoleSportWayFrame = 13;
                            RoleNonceSport = Point.Zero;
                            GamePublicInfo.MouseLeftDown = Point.Zero;

                        }
                    }
                    else
                    {
                        // On a hit the walk is cancelled and the hero is pushed 10 px back,
                        // opposite to the walking direction, which is twice a single 5 px step.
                        RoleSportWayFrame = 13;
                        RoleNonceSport = Point.Zero;
                        GamePublicInfo.MouseLeftDown = Point.Zero;
                        RoleXY.Y += 10;
                        RoleRectangle.Y += 10;
                    }
                    // Reset only when a step ran, so leftover time below 24 ms carries over to the
                    // next tick.
                    RoleSportMillisecond = 0;
                }
            }
            //往下走
            else if (RoleSportWay == Way.bottom && GamePublicInfo.MouseLeftDown != Point.Zero && RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                // Downward walk, same pattern as upward with the signs reversed.
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < 12)
                        {
                            RoleSportWayFrame++;
                            if (RoleNonceSport.Y < RoleSportInterval.Y)
                            {
                                RoleNonceSport.Y += CameraSportSpeed;
                                // The view can scroll down until Camera.Y reaches -1400; the hero
                                // walks on screen until it reaches Y 300, and the camera follows
                                // after that.
                                if (GamePublicInfo.Camera.Y > -1400)
                                {
                                    if (RoleXY.Y < 300)
                                    {
                                        RoleXY.Y += CameraSportSpeed;
                                        RoleRectangle.Y += CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.Y -= CameraSportSpeed;
                                        CameraMagicSport(null);
                                    }
                                }
                                else
                                {
                                    RoleXY.Y += CameraSportSpeed;
                                    RoleRectangle.Y += CameraSportSpeed;
                                }
                            }

                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleNonceSport.Y >= RoleSportInterval.Y)
                        {
                            RoleSportWayFrame = 13;
                            RoleNonceSport = Point.Zero;
                            GamePublicInfo.MouseLeftDown = Point.Zero;

                        }
                    }
                    else
                    {
                        RoleSportWayFrame = 13;
                        RoleNonceSport = Point.Zero;
                        GamePublicInfo.MouseLeftDown = Point.Zero;
                        // A collision while walking down pushes the hero 10 px up.
                        RoleXY.Y -= 10;
                        RoleRectangle.Y -= 10;
                    }
                    RoleSportMillisecond = 0;
                }


            }
            //往左走
            else if (RoleSportWay == Way.left && GamePublicInfo.MouseLeftDown != Point.Zero && RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                // Leftward walk, driven by the X parts of the interval and progress.
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < 12)
                        {
                            RoleSportWayFrame++;
                            if (RoleNonceSport.X < RoleSportInterval.X)
                            {
                                RoleNonceSport.X += CameraSportSpeed;
                                // Camera.X below 0 means the view can still scroll back left; the
                                // hero walks on screen until screen X 300 and the camera scrolls
                                // after that.
                                if (GamePublicInfo.Camera.X < 0)
                                {
                                    if (RoleXY.X > 300)
                                    {
                                        RoleXY.X -= CameraSportSpeed;
                                        RoleRectangle.X -= CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.X += CameraSportSpeed;
                                        CameraMagicSport(null);
                                    }
                                }
                                else
                                {
                                    RoleXY.X -= CameraSportSpeed;
                                    RoleRectangle.X -= CameraSportSpeed;
                                }
                            }

                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleNonceSport.X >= RoleSportInterval.X)
                        {
                            RoleSportWayFrame = 13;
                            RoleNonceSport = Point.Zero;
                            GamePublicInfo.MouseLeftDown = Point.Zero;

                        }
                    }
                    else
                    {
                        RoleSportWayFrame = 13;
                        RoleNonceSport = Point.Zero;
                        GamePublicInfo.MouseLeftDown = Point.Zero;
                        // A collision while walking left pushes the hero 10 px right.
                        RoleXY.X += 10;
                        RoleRectangle.X += 10;
                    }
                    RoleSportMillisecond = 0;
                }
            }
            //往右走
            else if (RoleSportWay == Way.right && GamePublicInfo.MouseLeftDown != Point.Zero && RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                // Rightward walk, mirror of the leftward one.
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < 12)
                        {
                            RoleSportWayFrame++;
                            if (RoleNonceSport.X < RoleSportInterval.X)
                            {
                                RoleNonceSport.X += CameraSportSpeed;
                                // The view can scroll right until Camera.X reaches -1200.
                                if (GamePublicInfo.Camera.X > -1200)
                                {
                                    if (RoleXY.X < 300)
                                    {
                                        RoleXY.X += CameraSportSpeed;
                                        RoleRectangle.X += CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.X -= CameraSportSpeed;
                                        CameraMagicSport(null);
                                    }
                                }
                                else
                                {
                                    RoleXY.X += CameraSportSpeed;
                                    RoleRectangle.X += CameraSportSpeed;
                                }
                            }

                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleNonceSport.X >= RoleSportInterval.X)
                        {
                            RoleSportWayFrame = 13;
                            RoleNonceSport = Point.Zero;
                            GamePublicInfo.MouseLeftDown = Point.Zero;

                        }
                    }
                    else
                    {
                        RoleSportWayFrame = 13;
                        RoleNonceSport = Point.Zero;
                        GamePublicInfo.MouseLeftDown = Point.Zero;
                        // A collision while walking right pushes the hero 10 px left.
                        RoleXY.X -= 10;
                        RoleRectangle.X -= 10;
                    }
                    RoleSportMillisecond = 0;
                }
            }

            //往左上走
            else if (RoleSportWay == Way.lefttop && GamePublicInfo.MouseLeftDown != Point.Zero && RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                // Upper-left diagonal: each step handles Y and then X independently, so the hero
                // moves 5 px on each axis until that axis is done. Example: an interval of (20,
                // 60) finishes X after 4 moving steps and then goes straight up for 8 more.
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < 12)
                        {
                            RoleSportWayFrame++;
                            if (RoleNonceSport.Y < RoleSportInterval.Y)
                            {
                                RoleNonceSport.Y += CameraSportSpeed;
                                if (GamePublicInfo.Camera.Y < 0)
                                {
                                    if (RoleXY.Y > 300)
                                    {
                                        RoleXY.Y -= CameraSportSpeed;
                                        RoleRectangle.Y -= CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.Y += CameraSportSpeed;
                                        // Diagonal walks pass "y" or "x" so CameraMagicSport
                                        // shifts spells only on the axis the camera just scrolled.
                                        CameraMagicSport("y");
                                    }
                                }
                                else
                                {
                                    RoleXY.Y -= CameraSportSpeed;
                                    RoleRectangle.Y -= CameraSportSpeed;
                                }
                            }
                            if (RoleNonceSport.X < RoleSportInterval.X)
                            {
                                RoleNonceSport.X += CameraSportSpeed;
                                if (GamePublicInfo.Camera.X < 0)
                                {
                                    if (RoleXY.X > 300)
                                    {
                                        RoleXY.X -= CameraSportSpeed;
                                        RoleRectangle.X -= CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.X += CameraSportSpeed;
                                        CameraMagicSport("x");
                                    }
                                }
                                else
                                {
                                    RoleXY.X -= CameraSportSpeed;
                                    RoleRectangle.X -= CameraSportSpeed;
                                }
                            }

                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        // A diagonal walk ends only when both axes are covered; an axis that
                        // finishes early simply stops moving.
                        if (RoleNonceSport.Y >= RoleSportInterval.Y && RoleNonceSport.X >= RoleSportInterval.X)
                        {
                            RoleSportWayFrame = 13;
                            RoleNonceSport = Point.Zero;
                            GamePublicInfo.MouseLeftDown = Point.Zero;

                        }
                    }
                    else
                    {
                        // A collision on a diagonal pushes the hero back 10 px on both axes.
                        RoleSportWayFrame = 13;
                        RoleNonceSport = Point.Zero;
                        GamePublicInfo.MouseLeftDown = Point.Zero;
                        RoleXY.Y += 10;
                        RoleRectangle.Y += 10;
                        RoleXY.X += 10;
                        RoleRectangle.X += 10;
                    }
                    RoleSportMillisecond = 0;
                }

            }
            //往右上走
            else if (RoleSportWay == Way.righttop && GamePublicInfo.MouseLeftDown != Point.Zero && RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                // Upper-right diagonal: up as in the upward walk, right as in the rightward walk.
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < 12)
                        {
                            RoleSportWayFrame++;
                            if (RoleNonceSport.Y < RoleSportInterval.Y)
                            {
                                RoleNonceSport.Y += CameraSportSpeed;
                                if (GamePublicInfo.Camera.Y < 0)
                                {
                                    if (RoleXY.Y > 300)
                                    {
                                        RoleXY.Y -= CameraSportSpeed;
                                        RoleRectangle.Y -= CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.Y += CameraSportSpeed;
                                        CameraMagicSport("y");
                                    }
                                }
                                else
                                {
                                    RoleXY.Y -= CameraSportSpeed;
                                    RoleRectangle.Y -= CameraSportSpeed;
                                }
                            }
                            if (RoleNonceSport.X < RoleSportInterval.X)
                            {
                                RoleNonceSport.X += CameraSportSpeed;
                                // X scrolling stops at -1200, the same limit as the straight
                                // rightward walk.
                                if (GamePublicInfo.Camera.X > -1200)
                                {
                                    if (RoleXY.X < 300)
                                    {
                                        RoleXY.X += CameraSportSpeed;
                                        RoleRectangle.X += CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.X -= CameraSportSpeed;
                                        CameraMagicSport("x");
                                    }
                                }
                                else
                                {
                                    RoleXY.X += CameraSportSpeed;
                                    RoleRectangle.X += CameraSportSpeed;
                                }
                            }

                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleNonceSport.Y >= RoleSportInterval.Y && RoleNonceSport.X >= RoleSportInterval.X)
                        {
                            RoleSportWayFrame = 13;
                            RoleNonceSport = Point.Zero;
                            GamePublicInfo.MouseLeftDown = Point.Zero;

                        }
                    }
                    else
                    {
                        RoleSportWayFrame = 13;
                        RoleNonceSport = Point.Zero;
                        GamePublicInfo.MouseLeftDown = Point.Zero;
                        RoleXY.Y += 10;
                        RoleRectangle.Y += 10;
                        RoleXY.X -= 10;
                        RoleRectangle.X -= 10;
                    }
                    RoleSportMillisecond = 0;
                }
            }

            //往左下走
            else if (RoleSportWay == Way.leftbottom && GamePublicInfo.MouseLeftDown != Point.Zero && RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                // Lower-left diagonal: down as in the downward walk, left as in the leftward walk.
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < 12)
                        {
                            RoleSportWayFrame++;
                            if (RoleNonceSport.Y < RoleSportInterval.Y)
                            {
                                RoleNonceSport.Y += CameraSportSpeed;
                                if (GamePublicInfo.Camera.Y > -1400)
                                {
                                    if (RoleXY.Y < 300)
                                    {
                                        RoleXY.Y += CameraSportSpeed;
                                        RoleRectangle.Y += CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.Y -= CameraSportSpeed;
                                        CameraMagicSport("y");
                                    }
                                }
                                else
                                {
                                    RoleXY.Y += CameraSportSpeed;
                                    RoleRectangle.Y += CameraSportSpeed;
                                }
                            }
                            if (RoleNonceSport.X < RoleSportInterval.X)
                            {
                                RoleNonceSport.X += CameraSportSpeed;
                                if (GamePublicInfo.Camera.X < 0)
                                {
                                    if (RoleXY.X > 300)
                                    {
                                        RoleXY.X -= CameraSportSpeed;
                                        RoleRectangle.X -= CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.X += CameraSportSpeed;
                                        CameraMagicSport("x");
                                    }
                                }
                                else
                                {
                                    RoleXY.X -= CameraSportSpeed;
                                    RoleRectangle.X -= CameraSportSpeed;
                                }
                            }

                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleNonceSport.Y >= RoleSportInterval.Y && RoleNonceSport.X >= RoleSportInterval.X)
                        {
                            RoleSportWayFrame = 13;
                            RoleNonceSport = Point.Zero;
                            GamePublicInfo.MouseLeftDown = Point.Zero;

                        }
                    }
                    else
                    {
                        RoleSportWayFrame = 13;
                        RoleNonceSport = Point.Zero;
                        GamePublicInfo.MouseLeftDown = Point.Zero;
                        RoleXY.Y -= 10;
                        RoleRectangle.Y -= 10;
                        RoleXY.X += 10;
                        RoleRectangle.X += 10;
                    }
                    RoleSportMillisecond = 0;
                }
            }

            //往右下走
            else if (RoleSportWay == Way.rightbottom && GamePublicInfo.MouseLeftDown != Point.Zero && RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                // Lower-right diagonal: down with the -1400 Y limit and right with the -1200 X
                // limit.
                if (RoleSportMillisecond > 23)
                {
                    if (!RoleIntersect())
                    {
                        if (RoleSportWayFrame < 12)
                        {
                            RoleSportWayFrame++;
                            if (RoleNonceSport.Y < RoleSportInterval.Y)
                            {
                                RoleNonceSport.Y += CameraSportSpeed;
                                if (GamePublicInfo.Camera.Y > -1400)
                                {
                                    if (RoleXY.Y < 300)
                                    {
                                        RoleXY.Y += CameraSportSpeed;
                                        RoleRectangle.Y += CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.Y -= CameraSportSpeed;
                                        CameraMagicSport("y");
                                    }
                                }
                                else
                                {
                                    RoleXY.Y += CameraSportSpeed;
                                    RoleRectangle.Y += CameraSportSpeed;
                                }
                            }
                            if (RoleNonceSport.X < RoleSportInterval.X)
                            {
                                RoleNonceSport.X += CameraSportSpeed;
                                if (GamePublicInfo.Camera.X > -1200)
                                {
                                    if (RoleXY.X < 300)
                                    {
                                        RoleXY.X += CameraSportSpeed;
                                        RoleRectangle.X += CameraSportSpeed;
                                    }
                                    else
                                    {
                                        GamePublicInfo.Camera.X -= CameraSportSpeed;
                                        CameraMagicSport("x");
                                    }
                                }
                                else
                                {
                                    RoleXY.X += CameraSportSpeed;
                                    RoleRectangle.X += CameraSportSpeed;
                                }
                            }

                        }
                        else
                        {
                            RoleSportWayFrame = 0;
                        }
                        if (RoleNonceSport.Y >= RoleSportInterval.Y && RoleNonceSport.X >= RoleSportInterval.X)
                        {
                            RoleSportWayFrame = 13;
                            RoleNonceSport = Point.Zero;
                            GamePublicInfo.MouseLeftDown = Point.Zero;

                        }
                    }
                    else
                    {
                        RoleSportWayFrame = 13;
                        RoleNonceSport = Point.Zero;
                        GamePublicInfo.MouseLeftDown = Point.Zero;
                        RoleXY.Y -= 10;
                        RoleRectangle.Y -= 10;
                        RoleXY.X -= 10;
                        RoleRectangle.X -= 10;
                    }
                    RoleSportMillisecond = 0;
                }
            }

        }

        /// <summary>
        /// Draws the selected-spell icon, then the hero for the current mode, then every spell, so
        /// spells are drawn after the hero.
        /// </summary>
        public void Draw(SpriteBatch batch)
        {
            #region 魔法选择框
            // The icon is the first frame of the selected spell, drawn in a fixed 100×100 box at
            // (70, 500); a spell type other than these two draws no icon.
            switch (NonceMagic)
            {
                case MagicType.languang:
                    Texture2D t = cm.Load<Texture2D>("content\\Magic\\" + ((int)MagicType.languang).ToString() + "\\0");
                    batch.Draw(t, new Rectangle(70, 500, 100, 100), Color.White);
                    break;
                case MagicType.huoqiou:
                    Texture2D b = cm.Load<Texture2D>("content\\Magic\\" + ((int)MagicType.huoqiou).ToString() + "\\0");
                    batch.Draw(b, new Rectangle(70, 500, 100, 100), Color.White);
                    break;
            }
            #endregion

            #region 角色状态
            // Walking mode draws the walk frame, which is frame 13 when standing, at RoleXY.
            if (RoleNoncePlay == NoncePlay.RoleSportWay)
            {
                switch (RoleSportWay)
                {
                    case Way.bottom:
                        batch.Draw(RoleTexture[4, RoleSportWayFrame], RoleXY, Color.White);
                        break;
                    case Way.top:
                        batch.Draw(RoleTexture[0, RoleSportWayFrame], RoleXY, Color.White);
                        break;
                    case Way.righttop:
                        batch.Draw(RoleTexture[1, RoleSportWayFrame], RoleXY, Color.White);
                        break;
                    case Way.right:
                        batch.Draw(RoleTexture[2, RoleSportWayFrame], RoleXY, Color.White);
                        break;
                    case Way.rightbottom:
                        batch.Draw(RoleTexture[3, RoleSportWayFrame], RoleXY, Color.White);
                        break;
                    case Way.leftbottom:
                        batch.Draw(RoleTexture[5, RoleSportWayFrame], RoleXY, Color.White);
                        break;
                    case Way.left:
                        batch.Draw(RoleTexture[6, RoleSportWayFrame], RoleXY, Color.White);
                        break;
                    case Way.lefttop:
                        batch.Draw(RoleTexture[7, RoleSportWayFrame], RoleXY, Color.White);
                        break;
                }
            }
            else if (RoleNoncePlay == NoncePlay.RoleWarWay)
            {
                // Combat frames are drawn 27.5 px left of and 15 px above RoleXY.
                Vector2 Roxy = new Vector2(0, 0);
                Roxy.X = RoleXY.X - 27.5f;
                Roxy.Y = RoleXY.Y - 15;
                // The cast animation faces RoleWarWay, which is set together with RoleSportWay on
                // right-click, so the hero ends the cast facing the same way.
                switch (RoleWarWay)
                {
                    case Way.bottom:
                        batch.Draw(RoleWarWayTexture[4, RoleWarWayFrame], Roxy, Color.White);
                        break;
                    case Way.top:
                        batch.Draw(RoleWarWayTexture[0, RoleWarWayFrame], Roxy, Color.White);
                        break;
                    case Way.righttop:
                        batch.Draw(RoleWarWayTexture[1, RoleWarWayFrame], Roxy, Color.White);
                        break;
                    case Way.right:
                        batch.Draw(RoleWarWayTexture[2, RoleWarWayFrame], Roxy, Color.White);
                        break;
                    case Way.rightbottom:
                        batch.Draw(RoleWarWayTexture[3, RoleWarWayFrame], Roxy, Color.White);
                        break;
                    case Way.leftbottom:
                        batch.Draw(RoleWarWayTexture[5, RoleWarWayFrame], Roxy, Color.White);
                        break;
                    case Way.left:
                        batch.Draw(RoleWarWayTexture[6, RoleWarWayFrame], Roxy, Color.White);
                        break;
                    case Way.lefttop:
                        batch.Draw(RoleWarWayTexture[7, RoleWarWayFrame], Roxy, Color.White);
                        break;
                }

            }
            else if (RoleNoncePlay == NoncePlay.WarWar)
            {
                Vector2 Roxy = new Vector2(0, 0);
                Roxy.X = RoleXY.X - 27.5f;
                Roxy.Y = RoleXY.Y - 15;
                // The strike animation faces RoleWarWar, set on shift-click.
                switch (RoleWarWar)
                {
                    case Way.bottom:
                        batch.Draw(RoleWarWarTexture[4, RoleWarWarFrame], Roxy, Color.White);
                        break;
                    case Way.top:
                        batch.Draw(RoleWarWarTexture[0, RoleWarWarFrame], Roxy, Color.White);
                        break;
                    case Way.righttop:
                        batch.Draw(RoleWarWarTexture[1, RoleWarWarFrame], Roxy, Color.White);
                        break;
                    case Way.right:
                        batch.Draw(RoleWarWarTexture[2, RoleWarWarFrame], Roxy, Color.White);
                        break;
                    case Way.rightbottom:
                        batch.Draw(RoleWarWarTexture[3, RoleWarWarFrame], Roxy, Color.White);
                        break;
                    case Way.leftbottom:
                        batch.Draw(RoleWarWarTexture[5, RoleWarWarFrame], Roxy, Color.White);
                        break;
                    case Way.left:
                        batch.Draw(RoleWarWarTexture[6, RoleWarWarFrame], Roxy, Color.White);
                        break;
                    case Way.lefttop:
                        batch.Draw(RoleWarWarTexture[7, RoleWarWarFrame], Roxy, Color.White);
                        break;
                }

            }
            #endregion

            // A copy of the list is iterated, as in Update, so the loop stays valid if a spell's
            // Draw changes the list.
            foreach (WarMagic wm in GamePublicInfo.WarMagicList.ToArray())
            {
                wm.Draw(batch);
            }
        }

        /// <summary>
        /// Moves every live spell by CameraSportSpeed in the same sign as the camera change just
        /// made for RoleSportWay. Straight directions ignore strxy; diagonal ones shift only the
        /// axis named by "x" or "y".
        /// </summary>
        private void CameraMagicSport(string strxy)
        {
            foreach (WarMagic wm in GamePublicInfo.WarMagicList.ToArray())
            {
                // The sign must match RoleSport: walking up adds 5 to Camera.Y and so to spell Y,
                // walking right subtracts 5 from Camera.X and so from spell X.
                switch (RoleSportWay)
                {
                    case Way.top:
                        wm.MagicXy.Y += CameraSportSpeed;
                        wm.MagicRectangle.Y += CameraSportSpeed;
                        break;
                    case Way.righttop:
                        // On diagonals the two axes scroll in separate calls, so each call must
                        // touch just one axis or spells would move twice.
                        if (strxy == "y")
                        {
                            wm.MagicXy.Y += CameraSportSpeed;
                            wm.MagicRectangle.Y += CameraSportSpeed;
                        }
                        if (strxy == "x")
                        {
                            wm.MagicXy.X -= CameraSportSpeed;
                            wm.MagicRectangle.X -= CameraSportSpeed;
                        }
                        break;
                    case Way.right:
                        wm.MagicXy.X -= CameraSportSpeed;
                        wm.MagicRectangle.X -= CameraSportSpeed;
                        break;
                    case Way.rightbottom:
                        if (strxy == "y")
                        {
                            wm.MagicXy.Y -= CameraSportSpeed;
                            wm.MagicRectangle.Y -= CameraSportSpeed;
                        }
                        if (strxy == "x")
                        {
                            wm.MagicXy.X -= CameraSportSpeed;
                            wm.MagicRectangle.X -= CameraSportSpeed;
                        }
                        break;
                    case Way.bottom:
                        wm.MagicXy.Y -= CameraSportSpeed;
                        wm.MagicRectangle.Y -= CameraSportSpeed;
                        break;
                    case Way.leftbottom:
                        if (strxy == "y")
                        {
                            wm.MagicXy.Y -= CameraSportSpeed;
                            wm.MagicRectangle.Y -= CameraSportSpeed;
                        }
                        if (strxy == "x")
                        {
                            wm.MagicXy.X += CameraSportSpeed;
                            wm.MagicRectangle.X += CameraSportSpeed;
                        }
                        break;
                    case Way.left:
                        wm.MagicXy.X += CameraSportSpeed;
                        wm.MagicRectangle.X += CameraSportSpeed;
                        break;
                    case Way.lefttop:
                        if (strxy == "y")
                        {
                            wm.MagicXy.Y += CameraSportSpeed;
                            wm.MagicRectangle.Y += CameraSportSpeed;
                        }
                        if (strxy == "x")
                        {
                            wm.MagicXy.X += CameraSportSpeed;
                            wm.MagicRectangle.X += CameraSportSpeed;
                        }
                        break;

                }
            }
        }

        /// <summary>
        /// Pixel-level test of the hero against each scene object. ObjectRectangle and
        /// ObjectTextureData are read as parallel arrays with one entry per object; it returns at
        /// the first overlap and returns false when the array is empty.
        /// </summary>
        private bool RoleIntersect()
        {
            for (int i = 0; i < GamePublicInfo.ObjectRectangle.Length; i++)
            {
                // The hero always uses the same collision pixels, from the standing top-facing
                // frame loaded in the constructor.
                if (GamePublicInfo.IntersectPixels(RoleRectangle, RoleTextureData, GamePublicInfo.ObjectRectangle[i], GamePublicInfo.ObjectTextureData[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The if/else chain gives F1 priority over F2 and both priority over Left Shift: while F1
        /// or F2 is held, LeftShiftbool keeps its last value.
        /// </summary>
        private void KeyboardDown(KeyboardState ks)
        {
            #region 按F1、F2键选择法术魔法
            // Both spells currently use 20 for the flight and blast frame sizes; only the spell
            // type differs.
            if (ks.IsKeyDown(Keys.F1))
            {
                MagicFrameSize = 20;
                MagicBlastFrameSize = 20;
                NonceMagic = MagicType.languang;
            }
            else if (ks.IsKeyDown(Keys.F2))
            {
                MagicFrameSize = 20;
                MagicBlastFrameSize = 20;
                NonceMagic = MagicType.huoqiou;
            }
            #endregion
            #region 当左shidt键按下时
            else if (ks.IsKeyDown(Keys.LeftShift))
            {
                // Stays true for every tick Left Shift is held, so each left-click during that
                // time becomes a strike.
                LeftShiftbool = true;
            }
            else if (ks.IsKeyUp(Keys.LeftShift))
            {
                // Reached whenever F1, F2 and Left Shift are all up, so releasing shift always
                // restores click-to-walk.
                LeftShiftbool = false;
            }
            #endregion

        }
    }
}
