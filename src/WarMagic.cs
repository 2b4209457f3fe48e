/*
 * Moves one animated spell projectile in fixed steps from its start point toward a target point,
 * then bursts it on impact or drops it on arrival. The constructor loads the flight and burst
 * frames and keeps the first flight frame's pixels as the collision mask. Update advances the
 * animation, steps the position along one of eight directions at most once per 16 ms, and checks
 * pixel collisions against shared scene objects and ogres. Draw renders whichever frame matches
 * the current state. The projectile removes itself from GamePublicInfo.WarMagicList when it
 * arrives or when its burst animation ends, so its lifetime is owned by that shared list.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Pritedex.NetGame
{
    public class WarMagic
    {
        /// <summary>
        /// Draw position of the sprite. It moves in step with MagicXyl and MagicRectangle, and on
        /// impact it alone is shifted back by the burst offsets.
        /// </summary>
        public Vector2 MagicXy = new Vector2(0, 0);
        /// <summary>
        /// Bounds used for the per-pixel collision test. Movement shifts it by the same amounts as
        /// MagicXy, but the impact shift is not applied to it, so it keeps the flight position.
        /// </summary>
        public Rectangle MagicRectangle;
        //Color类用于存储颜色数据
        public Color[] MagicTextureData;
        /// <summary>
        /// Flight animation frames, indexed by MagicFrame while flying; must hold at least one
        /// frame because the constructor reads element 0.
        /// </summary>
        public Texture2D[] MagicTexture;
        /// <summary>
        /// Burst animation frames, indexed by MagicFrame once the state is MagicBlast; element 0
        /// must exist for the offset calculation.
        /// </summary>
        public Texture2D[] MagicBlastTexture;
        /// <summary>
        /// Reference point compared with MouseRightDown both to steer each step and to decide
        /// arrival.
        /// </summary>
        public Vector2 MagicXyl = new Vector2(0, 0);//子弹左下角坐标
        /// <summary>
        /// Single frame counter shared by both animations; it is reset to 0 when the state switches
        /// to burst so the burst starts at its first frame.
        /// </summary>
        public int MagicFrame = 0;
        public int MagicFrameSize = 0;
        public int MagicBlastFrameSize = 0;
        /// <summary>
        /// Milliseconds collected since the last movement step; the step gate in Update compares it
        /// with 16 and clears it after a step.
        /// </summary>
        public int MagicSportMillisecond = 0;
        /// <summary>
        /// Integer value of the MagicType, used only as a folder name when loading textures.
        /// </summary>
        int NonceMagic;
        /// <summary>
        /// Pixels moved per step along a direction's main axis; sideways drift uses a fixed 3
        /// instead.
        /// </summary>
        int MagicSportSpeed = 10;
        private int BlastOffsetX, BlastOffsetY;
        /// <summary>
        /// Direction of travel. MWay.zero means idle: Update moves nothing and Draw shows no flight
        /// frame, and both arrival and impact set it back to zero.
        /// </summary>
        public MWay MagicWay = MWay.zero;
        /// <summary>
        /// Target point the projectile steers toward and stops at.
        /// </summary>
        public Point MouseRightDown = new Point(0, 0);
        NoncePlay MagicNoncePlay = NoncePlay.MagicSport;//当前子弹状态（飞行，破裂）

        /// <summary>
        /// Both frame counts must be at least 1: with 0 the texture arrays are empty and the reads
        /// of element 0 below throw.
        /// </summary>
        public WarMagic(ContentManager content, MagicType magicType, int magicFrameSize, int magicBlastFrameSize)
        {
            this.MagicFrameSize = magicFrameSize;
            this.MagicBlastFrameSize = magicBlastFrameSize;
            this.NonceMagic = (int)magicType;
            this.MagicTexture = new Texture2D[this.MagicFrameSize];
            this.MagicBlastTexture = new Texture2D[this.MagicBlastFrameSize];
            int i = 0;//初始化图像
            while (i < this.MagicFrameSize)
            {
                // Example: if (int)magicType is 3 and magicFrameSize is 4, this loads
                // "content\Magic\3\0" through "content\Magic\3\3".
                this.MagicTexture[i] = content.Load<Texture2D>("content\\Magic\\" + this.NonceMagic.ToString() + "\\" + i);
                i += 1;
            }
            //创建图像存储颜色数据，数组大小：文件的宽度*高度
            this.MagicTextureData = new Color[MagicTexture[0].Width * MagicTexture[0].Height];
            //将每个像素的颜色复制到所提供的数组中
            MagicTexture[0].GetData(MagicTextureData);
            i = 0;//初始化BLAST图像
            while (i < this.MagicBlastFrameSize)
            {
                // Same numbering scheme as the flight frames, under the MagicBlast folder; the
                // burst frame count can differ from the flight frame count.
                this.MagicBlastTexture[i] = content.Load<Texture2D>("content\\MagicBlast\\" + this.NonceMagic.ToString() + "\\" + i);
                i += 1;
            }
            // BlastOffsetX and BlastOffsetY are half the size difference between the burst frame
            // and the flight frame, so shifting MagicXy back by them centres the burst on the
            // projectile. Example: a 64x64 burst over a 32x32 flight frame gives BlastOffsetX =
            // BlastOffsetY = 16. A burst smaller than the flight frame gives negative offsets and
            // shifts the other way.
            this.BlastOffsetX = (MagicBlastTexture[0].Width - MagicTexture[0].Width) / 2;
            this.BlastOffsetY = (MagicBlastTexture[0].Height - MagicTexture[0].Height) / 2;
        }
        public void Update(GameTime gameTime)
        {
            // TimeSpan.Milliseconds is only the milliseconds component of the elapsed time, so a
            // frame that took 16.7 ms adds 16.
            this.MagicSportMillisecond += gameTime.ElapsedGameTime.Milliseconds;
            // The burst branch is not gated by the 16 ms timer, so the burst advances one frame on
            // every Update call. MagicWay is already zero here, so none of the movement branches
            // below run.
            if (this.MagicNoncePlay == NoncePlay.MagicBlast)//当前子弹破碎状态
            {
                // The counter climbs to MagicBlastFrameSize, where Draw stops drawing, and only
                // the following call removes the projectile. For 5 burst frames that is frames 0
                // through 4 drawn, one blank call, then removal.
                if (this.MagicFrame < this.MagicBlastFrameSize)
                {
                    this.MagicFrame += 1;//逐帧控制
                }
                else
                {
                    this.MagicNoncePlay = NoncePlay.MagicSport;//破碎动画完毕，重置，这是不必要的，因为子弹将被移除
                    GamePublicInfo.WarMagicList.Remove(this);
                }
            }
            // All eight direction branches share one shape: wait for the timer, test collision at
            // the current position, step and advance the frame, check arrival, then clear the
            // timer.
            if (this.MagicWay == MWay.top)
            {
                // With a steady 16 ms per frame, the first call reaches 16, which is not greater
                // than 16, and the second reaches 32, so a step happens on every second Update
                // call.
                if (this.MagicSportMillisecond > 16)
                {
                    // Collision is tested at the position from before this step, so a hit is found
                    // one step after the overlap begins.
                    if (!MagicIntersect())
                    {
                        // When the counter has reached MagicFrameSize it wraps to 0 in the else
                        // branch. That tick neither moves the projectile nor draws a flight frame.
                        if (this.MagicFrame < this.MagicFrameSize)
                        {
                            this.MagicFrame += 1;
                            // Upward travel is the main axis, at MagicSportSpeed per step. Steps
                            // are not clamped, so the last one can pass the target by up to 9
                            // pixels.
                            if (this.MouseRightDown.Y < this.MagicXyl.Y)//子弹Y坐标在上升过程中
                            {
                                this.MagicXyl.Y -= MagicSportSpeed; this.MagicXy.Y -= MagicSportSpeed; this.MagicRectangle.Y -= MagicSportSpeed;
                            }
                            // Sideways drift goes only toward a target on the right, at 3 pixels
                            // per step. Example: from (100,300) toward (130,200), ten steps give Y
                            // 200 and X 130, and both arrival conditions hold together.
                            if (this.MagicXyl.X < this.MouseRightDown.X)
                            {
                                this.MagicXyl.X += 3; this.MagicXy.X += 3; this.MagicRectangle.X += 3;
                            }
                        }
                        else
                        {
                            this.MagicFrame = 0;
                        }
                        // Arrival needs both axes at or past the target. A target to the left
                        // already satisfies the X half, so only Y decides arrival in that case.
                        if (this.MagicXyl.Y <= this.MouseRightDown.Y && this.MagicXyl.X >= this.MouseRightDown.X)
                        {
                            this.MagicFrame = 0;
                            this.MagicWay = MWay.zero;
                            // On arrival the projectile is removed at once, with no burst
                            // animation.
                            GamePublicInfo.WarMagicList.Remove(this);
                        }
                    }
                    else/*遇到物体*/
                    {
                        // On impact, clearing MagicWay stops all further movement, and the
                        // MagicBlast state makes the next Update run the burst branch.
                        this.MagicFrame = 0; this.MagicWay = MWay.zero;
                        // Centres the larger or smaller burst sprite over the flight sprite for
                        // drawing.
                        this.MagicXy.X -= BlastOffsetX; this.MagicXy.Y -= BlastOffsetY;
                        this.MagicNoncePlay = NoncePlay.MagicBlast;
                    }
                    // The timer is cleared rather than reduced by 16, so any extra time beyond the
                    // gate is dropped.
                    this.MagicSportMillisecond = 0;
                }
            }
            else if (this.MagicWay == MWay.bottom)
            {
                // Mirror of the upward branch: Y rises toward the target at full speed, and X
                // drifts right by 3 only when the target lies to the right.
                if (this.MagicSportMillisecond > 16)
                {
                    if (!MagicIntersect())
                    {
                        if (this.MagicFrame < this.MagicFrameSize)
                        {
                            this.MagicFrame += 1;
                            if (this.MouseRightDown.Y > this.MagicXyl.Y)//子弹Y坐标在下降过程中
                            {
                                this.MagicXyl.Y += MagicSportSpeed; this.MagicXy.Y += MagicSportSpeed; this.MagicRectangle.Y += MagicSportSpeed;
                            }
                            if (this.MagicXyl.X < this.MouseRightDown.X)
                            {
                                this.MagicXyl.X += 3; this.MagicXy.X += 3; this.MagicRectangle.X += 3;
                            }
                        }
                        else
                        {
                            this.MagicFrame = 0;
                        }
                        // Arrival needs Y at or below the target line and X at or past it; again a
                        // target to the left leaves only Y to decide.
                        if (this.MagicXyl.Y >= this.MouseRightDown.Y && this.MagicXyl.X >= this.MouseRightDown.X)
                        {
                            this.MagicFrame = 0;
                            this.MagicWay = MWay.zero;
                            GamePublicInfo.WarMagicList.Remove(this);
                        }
                    }
                    else/*遇到物体*/
                    {
                        this.MagicFrame = 0; this.MagicWay = MWay.zero;
                        this.MagicXy.X -= BlastOffsetX; this.MagicXy.Y -= BlastOffsetY;
                        this.MagicNoncePlay = NoncePlay.MagicBlast;
                    }
                    this.MagicSportMillisecond = 0;
                }
            }
            else if (this.MagicWay == MWay.left)
            {
                // Leftward travel: X falls by MagicSportSpeed, while Y drifts only downward by 3.
                // A target above the start never moves Y, and arrival then depends on X alone.
                if (this.MagicSportMillisecond > 16)
                {
                    if (!MagicIntersect())
                    {
                        if (this.MagicFrame < this.MagicFrameSize)
                        {
                            this.MagicFrame += 1;
                            if (this.MouseRightDown.Y > this.MagicXyl.Y)
                            {
                                this.MagicXyl.Y += 3; this.MagicXy.Y += 3; this.MagicRectangle.Y += 3;
                            }
                            if (this.MouseRightDown.X < this.MagicXyl.X)
                            {
                                this.MagicXyl.X -= MagicSportSpeed; this.MagicXy.X -= MagicSportSpeed; this.MagicRectangle.X -= MagicSportSpeed;
                            }
                        }
                        else
                        {
                            this.MagicFrame = 0;
                        }
                        // Example: from (300,100) toward (200,130), ten steps give X 200 and Y
                        // 130, meeting both conditions on the same step.
                        if (this.MagicXyl.Y >= this.MouseRightDown.Y && this.MagicXyl.X <= this.MouseRightDown.X)
                        {
                            this.MagicFrame = 0;
                            this.MagicWay = MWay.zero;
                            GamePublicInfo.WarMagicList.Remove(this);
                        }
                    }
                    else/*遇到物体*/
                    {
                        this.MagicFrame = 0; this.MagicWay = MWay.zero;
                        this.MagicXy.X -= BlastOffsetX; this.MagicXy.Y -= BlastOffsetY;
                        this.MagicNoncePlay = NoncePlay.MagicBlast;
                    }
                    this.MagicSportMillisecond = 0;
                }
            }
            else if (this.MagicWay == MWay.right)
            {
                // Rightward counterpart of the left branch, with the same downward-only 3-pixel
                // drift.
                if (this.MagicSportMillisecond > 16)
                {
                    if (!MagicIntersect())
                    {
                        if (this.MagicFrame < this.MagicFrameSize)
                        {
                            this.MagicFrame += 1;
                            if (this.MouseRightDown.Y > this.MagicXyl.Y)
                            {
                                this.MagicXyl.Y += 3; this.MagicXy.Y += 3; this.MagicRectangle.Y += 3;
                            }
                            if (this.MouseRightDown.X > this.MagicXyl.X)
                            {
                                this.MagicXyl.X += MagicSportSpeed; this.MagicXy.X += MagicSportSpeed; this.MagicRectangle.X += MagicSportSpeed;
                            }
                        }
                        else
                        {
                            this.MagicFrame = 0;
                        }
                        if (this.MagicXyl.Y >= this.MouseRightDown.Y && this.MagicXyl.X >= this.MouseRightDown.X)
                        {
                            this.MagicFrame = 0;
                            this.MagicWay = MWay.zero;
                            GamePublicInfo.WarMagicList.Remove(this);
                        }
                    }
                    else/*遇到物体*/
                    {
                        this.MagicFrame = 0; this.MagicWay = MWay.zero;
                        this.MagicXy.X -= BlastOffsetX; this.MagicXy.Y -= BlastOffsetY;
                        this.MagicNoncePlay = NoncePlay.MagicBlast;
                    }
                    this.MagicSportMillisecond = 0;
                }
            }
            else if (this.MagicWay == MWay.lefttop)
            {
                // The diagonal branches move both axes at full speed. When one axis reaches its
                // target it stops while the other keeps stepping, so the path bends into a
                // straight line for the remainder.
                if (this.MagicSportMillisecond > 16)
                {
                    if (!MagicIntersect())
                    {
                        if (this.MagicFrame < this.MagicFrameSize)
                        {
                            this.MagicFrame += 1;
                            if (this.MouseRightDown.Y < this.MagicXyl.Y)
                            {
                                this.MagicXyl.Y -= MagicSportSpeed; this.MagicXy.Y -= MagicSportSpeed; this.MagicRectangle.Y -= MagicSportSpeed;
                            }
                            if (this.MouseRightDown.X < this.MagicXyl.X)
                            {
                                this.MagicXyl.X -= MagicSportSpeed; this.MagicXy.X -= MagicSportSpeed; this.MagicRectangle.X -= MagicSportSpeed;
                            }
                        }
                        else
                        {
                            this.MagicFrame = 0;
                        }
                        // Arrival for up-left needs both coordinates at or beyond the target in
                        // the up and left directions.
                        if (this.MagicXyl.Y <= this.MouseRightDown.Y && this.MagicXyl.X <= this.MouseRightDown.X)
                        {
                            this.MagicFrame = 0;
                            this.MagicWay = MWay.zero;
                            GamePublicInfo.WarMagicList.Remove(this);
                        }
                    }
                    else/*遇到物体*/
                    {
                        this.MagicFrame = 0; this.MagicWay = MWay.zero;
                        this.MagicXy.X -= BlastOffsetX; this.MagicXy.Y -= BlastOffsetY;
                        this.MagicNoncePlay = NoncePlay.MagicBlast;
                    }
                    this.MagicSportMillisecond = 0;
                }
            }
            else if (this.MagicWay == MWay.righttop)
            {
                // Up-right diagonal: Y falls and X rises, each by MagicSportSpeed and each only
                // while still short of the target.
                if (this.MagicSportMillisecond > 16)
                {
                    if (!MagicIntersect())
                    {
                        if (this.MagicFrame < this.MagicFrameSize)
                        {
                            this.MagicFrame += 1;
                            if (this.MouseRightDown.Y < this.MagicXyl.Y)
                            {
                                this.MagicXyl.Y -= MagicSportSpeed; this.MagicXy.Y -= MagicSportSpeed; this.MagicRectangle.Y -= MagicSportSpeed;
                            }
                            if (this.MouseRightDown.X > this.MagicXyl.X)
                            {
                                this.MagicXyl.X += MagicSportSpeed; this.MagicXy.X += MagicSportSpeed; this.MagicRectangle.X += MagicSportSpeed;
                            }
                        }
                        else
                        {
                            this.MagicFrame = 0;
                        }
                        // Example: from (100,300) toward (150,200), five steps bring X to 150, Y
                        // keeps stepping alone to 200, and arrival happens after ten steps.
                        if (this.MagicXyl.Y <= this.MouseRightDown.Y && this.MagicXyl.X >= this.MouseRightDown.X)
                        {
                            this.MagicFrame = 0;
                            this.MagicWay = MWay.zero;
                            GamePublicInfo.WarMagicList.Remove(this);
                        }
                    }
                    else/*遇到物体*/
                    {
                        this.MagicFrame = 0; this.MagicWay = MWay.zero;
                        this.MagicXy.X -= BlastOffsetX; this.MagicXy.Y -= BlastOffsetY;
                        this.MagicNoncePlay = NoncePlay.MagicBlast;
                    }
                    this.MagicSportMillisecond = 0;
                }
            }
            else if (this.MagicWay == MWay.leftbottom)
            {
                // Down-left diagonal: Y rises and X falls, each at full speed until its own target
                // is passed.
                if (this.MagicSportMillisecond > 16)
                {
                    if (!MagicIntersect())
                    {
                        if (this.MagicFrame < this.MagicFrameSize)
                        {
                            this.MagicFrame += 1;
                            if (this.MouseRightDown.Y > this.MagicXyl.Y)
                            {
                                this.MagicXyl.Y += MagicSportSpeed; this.MagicXy.Y += MagicSportSpeed; this.MagicRectangle.Y += MagicSportSpeed;
                            }
                            if (this.MouseRightDown.X < this.MagicXyl.X)
                            {
                                this.MagicXyl.X -= MagicSportSpeed; this.MagicXy.X -= MagicSportSpeed; this.MagicRectangle.X -= MagicSportSpeed;
                            }
                        }
                        else
                        {
                            this.MagicFrame = 0;
                        }
                        if (this.MagicXyl.Y >= this.MouseRightDown.Y && this.MagicXyl.X <= this.MouseRightDown.X)
                        {
                            this.MagicFrame = 0;
                            this.MagicWay = MWay.zero;
                            GamePublicInfo.WarMagicList.Remove(this);
                        }
                    }
                    else/*遇到物体*/
                    {
                        this.MagicFrame = 0; this.MagicWay = MWay.zero;
                        this.MagicXy.X -= BlastOffsetX; this.MagicXy.Y -= BlastOffsetY;
                        this.MagicNoncePlay = NoncePlay.MagicBlast;
                    }
                    this.MagicSportMillisecond = 0;
                }
            }
            else if (this.MagicWay == MWay.rightbottom)
            {
                // Down-right diagonal: both coordinates rise at full speed until each reaches or
                // passes the target.
                if (this.MagicSportMillisecond > 16)
                {
                    if (!MagicIntersect())
                    {
                        if (this.MagicFrame < this.MagicFrameSize)
                        {
                            this.MagicFrame += 1;
                            if (this.MouseRightDown.Y > this.MagicXyl.Y)
                            {
                                this.MagicXyl.Y += MagicSportSpeed; this.MagicXy.Y += MagicSportSpeed; this.MagicRectangle.Y += MagicSportSpeed;
                            }
                            if (this.MouseRightDown.X > this.MagicXyl.X)
                            {
                                this.MagicXyl.X += MagicSportSpeed; this.MagicXy.X += MagicSportSpeed; this.MagicRectangle.X += MagicSportSpeed;
                            }
                        }
                        else
                        {
                            this.MagicFrame = 0;
                        }
                        if (this.MagicXyl.Y >= this.MouseRightDown.Y && this.MagicXyl.X >= this.MouseRightDown.X)
                        {
                            this.MagicFrame = 0;
                            this.MagicWay = MWay.zero;
                            GamePublicInfo.WarMagicList.Remove(this);
                        }
                    }
                    else/*遇到物体*/
                    {
                        this.MagicFrame = 0; this.MagicWay = MWay.zero;
                        this.MagicXy.X -= BlastOffsetX; this.MagicXy.Y -= BlastOffsetY;
                        this.MagicNoncePlay = NoncePlay.MagicBlast;
                    }
                    this.MagicSportMillisecond = 0;
                }
            }
        }
        /// <summary>
        /// No flight frame is drawn while idle or on the wrap tick when MagicFrame equals
        /// MagicFrameSize. The frame-count checks keep the array index in range in both states.
        /// </summary>
        public void Draw(SpriteBatch batch)
        {
            if (this.MagicNoncePlay == NoncePlay.MagicSport)//非碎裂状态
            {
                if (this.MagicWay != MWay.zero && this.MagicFrame < this.MagicFrameSize)
                {
                    batch.Draw(this.MagicTexture[MagicFrame], this.MagicXy, Color.White);
                }
            }
            else if (this.MagicNoncePlay == NoncePlay.MagicBlast && this.MagicFrame < this.MagicBlastFrameSize)//碎裂状态
            {
                // MagicXy already carries the burst offsets here, so the burst sprite is centred
                // on where the projectile hit.
                batch.Draw(this.MagicBlastTexture[MagicFrame], MagicXy, Color.White);
            }
        }
        /// <summary>
        /// Per-pixel test using the first flight frame's mask whatever frame is showing. Static
        /// objects come first, through the parallel ObjectRectangle and ObjectTextureData arrays by
        /// index, then every ogre, and the search returns true at the first overlap. With no
        /// objects and no ogres it returns false.
        /// </summary>
        private bool MagicIntersect()
        {
            for (int i = 0; i < GamePublicInfo.ObjectRectangle.Length; i++)
            {
                if (GamePublicInfo.IntersectPixels(this.MagicRectangle, this.MagicTextureData, GamePublicInfo.ObjectRectangle[i], GamePublicInfo.ObjectTextureData[i]))
                {
                    return true;
                }
            }
            for (int m = 0; m < GamePublicInfo.OgreList.Count; m++)
            {
                if (GamePublicInfo.IntersectPixels(this.MagicRectangle, this.MagicTextureData, GamePublicInfo.OgreList[m].RoleRectangle, GamePublicInfo.OgreList[m].RoleTextureData))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
