/*
 * Builds the four ultrasonic curves of a static trend's main layer: RMS, maximum RMS, peak and
 * crest factor. Each method follows the same route. It reads one column of the layer DataTable row
 * by row and turns each non-empty value into a ZedGraph point with a four-line tooltip, also
 * copying date and value into myExcelData when no overlay categories are present. It then styles
 * the y axis and line from the Settings list, adds the curve to zedGraphControl and draws alarm
 * and event markers. The methods share form state: _XlDateAdded lets the date column be written
 * only while it is false, and _IsXAxisSynchronized decides both the y-axis key and whether alarms
 * and events are drawn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Resources;

using ZedGraph;
using Infragistics.Win;

using RentaZo.Base_Classes;
using RentaZo.Node;
using RentaZo.Sensor;
using RentaZo.SystemConfig;
using RentaZo.Graph;
using RentaZo.Event;
using RentaZo.Alarm;


namespace RentaZo.Basic_Trending
{
    /// <summary>
    /// Static Trending Entry Form
    /// </summary>
    public partial class frmStaticTrending : Form
    {
        #region Add Additional Layer in Static Trend
        /// <summary>
        /// Plots the USRMS column of LayerData on pane PaneKey, fills export column 1 when there
        /// are no overlays, and draws the prior alarm, main-layer alarms or events that the form
        /// flags ask for.
        /// </summary>
        private void AddMainUSRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic SysConf = new SysConfigBusinessLogic();
                List<SysConfig> moSettings = Settings;
                NodeBusinessLogic nBL = new NodeBusinessLogic();
                SensorBusinessLogic senBL = new SensorBusinessLogic();
                PointPairList PointList = new PointPairList();
                string MeasureUnit = string.Empty;
                // The unit comes from the sensor group of the main category's sensor, so every
                // tooltip, the axis title and the axis key of this layer use that one unit.
                MeasureUnit = senBL.RetrieveSensorGroup(
                                    Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                // Row i of LayerData maps to row i of myExcelData, so a skipped row leaves that
                // export row untouched instead of shifting later rows up.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // double.MaxValue marks a value not yet read; the export step below writes
                    // only a value that differs from it.
                    double MeasuredValue = double.MaxValue;
                    // An empty cell skips the row entirely: no point, no tooltip and no export
                    // entry. A DBNull cell also gives an empty string through ToString.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()].ToString() != string.Empty)
                    {
                        MeasuredValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()]);
                        // Formatting to whole seconds and parsing back drops fractions of a
                        // second, so 10:15:30.750 becomes 10:15:30 on the axis, in the tooltip and
                        // in the export. Both the format and the parse use the current culture for
                        // the month abbreviation.
                        string strDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss");
                        DateTime MeasureDateTime = Convert.ToDateTime(strDate);

                        // adding additional layer on main layer graph
                        double xValueAddl = new XDate(MeasureDateTime);
                        // The XDate above converts to a day count, so two points one hour apart
                        // differ by about 0.0417 on the x axis.
                        string strTooltipDataAddl = string.Empty;
                        // The tooltip has four newline-separated lines: the full node path of the
                        // main category's parent, the localized layer name, the value with its
                        // unit, and the timestamp. The node path is looked up again for every row.
                        strTooltipDataAddl = nBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String20",
                            BLShared.CurrentUICulture)
                            + "\n" + MeasuredValue.ToString() + " " + MeasureUnit
                            + "\n" + MeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                        // The tooltip string is stored with the point as its tag.
                        PointList.Add(xValueAddl, MeasuredValue, strTooltipDataAddl);

                        // Export data is collected only for a plain main-layer view; with any
                        // overlay category present this method leaves myExcelData alone.
                        if (_GraphManager.OverlayCategoryList.Count == 0)
                        {
                            // Dates go into column 0 only while _XlDateAdded is false, so the
                            // first layer to run writes them and later layers leave them as they
                            // are.
                            if (!_XlDateAdded)
                                myExcelData[i, 0] = MeasureDateTime;
                            // This layer's values go into export column 1.
                            if (MeasuredValue != double.MaxValue)
                                myExcelData[i, 1] = MeasuredValue;
                        }
                    }
                }

                // The flag is set after the loop, not inside it, so this call can write dates for
                // every row before later layers are blocked. With overlays present the flag stays
                // as it was.
                if (_GraphManager.OverlayCategoryList.Count == 0)
                {
                    if (!_XlDateAdded)
                        _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // With unit mV and pane key P1 the key is mV-P1. Under synchronized x axes all
                // four ultrasonic layers of a pane therefore get the same key, because they share
                // the unit.
                string logKey = MeasureUnit + "-" + PaneKey;
                // The title is the localized layer name followed by the unit in brackets, for
                // example "name (mV)".
                yAxisFormat.Title = _ResManager.GetString("String20", BLShared.CurrentUICulture)
                                        + " (" + MeasureUnit + ")";
                // Without synchronized x axes the suffix gives this layer its own key, mV-P1-USRMS
                // in the example above.
                if (!_IsXAxisSynchronized)
                    logKey = logKey + "-USRMS";
                yAxisFormat.Key = logKey;

                // Color.FromName resolves the stored color name; the same setting is read again
                // below for the curve line itself.
                yAxisFormat.LineColor = Color.FromName(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                        SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisLineColor));

                // The setting is stored as an integer string, so "1" gives true and "0" gives
                // false. A value such as "true" fails in Convert.ToInt32 and reaches the catch.
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisShowMajorGridLines)));

                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisShowMinorGridLines)));

                // Max is set only when a maximum is configured; an empty setting leaves Max as the
                // new AxisFormat has it.
                if (SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSMaxYValue) != string.Empty)
                    yAxisFormat.Max = Convert.ToDouble(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSMaxYValue));

                Color LineColor = Color.FromName(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                                SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisLineColor));
                // The stored integer is cast straight to DashStyle, so 0 is Solid, 1 Dash and 2
                // Dot.
                DashStyle LineStyle = (DashStyle)Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisStyle));
                int LineThikness = Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRMSAxisThikness));

                // A fresh Graph wrapper around the same zedGraphControl does the drawing. The
                // _GraphManager field only supplies category and overlay data here.
                Graph.Graph GraphManager = new Graph.Graph(zedGraphControl);
                // Each point is marked with an XCross symbol, and the curve is placed by PaneKey
                // and the axis key built above.
                GraphManager.AddCurve(PaneKey, logKey, PointList, xAxisFormat, yAxisFormat, SymbolType.XCross, LineColor, LineThikness, LineStyle);
                // A prior-alarm view aimed at this curve takes precedence over the main layer's
                // alarms. Otherwise alarms are drawn only with synchronized x axes. Events depend
                // only on their own flag and synchronization, not on which alarm branch ran.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USRMS")
                    DrawPriorAlarm(PaneKey);
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
            }
            catch (Exception ex)
            {
                // Any failure, including a bad setting or cell conversion, is rethrown as
                // GARRALIAException carrying the message, the form name and a method label. The
                // original exception object is not passed on.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainUSRMSLayer(string PaneKey," +
                    " PointPairList PointList, bool IsTempreture)");
            }
        }

        /// <summary>
        /// Same flow as AddMainUSRMSLayer for the USMaxRMS column, using the String24 label, the
        /// USMaxRMS settings and export column 2.
        /// </summary>
        private void AddMainUSMaxRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic SysConf = new SysConfigBusinessLogic();
                List<SysConfig> moSettings = Settings;
                NodeBusinessLogic nBL = new NodeBusinessLogic();
                SensorBusinessLogic senBL = new SensorBusinessLogic();
                string MeasureUnit = string.Empty;
                PointPairList PointList = new PointPairList();
                // The unit is read from the main category's sensor group, exactly as in the RMS
                // layer, so a change there affects all four layers alike.
                MeasureUnit = senBL.RetrieveSensorGroup(
                                    Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double MeasuredValue = double.MaxValue;
                    // An empty value skips only that row, as in the other layers, so later rows
                    // are still plotted and exported.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()].ToString() == string.Empty)
                        continue;
                    // Once the empty-cell check has passed, a non-numeric cell still throws here
                    // and ends the layer in the catch.
                    MeasuredValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()]);
                    // The round trip through the seconds-only format truncates the time, so the
                    // plotted x value and the exported date agree to the second.
                    string strDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss");
                    DateTime MeasureDateTime = Convert.ToDateTime(strDate);

                    // adding additional layer on main layer graph
                    double xValueAddl = new XDate(MeasureDateTime);
                    string strTooltipDataAddl = string.Empty;
                    // The tooltip repeats the node path lookup per row and shows the value with
                    // its default ToString formatting, for example 12.5 mV.
                    strTooltipDataAddl = nBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString()))
                        + "\n" + _ResManager.GetString("String24",
                        BLShared.CurrentUICulture) + "\n" + MeasuredValue.ToString() + " " + MeasureUnit
                        + "\n" + MeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                    PointList.Add(xValueAddl, MeasuredValue, strTooltipDataAddl);

                    // Export is skipped when overlays exist, matching the RMS layer, so the
                    // columns of myExcelData stay aligned by row.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        if (!_XlDateAdded)
                            myExcelData[i, 0] = MeasureDateTime;
                        // Values go into export column 2; the date column is written only if no
                        // earlier layer has set _XlDateAdded.
                        if (MeasuredValue != double.MaxValue)
                            myExcelData[i, 2] = MeasuredValue;
                    }
                }

                // After the first layer completes without overlays, every later layer finds the
                // flag set and writes only its value column.
                if (_GraphManager.OverlayCategoryList.Count == 0)
                {
                    if (!_XlDateAdded)
                        _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // The suffix -USMaxRMS is appended only without synchronized x axes. With them the
                // key equals that of the other ultrasonic layers on the same pane.
                string strAxisKey = MeasureUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                    strAxisKey = strAxisKey + "-USMaxRMS";
                yAxisFormat.Key = strAxisKey;
                yAxisFormat.Title = _ResManager.GetString("String24",
                                        BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";

                yAxisFormat.LineColor = Color.FromName(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                        SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisLineColor));

                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisShowMajorGridLines)));

                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisShowMinorGridLines)));

                // An empty maximum setting leaves the axis maximum unset.
                if (SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSMaxYValue) != string.Empty)
                    yAxisFormat.Max = Convert.ToDouble(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSMaxYValue));

                Color LineColor = Color.FromName(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                                SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisLineColor));
                DashStyle LineStyle = (DashStyle)Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisStyle));
                // Thickness must be stored as an integer string; anything else throws and reaches
                // the catch.
                int LineThikness = Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USMaxRMSAxisThikness));

                Graph.Graph GraphManager = new Graph.Graph(zedGraphControl);
                GraphManager.AddCurve(PaneKey, strAxisKey, PointList, xAxisFormat, yAxisFormat, SymbolType.XCross, LineColor, LineThikness, LineStyle);
                // The prior-alarm curve name compared here is USMaxRMS; alarms use the USMaxRMS
                // trigger field of the main category.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USMaxRMS")
                    DrawPriorAlarm(PaneKey);
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainUSMaxRMSLayer(string PaneKey, string MeasureUnit," +
                    " Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }
        }

        /// <summary>
        /// Same flow as the other layers for the USPeak column, with the String25 label and styling
        /// from the USRealPeak settings.
        /// </summary>
        private void AddMainUSPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic SysConf = new SysConfigBusinessLogic();
                List<SysConfig> moSettings = Settings;
                NodeBusinessLogic nBL = new NodeBusinessLogic();
                SensorBusinessLogic senBL = new SensorBusinessLogic();
                string MeasureUnit = string.Empty;
                PointPairList PointList = new PointPairList();
                MeasureUnit = senBL.RetrieveSensorGroup(
                                    Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double MeasuredValue = double.MaxValue;
                    // An empty peak cell skips the row, so no point is drawn and the export row
                    // keeps whatever earlier layers wrote.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {
                        MeasuredValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()]);
                        string strDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss");
                        // Truncation to whole seconds keeps this layer's timestamps in step with
                        // the dates the first layer wrote to column 0.
                        DateTime MeasureDateTime = Convert.ToDateTime(strDate);

                        // adding additional layer on main layer graph
                        double xValueAddl = new XDate(MeasureDateTime);
                        string strTooltipDataAddl = string.Empty;
                        strTooltipDataAddl = nBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String25",
                            BLShared.CurrentUICulture) + "\n" + MeasuredValue.ToString() + " " + MeasureUnit
                            + "\n" + MeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                        PointList.Add(xValueAddl, MeasuredValue, strTooltipDataAddl);

                        if (_GraphManager.OverlayCategoryList.Count == 0)
                        {
                            if (!_XlDateAdded)
                                myExcelData[i, 0] = MeasureDateTime;
                            // Column 2 is also where AddMainUSMaxRMSLayer writes. When both layers
                            // run, the values of the later call stand in rows that both fill.
                            if (MeasuredValue != double.MaxValue)
                                myExcelData[i, 2] = MeasuredValue;
                        }
                    }
                }

                if (_GraphManager.OverlayCategoryList.Count == 0)
                {
                    if (!_XlDateAdded)
                        _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // As with the other layers, the key is unit plus pane and gains the -USPeak suffix
                // only without synchronized x axes.
                string strAxisKey = MeasureUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                    strAxisKey = strAxisKey + "-USPeak";
                yAxisFormat.Key = strAxisKey;
                yAxisFormat.Title = _ResManager.GetString("String25", BLShared.CurrentUICulture)
                                    + " (" + MeasureUnit + ")";

                // Styling is read from the USRealPeak settings, while the data column, axis suffix
                // and prior-alarm name use USPeak.
                yAxisFormat.LineColor = Color.FromName(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                        SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisLineColor));

                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisShowMajorGridLines)));

                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisShowMinorGridLines)));

                // The maximum is applied only when the USRealPeak maximum setting is non-empty.
                if (SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakMaxYValue) != string.Empty)
                    yAxisFormat.Max = Convert.ToDouble(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakMaxYValue));

                Color LineColor = Color.FromName(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                                SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisLineColor));
                DashStyle LineStyle = (DashStyle)Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisStyle));
                int LineThikness = Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USRealPeakAxisThikness));

                Graph.Graph GraphManager = new Graph.Graph(zedGraphControl);
                GraphManager.AddCurve(PaneKey, strAxisKey, PointList, xAxisFormat, yAxisFormat, SymbolType.XCross, LineColor, LineThikness, LineStyle);
                // A prior alarm set for the USPeak curve replaces the main-layer alarm drawing for
                // this pane.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USPeak")
                    DrawPriorAlarm(PaneKey);
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainUSPeakLayer(string PaneKey, string MeasureUnit," +
                    " Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }
        }

        /// <summary>
        /// Same flow as the other layers for the USCrestFactor column, with the String26 label, the
        /// USCrestFac settings and export column 3.
        /// </summary>
        private void AddMainUSCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic SysConf = new SysConfigBusinessLogic();
                List<SysConfig> moSettings = Settings;
                NodeBusinessLogic nBL = new NodeBusinessLogic();
                SensorBusinessLogic senBL = new SensorBusinessLogic();
                // The unit is still read here, although the crest axis title below does not show
                // it.
                string MeasureUnit = senBL.RetrieveSensorGroup(
                                    Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                PointPairList PointList = new PointPairList();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double MeasuredValue = double.MaxValue;
                    // Only non-empty crest values become points and export entries; other rows are
                    // skipped.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        MeasuredValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()]);
                        string strDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss");
                        DateTime MeasureDateTime = Convert.ToDateTime(strDate);

                        // adding additional layer on main layer graph
                        double xValueAddl = new XDate(MeasureDateTime);
                        string strTooltipDataAddl = string.Empty;
                        strTooltipDataAddl = nBL.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString()))
                            + "\n" + _ResManager.GetString("String26",
                            BLShared.CurrentUICulture) + "\n" + MeasuredValue.ToString() + " " + MeasureUnit
                            + "\n" + MeasureDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                        PointList.Add(xValueAddl, MeasuredValue, strTooltipDataAddl);

                        if (_GraphManager.OverlayCategoryList.Count == 0)
                        {
                            if (!_XlDateAdded)
                                myExcelData[i, 0] = MeasureDateTime;
                            // Crest values fill export column 3, the last value column these
                            // methods write.
                            if (MeasuredValue != double.MaxValue)
                                myExcelData[i, 3] = MeasuredValue;
                        }
                    }
                }

                if (_GraphManager.OverlayCategoryList.Count == 0)
                {
                    if (!_XlDateAdded)
                        _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // The suffix -USCrest is added only without synchronized x axes, otherwise the key
                // matches the other ultrasonic layers on the pane.
                string strAxisKey = MeasureUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                    strAxisKey = strAxisKey + "-USCrest";
                yAxisFormat.Key = strAxisKey;
                // Unlike the other layers, the title carries no unit, though the unit still
                // appears in the axis key and in every tooltip.
                yAxisFormat.Title = _ResManager.GetString("String26", BLShared.CurrentUICulture);

                yAxisFormat.LineColor = Color.FromName(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                        SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisLineColor));

                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisShowMajorGridLines)));

                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisShowMinorGridLines)));

                // An empty crest maximum setting leaves the axis maximum unset.
                if (SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacMaxYValue) != string.Empty)
                    yAxisFormat.Max = Convert.ToDouble(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacMaxYValue));

                Color LineColor = Color.FromName(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                                SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisLineColor));
                DashStyle LineStyle = (DashStyle)Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisStyle));
                int LineThikness = Convert.ToInt32(SysConf.RetrieveStaticTrendingGraphSetting(moSettings,
                                            SysConfigBusinessLogic.StaticTrendingGraphSettings.USCrestFacAxisThikness));

                Graph.Graph GraphManager = new Graph.Graph(zedGraphControl);
                GraphManager.AddCurve(PaneKey, strAxisKey, PointList, xAxisFormat, yAxisFormat, SymbolType.XCross, LineColor, LineThikness, LineStyle);
                // The prior-alarm curve name here is USCrest, while the alarm trigger field is
                // USCrestFactor.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "USCrest")
                    DrawPriorAlarm(PaneKey);
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));

            }
            catch (Exception ex)
            {
                // Failures are wrapped the same way as in the other layers, keeping only the
                // message of the original exception.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainUSCrestLayer(string PaneKey, string MeasureUnit," +
                    " Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }
        }
        #endregion
    }
}
