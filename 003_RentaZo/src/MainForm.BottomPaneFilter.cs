/*
 * Lets the user filter the bottom pane's measurements tab: Ctrl+F on that tab shows the filter
 * panel and focuses its text box, and each text change reapplies the filter and refreshes the
 * pane's indicators. Both handlers do nothing while the main tree has no active node, and pass
 * exceptions to DisplayException.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;


namespace RentaZo
{
    public partial class MainForm : Form
    {
		#region UltraBottomPane

		private void txtDavFilter_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (utMainTree.ActiveNode == null) return;

				// Trimming means leading or trailing spaces alone never change the filter.
				FilterMeasurementList(txtDavFilter.Text.Trim());

				FilleBottomPaneIndicators(true);
			}
			catch (Exception ex)
			{
				DisplayException(ex, "txtDavFilter_TextChanged(object sender, EventArgs e)");
			}
		}

		private void utBottomPane_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// The filter opens only when a tree node is active, the key combination is Ctrl+F,
				// and the selected tab's key is "tpMeasurements".
				if (utMainTree.ActiveNode != null && e.KeyCode == Keys.F && e.Control && utBottomPane.SelectedTab.Key.Equals("tpMeasurements"))
				{
					pDavFilter.Visible = true;
					txtDavFilter.Focus();
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "utBottomPane_KeyDown(object sender, KeyEventArgs e)");
			}
		}

		#endregion
    }
}
