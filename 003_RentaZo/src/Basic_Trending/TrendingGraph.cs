/*
 * Keeps static, application-wide lists of open static trending forms, one for main graphs and one
 * for overlays, and looks them up by each form's MainCategoryID. Lookups return the first match or
 * all matches, removal takes a form out of the main list, and the bulk close depends on each form
 * leaving its list when it closes.
 */
using System;
using System.Collections.Generic;
using RentaZo.Device;

namespace RentaZo.Basic_Trending
{
    public class TrendingGraph
    {
        public static List<frmStaticTrending> GraphList_StatTrend = new List<frmStaticTrending>();
        public static List<frmStaticTrending> Overlay_StatTrend = new List<frmStaticTrending>();

        public static frmStaticTrending QuickView = null;

        /// <summary>
        /// Tries to find the correct graph for this node.
        /// </summary>
        /// <param name="MainMeasurementNodeID">The id for this node.</param>
        /// <returns>The frmStatTrend for this node.</returns>
        public static frmStaticTrending FindGraph_StatTrend(int MainMeasurementNodeID)
        {
            // List.Find returns null when no form has this MainCategoryID, so callers must handle
            // a missing graph.
            frmStaticTrending matchedFrm = GraphList_StatTrend.Find  (
                        delegate(frmStaticTrending frmObj) { return frmObj.MainCategoryID == MainMeasurementNodeID; }
                    );
            return matchedFrm;
        }


        public static List<frmStaticTrending> FindOverlayGraphs(int MainMeasurementNodeID)
        {
            // FindAll returns an empty list, not null, when no overlay matches.
            List<frmStaticTrending> matchedFrm = Overlay_StatTrend.FindAll
                        (
                delegate(frmStaticTrending frmObj) { return frmObj.MainCategoryID == MainMeasurementNodeID; }
                        );
            return matchedFrm;
        }

        public static void RemoveGraph_StatTrend(frmStaticTrending Graph)
        {
            if (GraphList_StatTrend.IndexOf(Graph) >= 0)
            {
                GraphList_StatTrend.RemoveAt(GraphList_StatTrend.IndexOf(Graph));
            }
        }

        public static void RemoveAllGraphs_StatTrend()
        {
            // Each Close must take the form out of its list, otherwise Count never drops and these
            // loops never end.
            while (GraphList_StatTrend.Count > 0)
            {
                GraphList_StatTrend[0].Close();
            }
            while (Overlay_StatTrend.Count > 0)
            {
                Overlay_StatTrend[0].Close();
            }
        }

    }
}
