using System.Linq;
using System.Windows.Forms;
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
            ProgramDatabase.Open();
            BLShared.IsTrialMode = true;
            Node.NodeBusinessLogic.IsRescueDBLoaded = false; // a start has loaded no tree yet (other tests have)
            try
            {
                using (MainForm main = new MainForm())
                {
                    main.Show();
                    Application.DoEvents();
                    // The open database comes first (the rescue database follows once other tests filled it).
                    UltraTreeNode root = main.utMainTree.Nodes.Cast<UltraTreeNode>().First();
                    Assert.Equal(BLShared.DemoDatabaseName, root.Text);
                    Assert.Contains(root.Nodes.Cast<UltraTreeNode>(), node => node.Text == "Compressor house");
                }
            }
            finally
            {
                BLShared.IsTrialMode = false;
            }
        }
    }
}
