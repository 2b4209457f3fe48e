/*
 * Checks each job of the game end to end on a freshly loaded MainGame from GameThread.Run. Each
 * test sends input with Click, RightClick or Press, advances 40 ms steps with Step or StepWhile,
 * and reads private state by field name with TestGame.Get. StepWhile's return value serves as a
 * frame count where the number of steps is itself the rule being checked.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Pritedex.NetGame.Tests
{
    /// <summary>
    /// One test for each job of the game, through MainGame and its real content.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Start_shows_the_map_the_hero_and_the_ogres()
        {
            GameThread.Run(game =>
            {
                Assert.Equal(new Point(2000, 2000), GamePublicInfo.MapSize);
                // Slot 0 is a 227x227 piece at (300,300) on screen, the hero's own starting spot,
                // since the camera is still 0.
                Assert.Equal(new Rectangle(300, 300, 227, 227), GamePublicInfo.ObjectRectangle[0]);
                Assert.Equal(new Rectangle(700, 930, 91, 130), GamePublicInfo.ObjectRectangle[10]);
                Assert.Equal(new Vector2(300, 300), Assert.Single(GamePublicInfo.RoleList).RoleXY);
                Assert.NotEmpty(GamePublicInfo.OgreList);
                foreach (Ogre ogre in GamePublicInfo.OgreList)
                {
                    // Each of the three ogres starts at 50 life.
                    Assert.Equal(50, TestGame.Get<int>(ogre, "DrawOgreLife"));
                }
            });
        }

        [Fact]
        public void Walk_scrolls_the_map_toward_the_click_and_stands_at_the_end()
        {
            GameThread.Run(game =>
            {
                // A spell added by hand, with no flight, to watch it move with the camera.
                WarMagic resting = new WarMagic(game.Content, MagicType.languang, 20, 20) { MagicRectangle = new Rectangle(100, 100, 40, 40) };
                GamePublicInfo.WarMagicList.Add(resting);
                // A click 200 px right of the hero's (300,300) falls in the right region.
                game.Click(500, 340);
                var frames = new HashSet<int>();
                game.StepWhile(() =>
                {
                    frames.Add(TestGame.Get<int>(game.Hero, "RoleSportWayFrame"));
                    // The walk is over once MouseLeftDown is back to Point.Zero.
                    return GamePublicInfo.MouseLeftDown != Point.Zero;
                });
                Assert.Equal(Way.right, TestGame.Get<Way>(game.Hero, "RoleSportWay"));
                Assert.Equal(Point.Zero, GamePublicInfo.MouseLeftDown);
                Assert.Equal(-200, GamePublicInfo.Camera.X);
                // The hero stays at (300,300) on screen while the map scrolls: 300 - 500 = -200
                // for the camera.
                Assert.Equal(new Vector2(300, 300), game.Hero.RoleXY);
                // The resting spell shifts with the camera: 100 + (-200) = -100.
                Assert.Equal(-100, resting.MagicRectangle.X);
                Assert.Equal(13, TestGame.Get<int>(game.Hero, "RoleSportWayFrame"));
                // Every walking frame from 0 to 13 was shown, and frame 13 is the one left
                // standing.
                Assert.Equal(Enumerable.Range(0, 14), frames.OrderBy(f => f));
            });
        }

        [Fact]
        public void Walk_into_a_tree_trunk_ends_and_steps_back()
        {
            GameThread.Run(game =>
            {
                // A click below the hero, in the bottom region.
                game.Click(350, 550);
                game.StepWhile(() => GamePublicInfo.MouseLeftDown != Point.Zero);
                Assert.Equal(Point.Zero, GamePublicInfo.MouseLeftDown);
                // The camera stopped partway, short of the 240 px the click asked for.
                Assert.InRange(GamePublicInfo.Camera.Y, -150, -40);
                // The hero ends 10 px above its screen spot of 300, on both its position and its
                // box.
                Assert.Equal(290, game.Hero.RoleXY.Y);
                Assert.Equal(290, game.Hero.RoleRectangle.Y);
                Assert.Equal(13, TestGame.Get<int>(game.Hero, "RoleSportWayFrame"));
            });
        }

        [Fact]
        public void F1_and_F2_choose_the_spell_that_is_cast()
        {
            GameThread.Run(game =>
            {
                // F2 picks huoqiou, whose art folder is Magic\1.
                game.Press(Keys.F2);
                game.RightClick(200, 340);
                Assert.Equal(MagicType.huoqiou, TestGame.Get<MagicType>(game.Hero, "NonceMagic"));
                // ContentManager returns its cached texture for a loaded asset, so Same proves the
                // spell took folder 1's first frame.
                Assert.Same(game.Content.Load<Texture2D>("content\\Magic\\1\\0"), GamePublicInfo.WarMagicList.Last().MagicTexture[0]);
                game.Press(Keys.F1);
                game.RightClick(200, 340);
                Assert.Equal(MagicType.languang, TestGame.Get<MagicType>(game.Hero, "NonceMagic"));
                Assert.Same(game.Content.Load<Texture2D>("content\\Magic\\0\\0"), GamePublicInfo.WarMagicList.Last().MagicTexture[0]);
            });
        }

        [Fact]
        public void Cast_plays_its_frames_and_the_spell_flies_to_the_click()
        {
            GameThread.Run(game =>
            {
                // No ogre can stop the spell on its way.
                GamePublicInfo.OgreList.Clear();
                game.RightClick(200, 340);
                WarMagic spell = Assert.Single(GamePublicInfo.WarMagicList);
                Assert.Equal(MWay.left, spell.MagicWay);
                Assert.Equal(Way.left, TestGame.Get<Way>(game.Hero, "RoleWarWay"));
                // The cast lasts 9 steps before the hero leaves RoleWarWay.
                Assert.Equal(9, game.StepWhile(() => TestGame.Get<NoncePlay>(game.Hero, "RoleNoncePlay") == NoncePlay.RoleWarWay));
                Assert.True(spell.MagicXyl.X < 300);
                game.StepWhile(() => GamePublicInfo.WarMagicList.Count > 0);
                Assert.Empty(GamePublicInfo.WarMagicList);
                // Still MagicSport when removed: it left by arriving, not by bursting.
                Assert.Equal(NoncePlay.MagicSport, TestGame.Get<NoncePlay>(spell, "MagicNoncePlay"));
                Assert.True(spell.MagicXyl.X <= 0 && spell.MagicXyl.Y >= 310);
            });
        }

        [Fact]
        public void Spell_that_meets_a_tree_bursts_for_20_frames_and_goes()
        {
            GameThread.Run(game =>
            {
                GamePublicInfo.OgreList.Clear();
                // To the right, with ogres cleared, the spell meets a tree between X 600 and 699.
                game.RightClick(500, 340);
                WarMagic spell = GamePublicInfo.WarMagicList[0];
                game.StepWhile(() => TestGame.Get<NoncePlay>(spell, "MagicNoncePlay") != NoncePlay.MagicBlast);
                Assert.Equal(NoncePlay.MagicBlast, TestGame.Get<NoncePlay>(spell, "MagicNoncePlay"));
                Assert.InRange(spell.MagicXyl.X, 600, 699);
                // 21 steps while still listed: 20 burst frames, then the step that removes it.
                Assert.Equal(21, game.StepWhile(() => GamePublicInfo.WarMagicList.Contains(spell)));
            });
        }

        [Fact]
        public void Left_shift_with_a_click_strikes_toward_it_without_walking()
        {
            GameThread.Run(game =>
            {
                // At the map's left edge the hero walks away from (300,300) on screen; the strike
                // stops that walk and faces the click as seen from the hero.
                game.Click(200, 340);
                // Five steps of a walk with the camera at 0 move the hero itself left on screen.
                game.Step(5);
                Vector2 stop = game.Hero.RoleXY;
                Assert.True(stop.X < 300);
                game.Press(Keys.LeftShift);
                // 90 px above the hero's (300,300) and 10 px right of where it stopped: the top
                // region.
                game.Click((int)stop.X + 10, 250);
                Assert.Equal(Way.top, TestGame.Get<Way>(game.Hero, "RoleWarWar"));
                var frames = new List<int>();
                game.StepWhile(() =>
                {
                    frames.Add(TestGame.Get<int>(game.Hero, "RoleWarWarFrame"));
                    return TestGame.Get<NoncePlay>(game.Hero, "RoleNoncePlay") == NoncePlay.WarWar;
                });
                // Frames read before each step: 0 to 11 while striking, then 0 once it ends, 13
                // readings in all.
                Assert.Equal(Enumerable.Range(0, 12).Append(0), frames);
                Assert.Equal(Point.Zero, GamePublicInfo.MouseLeftDown);
                game.Step(5);
                // The strike dropped the pending click, so the hero neither resumes the walk nor
                // moves.
                Assert.Equal(stop, game.Hero.RoleXY);
                Assert.Equal(13, TestGame.Get<int>(game.Hero, "RoleSportWayFrame"));
            });
        }

        [Fact]
        public void Chess_piece_cycles_its_22_frames()
        {
            GameThread.Run(game =>
            {
                InitializeMap map = TestGame.Get<InitializeMap>(game, "map");
                int first = TestGame.Get<int>(map, "SceneSportFrame");
                for (int i = 1; i <= 23; i++)
                {
                    game.Step();
                    // The counter rises by one each step and wraps to 0 after 22, so 23 steps
                    // bring it back to where it started.
                    Assert.Equal((first + i) % 23, TestGame.Get<int>(map, "SceneSportFrame"));
                }
            });
        }

        [Fact]
        public void Ogres_wander_from_their_own_spots()
        {
            GameThread.Run(game =>
            {
                // No two ogres share a starting spot.
                Assert.Equal(GamePublicInfo.OgreList.Count, GamePublicInfo.OgreList.Select(o => o.RoleXY).Distinct().Count());
                Ogre ogre = game.OneOgreAt(50, 50);
                game.Step(30);
                Assert.NotEqual(new Vector2(50, 50), ogre.RoleXY);
                // The box follows the position, cut to whole pixels.
                Assert.Equal(new Point((int)ogre.RoleXY.X, (int)ogre.RoleXY.Y), ogre.RoleRectangle.Location);
                Vector2 end = TestGame.Get<Vector2>(ogre, "RoleEndPointXY");
                Assert.InRange(end.X, 0, 1999);
                Assert.InRange(end.Y, 0, 1999);

                // From the map's middle, with no hero and no scenery in the way, a walk in any
                // direction stops at its end point: on a straight walk, or on the diagonal's
                // shorter axis, the ogre has covered the distance to it within one step.
                GamePublicInfo.RoleList.Clear();
                ogre = game.OneOgreAt(1000, 1000);
                // Clearing the flag makes the next step choose a new end point.
                TestGame.Set(ogre, "NewRoleEndPointXYbool", false);
                // Draw refills the scenery bounds each frame, so they are cleared again before
                // every step below.
                System.Array.Clear(GamePublicInfo.ObjectRectangle);
                game.Step();
                Vector2 distance = TestGame.Get<Vector2>(ogre, "RoleEndPointXY");
                // The walk is over once the flag is false again; 700 steps bound the wait.
                for (int i = 0; i < 700 && TestGame.Get<bool>(ogre, "NewRoleEndPointXYbool"); i++)
                {
                    System.Array.Clear(GamePublicInfo.ObjectRectangle);
                    game.Step();
                }
                Vector2 walked = ogre.RoleXY - new Vector2(1000, 1000);
                // A 3 px margin on either axis allows for the last step's size.
                Assert.True(System.Math.Abs(System.Math.Abs(walked.X) - distance.X) <= 3 || System.Math.Abs(System.Math.Abs(walked.Y) - distance.Y) <= 3,
                    TestGame.Get<Way>(ogre, "RoleSportWay") + ": walked " + walked + " of " + distance);
            });
        }

        [Fact]
        public void Ogre_touching_the_hero_stands_and_drains_its_life()
        {
            GameThread.Run(game =>
            {
                // At (310,310) the ogre overlaps the hero at (300,300).
                Ogre ogre = game.OneOgreAt(310, 310);
                GamePublicInfo.RoleLife = 100;
                game.Step(3);
                // One life per step: 100 - 3 = 97, with the ogre not moving.
                Assert.Equal(97, GamePublicInfo.RoleLife);
                Assert.Equal(new Vector2(310, 310), ogre.RoleXY);
            });
        }

        [Fact]
        public void Spell_bursting_on_an_ogre_takes_one_life_each_5_updates()
        {
            GameThread.Run(game =>
            {
                // Touching the hero keeps the ogre still, in the spell's way.
                Ogre ogre = game.OneOgreAt(250, 300);
                // The click lies past the ogre, so the spell flies through it.
                game.RightClick(200, 340);
                game.Step(25);
                Assert.Empty(GamePublicInfo.WarMagicList);
                // Within 25 steps the spell is gone and the ogre is down from 50 to 46.
                Assert.Equal(46, TestGame.Get<int>(ogre, "DrawOgreLife"));
            });
        }
    }
}
