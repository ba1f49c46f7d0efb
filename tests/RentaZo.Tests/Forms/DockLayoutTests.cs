using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.DomainGraphs;
using RentaZo.Node;
using RentaZo.Tests.Login;
using Xunit;

namespace RentaZo.Tests.Forms
{
    /// <summary>The main window's dock layout (top, bottom and right panes around the document area) in a trial start.</summary>
    public class DockLayoutTests
    {
        [Fact]
        public void APaneHiddenInTheViewMenuStaysHiddenAfterARestart()
        {
            try
            {
                // View > Right pane, then exit: FormClosing saves the dock layout and checks what was saved.
                ProgramDatabase.InTrialMainWindow(main =>
                {
                    main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.OfType<ToolStripItem>())
                        .Single(item => item.Name == "rightPaneToolStripMenuItem").PerformClick();
                    main.Close();
                });
                ProgramDatabase.InTrialMainWindow(restarted =>
                {
                    Assert.True(restarted.udmDocManager.ControlPanes["dRightPane"].Closed);
                    Assert.False(restarted.udmDocManager.ControlPanes["dBotPane"].Closed);
                });
            }
            finally
            {
                File.Delete(BLShared.UserDockConfigFileName);
            }
        }

        [Fact]
        public void AGraphOpenedWithTheTopAndBottomPanesShownHasRoomInTheWindow()
        {
            ProgramDatabase.InTrialMainWindow(main =>
            {
                // The basic trending graph of the demo's "Pump 1 bearing", opened as the tree's and the grid's menus open it.
                NodeBase demo = new NodeBusinessLogic().RetrieveEntireDatabase((int)BLShared.CurrentDatabaseID);
                NodeBase point = demo.ChildNodes.Single().ChildNodes.Single().ChildNodes.Single(n => n.NodeName == "Pump 1 bearing");
                main.utMainTree.ActiveNode = main.utMainTree.Nodes[0];
                typeof(MainForm).GetMethod("LoadGraph", BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new[] { typeof(int), typeof(DomainGraphBusinessLogic.DomainGraphs), typeof(frmDynamicTrending.SpecialFFTFunction) }, null)
                    .Invoke(main, new object[] { (int)point.NodeID, DomainGraphBusinessLogic.DomainGraphs.None, frmDynamicTrending.SpecialFFTFunction.None });
                Application.DoEvents();
                Form graph = main.ActiveMdiChild;
                int height = graph.Height;
                graph.Close();
                Assert.IsType<Basic_Trending.frmStaticTrending>(graph);
                Assert.InRange(height, main.ClientSize.Height / 5, main.ClientSize.Height);
            });
        }
    }
}
