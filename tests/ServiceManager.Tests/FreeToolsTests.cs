/*
 * Checks the free-tools panel. Deleting the tools.sdf marker makes each run a first start, in
 * which the window opens the panel at the background panel's size and shows the tools. Closing it
 * moves the label to the bottom panel and shrinks the panel to nothing, and clicking the label
 * opens it again. The right arrow pages through the tools, and three presses bring the first tool
 * back to its starting place.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ServiceManager.Tests
{
    public class FreeToolsTests
    {
        [Fact]
        public void FirstStartOpensTheShippedToolsAndTheLabelOpensThemAgain()
        {
            string marker = Path.Combine(Application.StartupPath, "tools.sdf");
            File.Delete(marker);
            Ui.Run(ui =>
            {
                var panel = ui.Get<transparentpanel>("morefreetoolspanel");
                var label = ui.Get<Label>("morefreetoolslabel");
                Size open = ui.Get<transparentpanel>("backgroundpanel").Size;
                // The marker appears once the window has finished its first-start handling, so the
                // sizes are only compared after that.
                ui.Until(() => File.Exists(marker));
                Assert.Equal(open, panel.Size);
                Assert.NotEqual("bottompanel", label.Parent.Name);
                Assert.Equal(new[] { "MIB Browser", "Ping Tool", "Port Scanner", "Subnet Calculator" },
                    ui.Get<transparentlabel[]>("ToolsLabel").Select(l => l.Text));

                ui.Call("morefreetoolscloselabel_Click", null, EventArgs.Empty);
                ui.Until(() => label.Parent.Name == "bottompanel");
                Assert.Equal(Size.Empty, panel.Size);

                ui.Call("morefreetoolslabel_Click", label, EventArgs.Empty);
                Assert.Equal(open, panel.Size);
                Assert.NotEqual("bottompanel", label.Parent.Name);
            });
        }

        [Fact]
        public void RightArrowCyclesThroughThePagesBackToTheFirst()
        {
            string marker = Path.Combine(Application.StartupPath, "tools.sdf");
            File.Delete(marker);
            Ui.Run(ui =>
            {
                ui.Until(() => File.Exists(marker));
                var right = ui.Get<transparentpicturebox>("rightarrow");
                var panel = ui.Get<transparentpanel>("ToolsPanel");
                var tools = ui.Get<transparentpicturebox[]>("Tools");
                int[] start = ui.Get<int[]>("startlocationarray");
                // The arrow is disabled while the tools move, so each press waits for it to be
                // enabled again.
                ui.Until(() => right.Enabled);
                for (int press = 0; press < 3; press++)
                {
                    ui.Call("rightarrow_MouseClick", right, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    ui.Until(() => right.Enabled);
                    // After each press some tool lies at the first starting position.
                    Assert.NotNull(panel.GetChildAtPoint(new Point(start[0] + 20, tools[0].Location.Y + 20)));
                }
                // After the third press the first tool is back at its own starting x.
                Assert.Equal(start[0], tools[0].Location.X);
            });
        }
    }
}
