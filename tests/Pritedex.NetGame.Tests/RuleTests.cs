/*
 * Checks single rules that the game's jobs depend on, each on a freshly loaded game from
 * GameThread.Run. The theories feed one rule several inputs: the eight click regions, both camera
 * limits and five spell directions. The facts pin exact numbers, such as the tree 8 bounds, how an
 * ogre's life runs down and its death frames, and the cast frames that follow a strike.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Pritedex.NetGame.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: click regions, camera limits, spell arrival, ogre life,
    /// and the slips once seen in them.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Each point lies well inside one of the eight regions around the hero at (300,300); for
        /// example, (100,100) is left of and above it, so lefttop.
        /// </summary>
        [Theory]
        [InlineData(350, 100, Way.top)]
        [InlineData(350, 500, Way.bottom)]
        [InlineData(100, 350, Way.left)]
        [InlineData(500, 350, Way.right)]
        [InlineData(100, 100, Way.lefttop)]
        [InlineData(500, 100, Way.righttop)]
        [InlineData(100, 500, Way.leftbottom)]
        [InlineData(500, 500, Way.rightbottom)]
        public void A_click_walks_toward_the_region_it_falls_in(int x, int y, Way expected)
        {
            GameThread.Run(game =>
            {
                game.Click(x, y);
                Assert.Equal(expected, TestGame.Get<Way>(game.Hero, "RoleSportWay"));
                // The click stays pending in MouseLeftDown while the walk runs.
                Assert.Equal(new Point(x, y), GamePublicInfo.MouseLeftDown);
            });
        }

        [Theory]
        [InlineData(-1200, 420)] // the map's right edge is showing: the hero walks right on screen
        [InlineData(0, 200)]     // the map's left edge is showing: the hero walks left on screen
        public void At_the_camera_limit_the_hero_walks_instead_of_the_map(int cameraX, int clickX)
        {
            GameThread.Run(game =>
            {
                GamePublicInfo.Camera.X = cameraX;
                // One step runs with the new camera before the click is sent.
                game.Step();
                game.Click(clickX, 340);
                game.StepWhile(() => GamePublicInfo.MouseLeftDown != Point.Zero);
                Assert.Equal(cameraX, GamePublicInfo.Camera.X);
                // The hero walks on screen to the clicked X, 420 or 200, while the camera holds
                // its limit.
                Assert.Equal(clickX, game.Hero.RoleXY.X);
                Assert.Equal(clickX, game.Hero.RoleRectangle.X);
            });
        }

        [Theory]
        [InlineData(350, 100)] // top
        [InlineData(350, 500)] // bottom
        [InlineData(100, 100)] // lefttop
        [InlineData(500, 100)] // righttop
        [InlineData(100, 500)] // leftbottom
        public void A_spell_is_removed_when_it_reaches_its_target(int x, int y)
        {
            GameThread.Run(game =>
            {
                GamePublicInfo.OgreList.Clear();
                game.RightClick(x, y);
                WarMagic spell = GamePublicInfo.WarMagicList[0];
                // One step later the spell is still listed, so it is not removed at launch.
                game.Step();
                Assert.Contains(spell, GamePublicInfo.WarMagicList);
                game.StepWhile(() => GamePublicInfo.WarMagicList.Count > 0);
                Assert.Empty(GamePublicInfo.WarMagicList);
                // Still MagicSport, so it was removed on arriving, not by bursting.
                Assert.Equal(NoncePlay.MagicSport, TestGame.Get<NoncePlay>(spell, "MagicNoncePlay"));
                // It ends within 10 px of the clicked point on each axis.
                Assert.InRange(spell.MagicXyl.X - spell.MouseRightDown.X, -10, 10);
                Assert.InRange(spell.MagicXyl.Y - spell.MouseRightDown.Y, -10, 10);
            });
        }

        [Fact]
        public void An_ogre_under_a_spell_loses_its_50_life_then_dies_in_19_frames()
        {
            GameThread.Run(game =>
            {
                // Touching the hero keeps the ogre still under a spell that rests there.
                Ogre ogre = game.OneOgreAt(310, 310);
                // The spell's box (320,320,40,40) lies over the ogre and never moves.
                GamePublicInfo.WarMagicList.Add(new WarMagic(game.Content, MagicType.languang, 20, 20) { MagicRectangle = new Rectangle(320, 320, 40, 40) });
                game.Step(5);
                // Five steps take one life: 50 to 49.
                Assert.Equal(49, TestGame.Get<int>(ogre, "DrawOgreLife"));
                game.Step(245);
                // 250 steps in all take the full 50 lives at one per 5 steps.
                Assert.Equal(0, TestGame.Get<int>(ogre, "DrawOgreLife"));
                // At 0 life the ogre keeps walking state for this step; dying starts on the next.
                Assert.Equal(NoncePlay.RoleSportWay, TestGame.Get<NoncePlay>(ogre, "RoleNoncePlay"));
                game.Step();
                Assert.Equal(NoncePlay.Die, TestGame.Get<NoncePlay>(ogre, "RoleNoncePlay"));
                game.Step(18);
                // After 18 dying steps DieFrame is 18; one more removes the ogre, 19 frames
                // counting the first.
                Assert.Equal(18, TestGame.Get<int>(ogre, "DieFrame"));
                game.Step();
                Assert.Empty(GamePublicInfo.OgreList);
            });
        }

        [Fact]
        public void An_ogre_walking_into_a_tree_steps_back_and_picks_a_new_end_point()
        {
            GameThread.Run(game =>
            {
                // Two pixels into tree 9 at (1500,1000), walking right toward a far end point.
                Ogre ogre = game.OneOgreAt(1422, 1050);
                TestGame.Set(ogre, "RoleSportWay", Way.right);
                TestGame.Set(ogre, "RoleEndPointXY", new Vector2(1999, 1050));
                TestGame.Set(ogre, "NewRoleEndPointXYbool", true);
                game.Step();
                // 1422 - 3 = 1419: the ogre steps back out of the trunk, on both position and box.
                Assert.Equal(1419, ogre.RoleXY.X);
                Assert.Equal(1419, ogre.RoleRectangle.X);
                // False is the state that makes an ogre pick a new end point on its next step, as
                // the wandering test shows.
                Assert.False(TestGame.Get<bool>(ogre, "NewRoleEndPointXYbool"));
            });
        }

        [Fact]
        public void Tree_8_collides_where_it_is_drawn()
        {
            GameThread.Run(game =>
            {
                // With the camera at 0, the bounds match tree 8's drawn spot on the map.
                Assert.Equal(new Rectangle(500, 900, 227, 227), GamePublicInfo.ObjectRectangle[8]);
            });
        }

        [Fact]
        public void A_cast_after_a_strike_plays_its_frames_from_0()
        {
            GameThread.Run(game =>
            {
                GamePublicInfo.OgreList.Clear();
                game.Press(Keys.LeftShift);
                game.Click(200, 340);
                // 12 steps play the 12 strike frames, leaving the hero back in walking state.
                game.Step(12);
                Assert.Equal(NoncePlay.RoleSportWay, TestGame.Get<NoncePlay>(game.Hero, "RoleNoncePlay"));
                game.RightClick(200, 340);
                // Select is lazy; ToArray runs the nine steps in order, reading the cast frame
                // after each.
                var frames = Enumerable.Range(0, 9).Select(i => { game.Step(); return TestGame.Get<int>(game.Hero, "RoleWarWayFrame"); });
                // The cast starts again from frame 0, not from the strike's last frame, and wraps
                // to 0 after 8.
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 0 }, frames.ToArray());
            });
        }
    }
}
