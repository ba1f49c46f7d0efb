using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using ZedGraph;

namespace RentaZo.Graph
{
    /// <summary>
    /// Draws the static trend on a ZedGraphControl. Panes are found by their key (the pane Tag)
    /// and Y axes by the key of the curves drawn on them (the curve Tag), so any number of these
    /// objects can work on the same control one after another.
    /// </summary>
    public class Graph
    {
        /// <summary>
        /// How one axis is drawn. Max stays null for an automatic maximum.
        /// </summary>
        public class AxisFormat
        {
            private string _Key = string.Empty;
            private string _Title = string.Empty;
            private AxisType _Type = AxisType.Linear;
            private string _ScaleFormat = string.Empty;
            private Color _LineColor = Color.Black;
            private bool _MajorGridLines = false;
            private bool _MinorGridLines = false;
            private double? _Max = null;

            public string Key
            {
                get { return _Key; }
                set { _Key = value; }
            }

            public string Title
            {
                get { return _Title; }
                set { _Title = value; }
            }

            public AxisType Type
            {
                get { return _Type; }
                set { _Type = value; }
            }

            /// <summary>
            /// ZedGraph scale format; empty keeps ZedGraph's own format.
            /// </summary>
            public string ScaleFormat
            {
                get { return _ScaleFormat; }
                set { _ScaleFormat = value; }
            }

            public Color LineColor
            {
                get { return _LineColor; }
                set { _LineColor = value; }
            }

            public bool MajorGridLines
            {
                get { return _MajorGridLines; }
                set { _MajorGridLines = value; }
            }

            public bool MinorGridLines
            {
                get { return _MinorGridLines; }
                set { _MinorGridLines = value; }
            }

            public double? Max
            {
                get { return _Max; }
                set { _Max = value; }
            }
        }

        /// <summary>
        /// Step, in points, of one AxisGap call.
        /// </summary>
        private const float AxisGapStep = 5f;
        /// <summary>
        /// Step, as a fraction of the chart height, of one MoveEventLabels call.
        /// </summary>
        private const double EventLabelStep = 0.05;

        private ZedGraphControl _Control;

        public Graph(ZedGraphControl Control)
        {
            _Control = Control;
        }

        #region Curves and objects

        /// <summary>
        /// Adds a curve to the pane PaneKey, creating the pane with the X axis XAxisFormat when it
        /// does not exist. Curves with the same AxisKey share one Y axis; the first Y axis of a
        /// pane is the one objects in Y scale coordinates (alarm lines) are placed on.
        /// </summary>
        public void AddCurve(string PaneKey, string AxisKey, PointPairList Points, AxisFormat XAxisFormat, AxisFormat YAxisFormat, SymbolType Symbol, Color LineColor, int LineThikness, DashStyle LineStyle)
        {
            GraphPane Pane = FindPane(PaneKey);
            if (Pane == null)
            {
                Pane = new GraphPane();
                Pane.Tag = PaneKey;
                Pane.Title.IsVisible = false;
                Pane.Legend.IsVisible = false;
                FormatAxis(Pane.XAxis, XAxisFormat);
                _Control.MasterPane.Add(Pane);
            }

            int YAxisIndex = -1;
            foreach (CurveItem Curve in Pane.CurveList)
            {
                if (AxisKey.Equals(Curve.Tag))
                {
                    YAxisIndex = Curve.YAxisIndex;
                    break;
                }
            }
            if (YAxisIndex < 0)
            {
                YAxisIndex = Pane.CurveList.Count == 0 ? 0 : Pane.AddYAxis(YAxisFormat.Title);
                FormatAxis(Pane.YAxisList[YAxisIndex], YAxisFormat);
            }

            LineItem NewCurve = Pane.AddCurve(YAxisFormat.Title, Points, LineColor, Symbol);
            NewCurve.Tag = AxisKey;
            NewCurve.YAxisIndex = YAxisIndex;
            NewCurve.Line.Width = LineThikness;
            NewCurve.Line.Style = LineStyle;
            NewCurve.Symbol.Size = 5;

            _Control.AxisChange();
        }

