/*
 * Builds a descriptive string for the trending form and stores it in the form's Tag. With no
 * overlay categories, it asks NodeBusinessLogic for the main node's full path; otherwise it joins
 * the main and overlay node names with slashes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using RentaZo.Node;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Drawing.Imaging;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace RentaZo.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        /// <summary>
        /// Reads _GraphManager's main category and overlay list, so both must be non-null or the
        /// call ends in a GARRALIAException.
        /// </summary>
        public void CreateToolTip()
        {
            try
            {
                NodeBusinessLogic nbl = new NodeBusinessLogic();
                string returnValue = string.Empty;

                // Only one node displayed
                if (_GraphManager.OverlayCategoryList.Count == 0)
                {
                    returnValue = nbl.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.NodeID));
                }
                // Multiple nodes displayed
                else
                {
                    List<string> strlstNodes = new List<string>();
                    // The main category name always comes first, followed by the overlays in list
                    // order.
                    strlstNodes.Add(_GraphManager.MainCategory.NodeName);

                    for (int i = 0; i < _GraphManager.OverlayCategoryList.Count; i++)
                    {
                        strlstNodes.Add(_GraphManager.OverlayCategoryList[i].NodeName);
                    }
                    // For example, main "Pump" with overlays "Flow" and "Temp" gives
                    // "Pump/Flow/Temp".
                    returnValue = String.Join("/", strlstNodes.ToArray());
                }

                // Each successful call replaces any earlier Tag value.
                this.Tag = returnValue;
            }
            catch (Exception ex)
            {
                // Any failure, including a NodeID that does not convert to int, leaves as
                // GARRALIAException with only the message text.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "CreateToolTip()");
            }
        }
    }
}
