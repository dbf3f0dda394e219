/*
 * Exercises FlyoutForm through the IFlyout interface and through the Win32 window style. The tests
 * check the styles a new form gets; showing, placing, fading and closing; and the rule that size
 * requests and active-state events are raised only when the value changes. A nested subclass makes
 * the protected active-state hook callable from the tests.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TaskbarDock.API.FlyoutServices;
using Xunit;

namespace TaskbarDock.API.Tests
{
    public class FlyoutFormTests
    {
        /// <summary>
        /// Reads the style bits straight from Win32, so the test checks what the created window
        /// actually carries, not only the form's properties.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern uint GetWindowLong(IntPtr hWnd, int nIndex);
        /// <summary>
        /// Index that selects the extended style of a window.
        /// </summary>
        internal const int GWL_EXSTYLE = -20;

        private class TestFlyout : FlyoutForm
        {
            public void SetActive(bool IsActive) { IsIsActiveUpdated(IsActive); }
        }

        [Fact]
        public void StylesAreFixedAtCreation()
        {
            using (TestFlyout form = new TestFlyout())
            {
                // The form is never shown, so these bits come from creation alone.
                uint exStyle = GetWindowLong(((IFlyout)form).WindowHandle, GWL_EXSTYLE);
                // One extended bit must be set and another must be clear, and the masks let every
                // other bit vary.
                Assert.Equal(0x80u, exStyle & 0x80u);
                Assert.Equal(0u, exStyle & 0x40000u);
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Assert.False(form.ShowInTaskbar);
                Assert.True(form.TopMost);
            }
        }

        [Fact]
        public void FlyoutIsShownHiddenPlacedAndClosedThroughIFlyout()
        {
            TestFlyout form = new TestFlyout();
            IFlyout flyout = form;
            bool closed = false;
            form.FormClosed += delegate { closed = true; };

            flyout.Visible = true;
            Assert.True(form.Visible);
            flyout.Bounds = new Rectangle(10, 20, 200, 150);
            Assert.Equal(new Rectangle(10, 20, 200, 150), form.Bounds);
            Assert.Equal(form.Bounds, flyout.Bounds);
            flyout.Opacity = 0.5;
            // The opacity is compared to two decimal places rather than exactly.
            Assert.Equal(0.5, form.Opacity, 2);
            flyout.Visible = false;
            Assert.False(form.Visible);

            flyout.Close();
            Assert.True(closed);
        }

        [Fact]
        public void SizeRequestIsRaisedOncePerNewSize()
        {
            using (TestFlyout form = new TestFlyout())
            {
                IFlyout flyout = form;
                int raised = 0;
                flyout.SizeChangeRequest += delegate(IFlyout Sender, Size NewSize) { raised++; };

                // Two equal requests followed by a new width: only the first of each distinct size
                // raises the event, while RequestedSize keeps the latest value.
                form.ContainerResizeRequest(new Size(300, 200));
                form.ContainerResizeRequest(new Size(300, 200));
                Assert.Equal(1, raised);
                Assert.Equal(new Size(300, 200), flyout.RequestedSize);

                form.ContainerResizeRequest(new Size(320, 200));
                Assert.Equal(2, raised);
            }
        }

        [Fact]
        public void IsActiveUpdatedIsRaisedOnlyOnAChange()
        {
            using (TestFlyout form = new TestFlyout())
            {
                IFlyout flyout = form;
                int raised = 0;
                flyout.IsActiveUpdated += delegate { raised++; };

                // The first false counts as a change, so a new flyout's recorded state is not
                // false; repeating the same value then raises nothing.
                form.SetActive(false);
                Assert.Equal(1, raised);
                Assert.False(flyout.IsActive);

                form.SetActive(false);
                Assert.Equal(1, raised);
            }
        }
    }
}
