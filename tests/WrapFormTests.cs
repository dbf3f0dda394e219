/*
 * Checks Wrappers.WrapForm and FlyoutFormWrapper.FromWindow, which make a plain Form usable as an
 * IFlyout. The tests cover the styles set on the wrapped form and the forwarding of visibility,
 * bounds, opacity and close to that form. They also check that the popup setup and teardown calls
 * reach a form that implements IFlyoutInitalizable.
 */
using System.Drawing;
using System.Windows.Forms;
using TaskbarDock.API.FlyoutServices;
using Xunit;

namespace TaskbarDock.API.Tests
{
    public class WrapFormTests
    {
        private class InitalizableForm : Form, IFlyoutInitalizable
        {
            /// <summary>
            /// Each counter shows that a popup call passed through the wrapper reaches the form
            /// exactly once.
            /// </summary>
            public int Initalized, Uninitalized;
            public void PopupInitalize() { Initalized++; }
            public void PopupUninitalize() { Uninitalized++; }
        }

        [Fact]
        public void WrappedFormIsStyledAndReachedThroughIFlyout()
        {
            InitalizableForm form = new InitalizableForm();
            bool closed = false;
            form.FormClosed += delegate { closed = true; };

            IFlyout flyout = Wrappers.WrapForm(form);

            Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            Assert.Equal(FormStartPosition.Manual, form.StartPosition);
            // A wrapper made by WrapForm reports itself as its own root.
            Assert.Same(flyout, ((IFlyoutWrapper)flyout).RootFlyout);

            ((IFlyoutInitalizable)flyout).PopupInitalize();
            flyout.Visible = true;
            Assert.True(form.Visible);
            flyout.Bounds = new Rectangle(30, 40, 250, 120);
            Assert.Equal(new Rectangle(30, 40, 250, 120), form.Bounds);
            flyout.Opacity = 0.75;
            Assert.Equal(0.75, form.Opacity, 2);
            flyout.Visible = false;
            Assert.False(form.Visible);
            ((IFlyoutInitalizable)flyout).PopupUninitalize();
            Assert.Equal(1, form.Initalized);
            Assert.Equal(1, form.Uninitalized);

            flyout.Close();
            Assert.True(closed);
        }

        [Fact]
        public void FromWindowWrapsAFormThatIsNotAFlyout()
        {
            Form form = new Form();
            // The type and method are looked up by name, so renaming either one fails only when
            // this test runs; FromWindow is static, hence the null target.
            IFlyout flyout = (IFlyout)typeof(Wrappers).Assembly.GetType("TaskbarDock.API.FlyoutServices.FlyoutFormWrapper")
                .GetMethod("FromWindow").Invoke(null, new object[] { form });

            flyout.Bounds = new Rectangle(10, 20, 200, 100);
            Assert.Equal(new Rectangle(10, 20, 200, 100), form.Bounds);
            // The flyout is never closed here, so the form is disposed directly.
            form.Dispose();
        }
    }
}
