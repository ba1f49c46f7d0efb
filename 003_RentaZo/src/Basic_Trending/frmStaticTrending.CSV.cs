using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;

namespace RentaZo.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        #region CSV export
        /// <summary>
        /// Writes every drawn curve as a block of its own (used when overlays are shown, since
        /// their measurements fall on other dates): a line with the node path and the curve title,
        /// one "date,value" line per point, then an empty line.
        /// </summary>
        private void WriteToCSV_CurveSeperated()
        {
            try
            {
                foreach (GraphPane Pane in zedGraphControl.MasterPane.PaneList)
                {
                    foreach (CurveItem Curve in Pane.CurveList)
                    {
                        // The first line of a point's tooltip is the full path of its node.
                        string NodePath = string.Empty;
                        if (Curve.Points.Count > 0 && Curve.Points[0].Tag != null)
                            NodePath = Curve.Points[0].Tag.ToString().Split('\n')[0];

                        m_CSVWriter.WriteLine(CheckCSVString(NodePath) + "," + CheckCSVString(Curve.Label.Text));
                        for (int i = 0; i < Curve.Points.Count; i++)
                        {
                            m_CSVWriter.WriteLine(CheckCSVString(XDate.XLDateToDateTime(Curve.Points[i].X).ToString("dd/MMM/yyyy HH:mm:ss"))
                                + "," + CheckCSVString(Curve.Points[i].Y.ToString()));
                        }
                        m_CSVWriter.WriteLine();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "WriteToCSV_CurveSeperated()");
            }
        }

        /// <summary>
        /// Writes the curves of one node as one table: a header line with the X axis title and the
        /// curve titles, then one line per measurement date with each curve's value, empty where a
        /// curve has no value on that date.
        /// </summary>
        private void WriteToCSV_CurveCombined()
        {
            try
            {
                List<CurveItem> Curves = new List<CurveItem>();
                string DateTitle = string.Empty;
                foreach (GraphPane Pane in zedGraphControl.MasterPane.PaneList)
                {
                    DateTitle = Pane.XAxis.Title.Text;
                    Curves.AddRange(Pane.CurveList);
                }

                SortedDictionary<double, string[]> Rows = new SortedDictionary<double, string[]>();
                string Header = CheckCSVString(DateTitle);
                for (int c = 0; c < Curves.Count; c++)
                {
                    Header += "," + CheckCSVString(Curves[c].Label.Text);
                    for (int i = 0; i < Curves[c].Points.Count; i++)
                    {
                        if (!Rows.ContainsKey(Curves[c].Points[i].X))
                            Rows.Add(Curves[c].Points[i].X, new string[Curves.Count]);
                        Rows[Curves[c].Points[i].X][c] = CheckCSVString(Curves[c].Points[i].Y.ToString());
                    }
                }

                m_CSVWriter.WriteLine(Header);
                foreach (KeyValuePair<double, string[]> Row in Rows)
                {
                    m_CSVWriter.WriteLine(CheckCSVString(XDate.XLDateToDateTime(Row.Key).ToString("dd/MMM/yyyy HH:mm:ss"))
                        + "," + String.Join(",", Row.Value));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "WriteToCSV_CurveCombined()");
            }
        }
        #endregion
    }
}
