/*
 * Puts a 300 by 400 TaskPane on a shown host form and adds two Expandos 100 and 80 high. Every
 * added, removed, collapsed or expanded event is recorded as a string. Positions and heights are
 * checked against the theme: 12 padding and a 25 header height by default. The tests cover adding
 * during BeginInit/EndInit, refusing other controls, removing, collapsing and expanding,
 * animation, the classic and custom themes, and painting. xUnit builds a new instance for each
 * test, and Dispose closes and disposes the host.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRILIX.Windows.Controls.TaskBar;
using Xunit;

namespace EVRILIX.Tests
{
    public class TaskPaneTests : IDisposable
    {
        readonly Form host = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty, Size = new Size(400, 500) };
        readonly TaskPane pane = new TaskPane { Size = new Size(300, 400) };
        readonly Expando first = new Expando { Text = "اول", Height = 100 };
        readonly Expando second = new Expando { Text = "دوم", Height = 80 };
        readonly List<string> events = new List<string>();

        public TaskPaneTests()
        {
            host.Controls.Add(pane);
            host.Show();
            // The handlers are attached before any Expando is added, so events starts empty in
            // each test.
            pane.ExpandoAdded += e => events.Add("added " + e.Expando.Text);
            pane.ExpandoRemoved += e => events.Add("removed " + e.Expando.Text);
            // The event reads Collapsed, so it records the state after the change.
            pane.ExpandoStateChanged += e => events.Add((e.Expando.Collapsed ? "collapsed " : "expanded ") + e.Expando.Text);
        }

        public void Dispose()
        {
            host.Close();
            host.Dispose();
        }

        void AddBoth()
        {
            pane.Controls.Add(first);
            pane.Controls.Add(second);
        }

        [Fact]
        public void ExpandosStackByTheThemePadding()
        {
            AddBoth();

            // First sits at the padding, 12. Second sits at 12 + 100 + 12 = 124. Widths leave 12
            // on each side.
            Assert.Equal(new Point(12, 12), first.Location);
            Assert.Equal(new Point(12, 124), second.Location);
            Assert.Equal(pane.ClientSize.Width - 24, second.Width);
            Assert.Same(pane, first.TaskPane);
            Assert.Equal(new[] { "added اول", "added دوم" }, events);
        }

        [Fact]
        public void ExpandosAddedBetweenBeginInitAndEndInitStackInReverse()
        {
            pane.BeginInit();
            AddBoth();
            pane.EndInit();

            // Expandos added between BeginInit and EndInit stack in reverse: second at 12, first
            // at 12 + 80 + 12 = 104.
            Assert.Equal(12, second.Top);
            Assert.Equal(12 + 80 + 12, first.Top);
        }

        [Fact]
        public void OtherControlsAreRefused()
        {
            var button = new Button();

            // A Button is refused with InvalidCastException. It is not added and no event is
            // raised.
            Assert.Throws<InvalidCastException>(() => pane.Controls.Add(button));
            Assert.False(pane.Controls.Contains(button));
            Assert.Empty(events);
        }

        [Fact]
        public void RemovingAnExpandoRaisesExpandoRemovedAndClosesTheGap()
        {
            AddBoth();

            pane.Controls.Remove(first);

            Assert.Equal(12, second.Top);
            Assert.Equal("removed اول", events.Last());
            first.Collapsed = true;
            // A removed Expando no longer reports its state changes to the pane.
            Assert.DoesNotContain("collapsed اول", events);
        }

        [Fact]
        public void CollapseAndExpandChangeTheHeightsAndTheLayout()
        {
            AddBoth();
            events.Clear();

            pane.CollapseAll();
            Assert.Equal(25, first.Height);
            Assert.Equal(25, second.Height);
            // Collapsing shrinks each Expando to the 25 header height, so second moves to 12 + 25
            // + 12 = 49.
            Assert.Equal(12 + 25 + 12, second.Top);

            pane.CollapseAllButOne(second);
            Assert.Equal(25, first.Height);
            Assert.Equal(80, second.Height);

            pane.ExpandAll();
            Assert.Equal(100, first.Height);
            Assert.Equal(124, second.Top);

            // Collapse events come in pane order. Expanding second alone comes next, then only
            // first is expanded by ExpandAll.
            Assert.Equal(new[] { "collapsed اول", "collapsed دوم", "expanded دوم", "expanded اول" }, events);
        }

        [Fact]
        public void AnAnimatedCollapseStepsToTheHeaderHeight()
        {
            AddBoth();
            pane.Animate = true;

            first.Collapsed = true;
            // With Animate set, the height has not changed yet right after Collapsed is set.
            Assert.Equal(100, first.Height);
            Assert.True(pane.IsAnimating);
            var seen = new List<int>();
            DateTime end = DateTime.Now.AddSeconds(10);
            // Pumps messages for up to 10 s and records each height seen while the animation runs.
            while (pane.IsAnimating && DateTime.Now < end)
            {
                Application.DoEvents();
                seen.Add(first.Height);
                System.Threading.Thread.Sleep(5);
            }

            Assert.False(pane.IsAnimating);
            Assert.Equal(25, first.Height);
            Assert.Equal(12 + 25 + 12, second.Top);
            Assert.Contains(seen, h => h > 25 && h < 100);
            // OrderByDescending is a stable sort, so the list equals its sorted copy only if the
            // height never grew between steps.
            Assert.Equal(seen.OrderByDescending(h => h), seen);
        }

        [Fact]
        public void ThemesChangeTheGradientAndReachEveryExpando()
        {
            AddBoth();
            Color defaultStart = pane.GradientStartColor;

            pane.UseClassicTheme();
            Assert.Equal(SystemColors.Window, pane.GradientStartColor);
            Assert.NotEqual(defaultStart, pane.GradientStartColor);
            Assert.Equal(pane.GradientStartColor, second.SystemSettings.TaskPane.GradientStartColor);

            string path = Path.GetTempFileName();
            // The custom theme sets only these keys, and the line without "=" is also in the file.
            // Padding 5,6,7,8 puts first at (5,6) with a width 5 + 7 less than the client width.
            // Header.Height 30 becomes the collapsed height.
            File.WriteAllLines(path, new[] { "TaskPane.GradientStartColor=#102030", "TaskPane.Padding=5,6,7,8", "Header.Height=30", "no setting here" });
            pane.UseCustomTheme(path);
            File.Delete(path);
            Assert.Equal(Color.FromArgb(0x10, 0x20, 0x30), pane.GradientStartColor);
            // The end colour was not in the file and reads InactiveCaption.
            Assert.Equal(SystemColors.InactiveCaption, pane.GradientEndColor);
            Assert.Equal(new Point(5, 6), first.Location);
            Assert.Equal(pane.ClientSize.Width - 12, first.Width);
            // Both Expandos share one settings object.
            Assert.Same(first.SystemSettings, second.SystemSettings);
            first.Collapsed = true;
            Assert.Equal(30, first.Height);

            pane.UseDefaultTheme();
            Assert.Equal(defaultStart, pane.GradientStartColor);
            // The default theme restores the 12 padding.
            Assert.Equal(12, first.Left);
            Assert.Equal(defaultStart, first.SystemSettings.TaskPane.GradientStartColor);

            // The default theme follows a change of system colours, and the pane lays out again
            // afterwards.
            UI.Raise(pane, "OnSystemColorsChanged", EventArgs.Empty);
            Assert.Equal(defaultStart, second.SystemSettings.TaskPane.GradientStartColor);
            int layouts = 0;
            pane.Layout += (s, e) => layouts++;
            pane.PerformLayout();
            // One PerformLayout raises exactly one Layout event.
            Assert.Equal(1, layouts);
        }

        [Fact]
        public void AnExpandoPaintsItsHeaderInTheThemeColours()
        {
            // A standalone Expando, not on a pane, painted into a bitmap of its own size.
            var expando = new Expando { Text = "WWWWWWWW", Size = new Size(200, 100), BackColor = Color.White };
            using (var bitmap = new Bitmap(200, 100))
            {
                expando.DrawToBitmap(bitmap, new Rectangle(0, 0, 200, 100));
                Color header = expando.SystemSettings.Header.BackColor;
                Color text = expando.SystemSettings.Header.TextColor;

                // Pixel (199,1) lies in the header and must have the header colour. Pixel (100,60)
                // lies in the white body.
                Assert.Equal(header.ToArgb(), bitmap.GetPixel(199, 1).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(100, 60).ToArgb());
                bool lettered = false;
                // Some pixel in the top 25 rows must have the header text colour, which shows the
                // letters were drawn.
                for (int x = 0; x < 200; x++)
                    for (int y = 0; y < 25; y++)
                        lettered |= bitmap.GetPixel(x, y).ToArgb() == text.ToArgb();
                Assert.True(lettered);
            }
        }
    }
}