        /// <summary>
        /// Adds the objects (alarm lines, event marks and labels) to the pane PaneKey; nothing
        /// happens when there is no such pane.
        /// </summary>
        public void AddObject(string PaneKey, List<GraphObj> Objects)
        {
            GraphPane Pane = FindPane(PaneKey);
            if (Pane != null)
                Pane.GraphObjList.AddRange(Objects);
        }

        /// <summary>
        /// Removes every pane, so the control shows nothing until curves are added again.
        /// </summary>
        public void ClearPanes()
        {
            _Control.MasterPane.PaneList.Clear();
            _Control.MasterPane.GraphObjList.Clear();
            _Control.IsSynchronizeXAxes = false;
            _Control.Invalidate();
        }

        #endregion

        #region Layout

        /// <summary>
        /// Lays out the panes of a trend with overlays, one under the other. With synchronized X
        /// axes all panes show the same time span.
        /// </summary>
        public void ArrangePanes(bool IsXAxisSynchronized)
        {
            for (int i = 0; i < _Control.MasterPane.PaneList.Count; i++)
            {
                // Only the bottom pane keeps its X axis title, the others share it.
                _Control.MasterPane.PaneList[i].XAxis.Title.IsVisible = (i == _Control.MasterPane.PaneList.Count - 1);
            }
            SyncXAxis(IsXAxisSynchronized);
        }

        /// <summary>
        /// Switches zooming and panning of all panes together on or off. When on, every pane is
        /// given the time span that covers all of them.
        /// </summary>
        public void SyncXAxis(bool IsXAxisSynchronized)
        {
            _Control.IsSynchronizeXAxes = IsXAxisSynchronized;
            _Control.AxisChange();

            if (IsXAxisSynchronized && _Control.MasterPane.PaneList.Count > 1)
            {
                double Min = double.MaxValue;
                double Max = double.MinValue;
                foreach (GraphPane Pane in _Control.MasterPane.PaneList)
                {
                    Min = Math.Min(Min, Pane.XAxis.Scale.Min);
                    Max = Math.Max(Max, Pane.XAxis.Scale.Max);
                }
                foreach (GraphPane Pane in _Control.MasterPane.PaneList)
                {
                    Pane.XAxis.Scale.Min = Min;
                    Pane.XAxis.Scale.Max = Max;
                }
            }
            DoLayout();
        }

        /// <summary>
        /// Widens (true) or narrows (false) the space between neighbouring Y axes.
        /// </summary>
        public void AxisGap(bool Increase)
        {
            foreach (GraphPane Pane in _Control.MasterPane.PaneList)
            {
                foreach (YAxis Axis in Pane.YAxisList)
                {
                    Axis.AxisGap = Increase ? Axis.AxisGap + AxisGapStep : Math.Max(0f, Axis.AxisGap - AxisGapStep);
                }
            }
            _Control.AxisChange();
        }

        /// <summary>
        /// The X range of each pane, by pane key, as double[] { Min, Max }.
        /// </summary>
        public Hashtable GetXAxisScales()
        {
            Hashtable Scales = new Hashtable();
            foreach (GraphPane Pane in _Control.MasterPane.PaneList)
            {
                if (Pane.Tag != null && !Scales.ContainsKey(Pane.Tag))
                    Scales.Add(Pane.Tag, new double[] { Pane.XAxis.Scale.Min, Pane.XAxis.Scale.Max });
            }
            return Scales;
        }

        /// <summary>
        /// Gives the panes back the X ranges GetXAxisScales took; panes not in the table keep
        /// theirs.
        /// </summary>
        public void PreserveXAxisScales(Hashtable Scales)
        {
            foreach (GraphPane Pane in _Control.MasterPane.PaneList)
            {
                if (Pane.Tag != null && Scales.ContainsKey(Pane.Tag))
                {
                    double[] Range = (double[])Scales[Pane.Tag];
                    Pane.XAxis.Scale.Min = Range[0];
                    Pane.XAxis.Scale.Max = Range[1];
                }
            }
            _Control.Invalidate();
        }

        /// <summary>
        /// PaneColor fills the panes around the charts, ChartColor the charts themselves.
        /// </summary>
        public void SetBackColor(Color PaneColor, Color ChartColor)
        {
            _Control.MasterPane.Fill = new Fill(PaneColor);
            foreach (GraphPane Pane in _Control.MasterPane.PaneList)
            {
                Pane.Fill = new Fill(PaneColor);
                Pane.Chart.Fill = new Fill(ChartColor);
            }
        }

