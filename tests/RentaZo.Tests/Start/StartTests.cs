using System.Linq;
using Infragistics.Win.UltraWinTree;
using RentaZo.Base_Classes;
using RentaZo.Tests.Login;
using Xunit;

namespace RentaZo.Tests.Start
{
    /// <summary>
    /// The start behind the licence check, as Main runs it in trial mode: the program's database setup,
    /// then the main window, which opens the demo database and shows its tree.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void TrialStartOpensTheMainWindowOnTheDemoTree()
        {
            ProgramDatabase.InTrialMainWindow(main =>
            {
                // The open database comes first (the rescue database follows once other tests filled it).
                UltraTreeNode root = main.utMainTree.Nodes.Cast<UltraTreeNode>().First();
                Assert.Equal(BLShared.DemoDatabaseName, root.Text);
                Assert.Contains(root.Nodes.Cast<UltraTreeNode>(), node => node.Text == "Compressor house");
            });
        }
    }
}
