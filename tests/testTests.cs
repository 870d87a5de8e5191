/*
 * Drives the test form through its menu and checks what reaches the screen. Each test shows a
 * fresh form, clicks a driver item and pumps the message loop so the core's timer draws frames,
 * then reads the client area back from the screen. Private fields of the line test, sprite test
 * and runner are read, and in one case set, by reflection. The core registers itself in the static
 * WMAIOBridge, so the fixture clears it after each test. A separate class runs the program's entry
 * point and clicks Exit from a timer.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WMAIO.Graphic;
using WMAIO.Graphic.Drivers;
using WMAIO.Graphic.Objects;
using WMAIOTest;
using Xunit;

// One display and one WMAIOBridge for all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WMAIOTest.Tests
{
    public class testTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own form.
        /// </summary>
        private test _form = new test();

        public testTests()
        {
            _form.Show();
            // Gives the form time to show and paint before anything reads the screen.
            pump(300);
        }

        public void Dispose()
        {
            // WMAIOBridge is static, so this keeps the next test from seeing this test's core.
            WMAIOBridge.core = null;
            _form.Dispose();
        }

        [Fact]
        public void startShowsDriverMenuAndHint()
        {
            Assert.Equal("test", _form.Text);
            Assert.Equal(new[] { "Driver", "Exit" }, texts(_form.Menu));
            Assert.Equal(new[] { "GDI", "OpenGL ES", "IImagingFactory" }, texts(_form.Menu.MenuItems[0]));
            // Rows 5 to 24 must hold over 50 dark pixels, which is taken as the hint text.
            using (Bitmap b = shot())
                Assert.True(count(b, 5, 25, c => c.GetBrightness() < 0.3) > 50, "no hint text");
        }

        [Theory]
        [InlineData(0, typeof(WMAIODriverGDI))]
        [InlineData(1, typeof(WMAIODriverOpenGL))]
        [InlineData(2, typeof(WMAIODriverIIMGFCTR))]
        public void driverRunsTheTestsOnTheForm(int item, Type driver)
        {
            pick(item);
            Assert.IsType(driver, WMAIOBridge.core.Driver);
            assertFramesComeOut();
        }

        [Fact]
        public void lineTestDriftsAndScatters()
        {
            pick(0);
            lineTest t = new lineTest();
            // The checks below read these same point objects after move and resetTest.
            WMAIOPoint[] p = (WMAIOPoint[])field(t, "_linePoints").GetValue(t);
            Assert.Equal(200, p.Length);
            Assert.Equal("Line draw test (200 points)", field(t, "_info").GetValue(t));
            int[] x = p.Select(q => q.x).ToArray();
            int[] y = p.Select(q => q.y).ToArray();
            // One move may shift each point by at most 5 pixels on each axis. x is then refreshed,
            // so the reset below is measured from the moved positions.
            t.move();
            for (int a = 0; a < p.Length; a++)
            {
                Assert.InRange(p[a].x - x[a], -5, 5);
                Assert.InRange(p[a].y - y[a], -5, 5);
                x[a] = p[a].x;
            }
            t.resetTest();
            // After a reset, at least one point must jump more than 5 pixels in x, and every y
            // must stay within the screen height.
            Assert.Contains(Enumerable.Range(0, p.Length), a => Math.Abs(p[a].x - x[a]) > 5);
            Assert.All(p, q => Assert.InRange(q.y, 0, WMAIOBridge.Screen.height));
        }

        [Fact]
        public void spritesFallAndRespawnPastTheBottom()
        {
            // A wide screen, so that a swapped width and height put the sprites wrong.
            _form.ClientSize = new Size(400, 150);
            pick(0);
            textureTest t = new textureTest();
            Assert.Equal("Sprite draw test (25 sprites)", field(t, "_info").GetValue(t));
            t.resetTest();
            WMAIOGraphicObject[] s = sprites(t);
            Assert.Equal(25, s.Length);
            Assert.All(s, o => Assert.InRange(o.Y, -20, WMAIOBridge.Screen.height));
            // On a 400x150 area, an X above 150 can only come from spreading the sprites across
            // the width.
            Assert.Contains(s, o => o.X > WMAIOBridge.Screen.height);
            int[] y = s.Select(o => o.Y).ToArray();
            t.move();
            // Those that fall past the bottom at once are reset.
            for (int a = 0; a < s.Length; a++)
                if (y[a] + 7 <= WMAIOBridge.Screen.height)
                    Assert.InRange(s[a].Y - y[a], 4, 7);
            // A hundred more falls of 4 to 7 pixels carry every sprite far past a 150-pixel
            // bottom, so each must have respawned to stay in range.
            for (int a = 0; a < 100; a++)
                t.move();
            Assert.All(s, o => Assert.InRange(o.Y, -20, WMAIOBridge.Screen.height));
        }

        [Fact]
        public void runnerStartsWithTheFirstTestAndStepsEvery20s()
        {
            pick(0);
            testRunner r = new testRunner();
            lineTest l = new lineTest();
            textureTest s = new textureTest();
            r.addTest(l);
            r.addTest(s);
            r.move();
            Assert.Same(l, field(r, "_currentTest").GetValue(r));
            // Backdating the start by 20001 ms makes the next move see more than 20 s elapsed, so
            // the runner steps on. The step after the last test returns to the first.
            field(r, "_startTicks").SetValue(r, Environment.TickCount - 20001);
            r.move();
            Assert.Same(s, field(r, "_currentTest").GetValue(r));
            Assert.All(sprites(s), o => Assert.InRange(o.Width, 20, 70));
            field(r, "_startTicks").SetValue(r, Environment.TickCount - 20001);
            r.move();
            Assert.Same(l, field(r, "_currentTest").GetValue(r));
        }

        [Fact]
        public void pickingADriverAgainDisposesTheRunningCore()
        {
            pick(0);
            WMAIOGraphicCore old = WMAIOBridge.core;
            probe p = new probe();
            old.addObject(p);
            // Picking a second driver must dispose the objects of the first core.
            pick(1);
            Assert.True(p.disposed);
            Assert.NotSame(old, WMAIOBridge.core);
            assertFramesComeOut();
        }

        private class probe : WMAIOdummyObj
        {
            public bool disposed = false;

            public override void Dispose()
            {
                disposed = true;
            }
        }

        private void pick(int item)
        {
            // PerformClick runs the item's handler at once. The pump then lets the new core's
            // timer draw frames.
            _form.Menu.MenuItems[0].MenuItems[item].PerformClick();
            pump(1000);
        }

        /// <summary>
        /// Black frames on the form, with the lines drifting between two looks.
        /// </summary>
        private void assertFramesComeOut()
        {
            using (Bitmap a = shot())
            {
                pump(300);
                using (Bitmap b = shot())
                {
                    // Over a quarter of the pixels must be exactly black, and over 100 must be
                    // strongly coloured. Two shots 300 ms apart must differ.
                    Assert.True(count(a, 0, a.Height, c => c.ToArgb() == Color.Black.ToArgb()) > a.Width * a.Height / 4, "no black frame");
                    Assert.True(count(a, 0, a.Height, c => c.GetSaturation() > 0.5) > 100, "no coloured lines");
                    Assert.NotEqual(pixels(a), pixels(b));
                }
            }
        }

        private Bitmap shot()
        {
            // CopyFromScreen reads the visible desktop, so this captures what the form actually
            // shows.
            Rectangle r = _form.RectangleToScreen(_form.ClientRectangle);
            Bitmap b = new Bitmap(r.Width, r.Height);
            using (Graphics g = Graphics.FromImage(b))
                g.CopyFromScreen(r.Location, Point.Empty, r.Size);
            return b;
        }

        private static int count(Bitmap b, int top, int bottom, Func<Color, bool> fits)
        {
            int n = 0;
            for (int y = top; y < bottom; y++)
                for (int x = 0; x < b.Width; x++)
                    if (fits(b.GetPixel(x, y)))
                        n++;
            return n;
        }

        private static int[] pixels(Bitmap b)
        {
            // Flattens the image row by row: with width 400, index 401 reads pixel (1, 1).
            return Enumerable.Range(0, b.Width * b.Height).Select(a => b.GetPixel(a % b.Width, a / b.Width).ToArgb()).ToArray();
        }

        private static string[] texts(Menu menu)
        {
            return menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray();
        }

        private static WMAIOGraphicObject[] sprites(textureTest t)
        {
            return ((IEnumerable)field(t, "_list").GetValue(t)).Cast<WMAIOGraphicObject>().ToArray();
        }

        private static FieldInfo field(object o, string name)
        {
            // Only non-public instance fields are found. A wrong name gives null, and the caller
            // then fails.
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        private static void pump(int ms)
        {
            // Handles messages every 5 ms until the time is up, so timer ticks and paints run
            // while the test waits.
            int end = Environment.TickCount + ms;
            while (Environment.TickCount < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }
    }

    public class programTests
    {
        [Fact]
        public void exitClosesTheWindowAndEndsTheProgram()
        {
            int ticks = 0;
            using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer())
            {
                // The first tick picks Exit; a second one, 5 s on, would end a program that Exit
                // left running.
                t.Interval = 1000;
                t.Tick += (s, e) =>
                {
                    t.Interval = 5000;
                    if (ticks++ == 0)
                        Application.OpenForms.Cast<Form>().Last().Menu.MenuItems[1].PerformClick();
                    else
                        Application.ExitThread();
                };
                t.Start();
                // Runs the program's Main on this thread. It returns only when its message loop
                // ends.
                typeof(test).Assembly.EntryPoint.Invoke(null, null);
            }
            // A count of 1 means Exit alone ended the loop. Had it not, the second tick would have
            // ended it and the count would be 2.
            Assert.Equal(1, ticks);
        }
    }
}
