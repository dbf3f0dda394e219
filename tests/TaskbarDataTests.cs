/*
 * Checks the static TaskbarData: which Orientation each Edge gives and when EdgeChanged fires.
 * Because the state is static and shared across tests, each test sets the edge it starts from.
 */
using System.Windows.Forms;
using Xunit;

namespace TaskbarDock.API.Tests
{
    public class TaskbarDataTests
    {
        [Fact]
        public void SideEdgesAreVerticalAndTopAndBottomAreHorizontal()
        {
            TaskbarData.Edge = DockStyle.Left;
            Assert.Equal(Orientation.Vertical, TaskbarData.Orientation);
            TaskbarData.Edge = DockStyle.Right;
            Assert.Equal(Orientation.Vertical, TaskbarData.Orientation);
            TaskbarData.Edge = DockStyle.Top;
            Assert.Equal(Orientation.Horizontal, TaskbarData.Orientation);
            TaskbarData.Edge = DockStyle.Bottom;
            Assert.Equal(Orientation.Horizontal, TaskbarData.Orientation);
        }

        [Fact]
        public void EdgeChangedFiresOnAChangeAndNotForTheSameEdge()
        {
            // Starting at Bottom makes the move to Top a real change, whatever edge an earlier
            // test left behind.
            TaskbarData.Edge = DockStyle.Bottom;
            int fired = 0;
            MethodInvoker count = delegate { fired++; };
            TaskbarData.EdgeChanged += count;
            try
            {
                TaskbarData.Edge = DockStyle.Top;
                Assert.Equal(1, fired);
                TaskbarData.Edge = DockStyle.Top;
                Assert.Equal(1, fired);
            }
            finally
            {
                // Removing the handler stops this counter from running on later edge changes,
                // since the static event outlives the test.
                TaskbarData.EdgeChanged -= count;
            }
        }
    }
}
