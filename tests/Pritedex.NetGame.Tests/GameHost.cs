/*
 * Runs the tests' game work on one background thread and gives them a MainGame they can drive
 * frame by frame. Run queues an action that builds a TestGame, runs one frame so content loads,
 * hands the game to the test and disposes it, then rethrows any failure on the caller's thread.
 * TestGame's constructor resets the static GamePublicInfo state before that first frame, so only
 * the hero and ogres added while loading are present. Its helpers step Update and Draw directly,
 * send input to the hero's non-public handlers by name, and read or write fields of any
 * visibility.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Pritedex.NetGame.Tests
{
    /// <summary>
    /// Runs all game work of the tests on one thread: MonoGame keeps to the thread that first used GL.
    /// </summary>
    static class GameThread
    {
        /// <summary>
        /// The single consumer takes actions in the order Run adds them, so no two tests run game
        /// code at once.
        /// </summary>
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static GameThread()
        {
            // Background, so the endless consumer loop does not keep the test process alive.
            new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true }.Start();
        }

        public static void Run(Action<TestGame> test)
        {
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                // Failures are caught here, so the worker goes on serving later tests; a
                // TargetInvocationException from Call is unwrapped to the handler's own exception.
                work.Add(() =>
                {
                    try
                    {
                        using (var game = new TestGame())
                        {
                            game.RunOneFrame();
                            // RunOneFrame comes first, so LoadContent has already filled the map,
                            // RoleList and OgreList.
                            test(game);
                        }
                    }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e is TargetInvocationException t ? t.InnerException : e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            // Throw keeps the original stack trace.
            error?.Throw();
        }
    }

    /// <summary>
    /// MainGame as Program starts it, on fresh shared state, stepped with a fixed frame time.
    /// </summary>
    class TestGame : MainGame
    {
        /// <summary>
        /// The base constructor runs first, but LoadContent waits for RunOneFrame, after this
        /// reset.
        /// </summary>
        public TestGame()
        {
            GamePublicInfo.WarMagicList.Clear();
            GamePublicInfo.OgreList.Clear();
            GamePublicInfo.RoleList.Clear();
            GamePublicInfo.Camera = Vector2.Zero;
            GamePublicInfo.MouseLeftDown = Point.Zero;
            GamePublicInfo.MouseRightDown = Point.Zero;
            GamePublicInfo.RoleLife = 0;
        }

        /// <summary>
        /// Throws once a test has cleared RoleList.
        /// </summary>
        public MainRole Hero => GamePublicInfo.RoleList[0];

        /// <summary>
        /// One update and draw of 40 ms, enough for every animation to advance one frame.
        /// </summary>
        public void Step(int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                GameTime t = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(40));
                Update(t);
                Draw(t);
            }
        }

        /// <summary>
        /// Steps while going holds, at most 100 times; returns the steps taken.
        /// </summary>
        public int StepWhile(Func<bool> going)
        {
            int steps = 0;
            // going is checked before each step, so it is false on return unless the 100-step cap
            // stopped the loop.
            for (; steps < 100 && going(); steps++)
            {
                Step();
            }
            return steps;
        }

        /// <summary>
        /// Keeps only the first ogre, standing at (x,y) with the camera at 0.
        /// </summary>
        public Ogre OneOgreAt(int x, int y)
        {
            Ogre ogre = GamePublicInfo.OgreList[0];
            // With an empty list, the index above has already thrown.
            GamePublicInfo.OgreList.RemoveRange(1, GamePublicInfo.OgreList.Count - 1);
            ogre.RoleXY = new Vector2(x, y);
            ogre.RoleRectangle.Location = new Point(x, y);
            return ogre;
        }

        public void Click(int x, int y) => Call(Hero, "MouseLeftDown", Mouse(x, y, ButtonState.Pressed, ButtonState.Released));

        public void RightClick(int x, int y)
        {
            // A press and then a release make one full right click.
            Call(Hero, "MouseRightDown", Mouse(x, y, ButtonState.Released, ButtonState.Pressed));
            Call(Hero, "MouseRightDown", Mouse(x, y, ButtonState.Released, ButtonState.Released));
        }

        public void Press(params Keys[] keys) => Call(Hero, "KeyboardDown", new KeyboardState(keys));

        static MouseState Mouse(int x, int y, ButtonState left, ButtonState right) =>
            new MouseState(x, y, 0, left, ButtonState.Released, right, ButtonState.Released, ButtonState.Released);

        public static T Get<T>(object o, string field) => (T)Member(o, field).GetValue(o);

        public static void Set(object o, string field, object value) => Member(o, field).SetValue(o, value);

        static FieldInfo Member(object o, string field)
        {
            FieldInfo found = null;
            // GetField does not return a private field declared on a base type, so the search
            // climbs; TestGame's "map" is found on MainGame on the second pass.
            for (Type type = o.GetType(); found == null; type = type.BaseType)
            {
                found = type.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            }
            return found;
        }

        static void Call(object o, string method, object arg) =>
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new[] { arg });
    }
}