        /// <summary>
        /// Recomputes the scales and repaints the control.
        /// </summary>
        public void Refresh()
        {
            _Control.AxisChange();
            _Control.Invalidate();
        }

        #endregion

        #region Event labels

        /// <summary>
        /// Spreads the labels tagged LabelTag of each pane over the top of the chart: in time
        /// order each label goes one Step lower than the one before, starting again at the top
        /// after half the chart height, so labels of close events do not cover each other. With
        /// synchronized X axes every pane holds the same events, so only the top pane shows the
        /// labels.
        /// </summary>
        public void ArrangeEventLabels(string LabelTag, bool IsVisible, double Step, bool IsXAxisSynchronized)
        {
            int Levels = Math.Max(1, (int)(0.5 / Step));
            for (int p = 0; p < _Control.MasterPane.PaneList.Count; p++)
            {
                List<TextObj> Labels = FindLabels(_Control.MasterPane.PaneList[p], LabelTag);
                Labels.Sort(delegate(TextObj a, TextObj b) { return a.Location.X.CompareTo(b.Location.X); });
                for (int i = 0; i < Labels.Count; i++)
                {
                    Labels[i].Location.Y = (i % Levels) * Step;
                    Labels[i].IsVisible = IsVisible && (!IsXAxisSynchronized || p == 0);
                }
            }
        }

        /// <summary>
        /// Moves the labels tagged LabelTag down (Down true) or up by one step, keeping them
        /// inside the chart.
        /// </summary>
        public void MoveEventLabels(string LabelTag, bool IsVisible, bool Down, bool IsXAxisSynchronized)
        {
            for (int p = 0; p < _Control.MasterPane.PaneList.Count; p++)
            {
                foreach (TextObj Label in FindLabels(_Control.MasterPane.PaneList[p], LabelTag))
                {
                    double Y = Label.Location.Y + (Down ? EventLabelStep : -EventLabelStep);
                    Label.Location.Y = Math.Min(1 - EventLabelStep, Math.Max(0, Y));
                    Label.IsVisible = IsVisible && (!IsXAxisSynchronized || p == 0);
                }
            }
        }

        #endregion

        #region Private Methods

        private GraphPane FindPane(string PaneKey)
        {
            foreach (GraphPane Pane in _Control.MasterPane.PaneList)
            {
                if (PaneKey.Equals(Pane.Tag))
                    return Pane;
            }
            return null;
        }

        private static List<TextObj> FindLabels(GraphPane Pane, string LabelTag)
        {
            List<TextObj> Labels = new List<TextObj>();
            foreach (GraphObj Obj in Pane.GraphObjList)
            {
                TextObj Label = Obj as TextObj;
                if (Label != null && LabelTag.Equals(Label.Tag))
                    Labels.Add(Label);
            }
            return Labels;
        }

        private static void FormatAxis(Axis Axis, AxisFormat Format)
        {
            Axis.Type = Format.Type;
            Axis.Title.Text = Format.Title;
            Axis.Color = Format.LineColor;
            Axis.Title.FontSpec.FontColor = Format.LineColor;
            Axis.Scale.FontSpec.FontColor = Format.LineColor;
            Axis.MajorTic.Color = Format.LineColor;
            Axis.MinorTic.Color = Format.LineColor;
            Axis.MajorGrid.IsVisible = Format.MajorGridLines;
            Axis.MinorGrid.IsVisible = Format.MinorGridLines;
            Axis.MajorGrid.Color = Format.LineColor;
            Axis.MinorGrid.Color = Format.LineColor;
            if (Format.ScaleFormat != string.Empty)
                Axis.Scale.Format = Format.ScaleFormat;
            if (Format.Max.HasValue)
                Axis.Scale.Max = Format.Max.Value;
        }

        /// <summary>
        /// Places the panes one under the other.
        /// </summary>
        private void DoLayout()
        {
            using (Graphics g = _Control.CreateGraphics())
            {
                _Control.MasterPane.SetLayout(g, PaneLayout.SingleColumn);
            }
            _Control.AxisChange();
            _Control.Invalidate();
        }

        #endregion
    }
}
