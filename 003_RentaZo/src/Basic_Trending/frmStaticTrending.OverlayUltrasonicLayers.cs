/*
 * Turns rows of stored measurements into overlay curves on the form's ZedGraph control, with one
 * method per quantity: ultrasonic RMS, max RMS, peak and crest factor, and vibration acceleration
 * RMS. Each method reads one value column and the measurement time from LayerData and builds a
 * tooltip for every point. It then derives a Y axis key from the sensor group unit and the pane
 * key, styles the axis and curve from the settings list, and passes everything to Graph.AddCurve.
 * The caller supplies the pane key and the shared X axis format. The form fields
 * _IsXAxisSynchronized, _ShowOverlayAlarms and _ShowOverlayEvents decide whether each quantity
 * gets its own Y axis key and whether alarm and event markers are drawn after the curve.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZedGraph;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using RentaZo.Node;
using RentaZo.SystemConfig;
using RentaZo.Base_Classes;
using RentaZo.Alarm;
using RentaZo.Device;
using RentaZo.Sensor;
using RentaZo.Measurement;
using RentaZo.Event;
using RentaZo.Graph;
using RentaZo;

using System.Resources;

using GARRALIA2xxDriverInstallation;

namespace RentaZo.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        #region "Private Methods"

        #region Overlay -> USRMS

        /// <summary>
        /// Add Overlay USRMS Layer
        /// </summary>
        private void AddOverlayUSRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Builds one curve of ultrasonic RMS against measurement time from LayerData, styled
            // from the USRMS overlay settings in Settings, and adds it to the pane named by
            // PaneKey. An empty LayerData still adds an empty curve and its Y axis. Any failure,
            // including a malformed setting, is rethrown as GARRALIAException carrying only the
            // original message.
            try
            {
                #region Declaration
                // Only the settings lookup is used from this object; each styling value below is
                // fetched by passing the Settings list to RetrieveGraphOverlaySetting along with
                // the entry it needs.
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> StatTrendOverlaySetting = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();
                PointPairList curveList = new PointPairList();
                string sensorGroupUnit = string.Empty;
                #endregion

                // The unit is fetched once, before the loop, and reused in every tooltip, the axis
                // title and the axis key. A null CategoryDetail or CategorySensor throws here, and
                // the exception ends up in the catch below.
                sensorGroupUnit = objSensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                // One point is added per row, in row order; PointPairList keeps the order it is
                // given, so any ordering by date has to come from the caller's LayerData.
                for (int counter = 0; counter < LayerData.Rows.Count; counter++)
                {
                    // double.MaxValue is ZedGraph's PointPair.Missing marker, so a row with a
                    // blank cell still adds a point at its time, but that point is treated as
                    // missing rather than plotted as a huge value.
                    double measureData = double.MaxValue;

                    if (LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()].ToString() != string.Empty)
                    {
                        measureData = Convert.ToDouble(LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()]);
                    }

                    // The time is formatted to whole seconds and parsed back, which drops
                    // fractional seconds, so 10:15:30.750 plots at 10:15:30. Both steps use the
                    // current culture, so the month abbreviation that is written is also the one
                    // that is read back.
                    DateTime measureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    // XDate converts the DateTime into ZedGraph's double date value, which is what
                    // a date-typed X axis plots; that axis itself is configured by the caller
                    // through xAxisFormat.
                    double xValue = (double)new XDate(measureDate);
                    string strInfo = string.Empty;
                    // The tooltip has four lines: the full path of the parent node, the localized
                    // quantity label, the value followed by its unit, and the time in the same
                    // format as above. For a blank cell, the value line shows the double.MaxValue
                    // number.
                    strInfo = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String20", BLShared.CurrentUICulture) + "\n" + measureData.ToString() + " " + sensorGroupUnit + "\n" + measureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    // The string argument is stored as the point's tag, so the tooltip text
                    // travels with its point.
                    curveList.Add(xValue, measureData, strInfo);
                }

                #region "Initialize Y Axis Property"
                // A new axis format is built on each call. Only the title, key, line color, grid
                // flags and, when configured, the maximum are set here; everything else keeps its
                // defaults.
                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                yAxisFormat.Title = _ResManager.GetString("String20", BLShared.CurrentUICulture) + " (" + sensorGroupUnit + ")";
                // The key links the curve to its Y axis. With a synchronized X axis, every layer
                // with the same unit in the same pane gets the same key; for unit dB and pane key
                // P1 that is dB-P1. Otherwise the quantity name is appended, giving dB-P1-USRMS,
                // so two quantities in one pane no longer share a key.
                String strKey = sensorGroupUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    strKey += "-USRMS";
                }
                yAxisFormat.Key = strKey;
                // The stored text is read as a color name; the curve color further down reads the
                // same setting, so the axis line and its curve always match.
                yAxisFormat.LineColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor));
                // Grid flags are stored as integer text: 0 gives false, any other integer gives
                // true, and text that is not an integer throws.
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMajorGridLines)));
                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMinorGridLines)));
                // An empty setting leaves Max unset, so the axis keeps its default scaling; any
                // other text must parse as a double.
                if (objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue));
                }
                #endregion

                #region "Initialize Curve Property"
                Color curveColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor));
                // The stored integer is cast directly to System.Drawing.Drawing2D.DashStyle, so 0
                // gives Solid, 1 Dash, 2 Dot, 3 DashDot and 4 DashDotDot.
                DashStyle lineStyle = (DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisStyle));
                // Thickness must be integer text; a value such as 1.5 throws rather than rounding.
                int lineThickness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisThikness));
                // The Graph wrapper is created for this call around the form's zedGraphControl and
                // is not kept after AddCurve.
                Graph.Graph objGraph = new Graph.Graph(zedGraphControl);
                // strKey is used both as the curve key and, through yAxisFormat.Key, as the axis
                // key; every point is drawn with an XCross symbol.
                objGraph.AddCurve(PaneKey, strKey, curveList, xAxisFormat, yAxisFormat, SymbolType.XCross, curveColor, lineThickness, lineStyle);
                #endregion

                // Markers are drawn only after the curve is added, and only on a synchronized X
                // axis; when each layer has its own axis they are skipped even if the show flags
                // are on. The USRMS field selects which alarm trigger is drawn.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USRMS);
                }

                // Events are looked up by the parent node ID, the same node whose path heads each
                // tooltip.
                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // A failure in DrawAlarms or DrawEvents arrives here after the curve has already
                // been added, so the pane can be left with the curve but without some or all of
                // its markers.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayUSRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region Overlay -> US MaxRMS

        /// <summary>
        /// Add Overlay USMaxRMS Layer
        /// </summary>
        private void AddOverlayUSMaxRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Follows the same steps as the RMS layer, but reads the USMaxRMS column, uses the
            // String24 label and the USMaxRMS settings, and draws alarms for the USMaxRMS trigger.
            try
            {
                #region Declaration
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> StatTrendOverlaySetting = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();
                string sensorGroupUnit = string.Empty;
                PointPairList curveList = new PointPairList();
                #endregion

                sensorGroupUnit = objSensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int counter = 0; counter < LayerData.Rows.Count; counter++)
                {
                    // Blank cells again become ZedGraph's missing value, so gaps in max RMS
                    // readings are not plotted.
                    double measureData = double.MaxValue;

                    if (LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()].ToString() != string.Empty)
                    {
                        measureData = Convert.ToDouble(LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()]);
                    }

                    // Like the RMS layer, this truncates the time to whole seconds, so points from
                    // both layers line up on the same X values.
                    DateTime measureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xValue = (double)new XDate(measureDate);
                    string strInfo = string.Empty;
                    strInfo = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String24", BLShared.CurrentUICulture) + "\n" + measureData.ToString() + " " + sensorGroupUnit + "\n" + measureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    curveList.Add(xValue, measureData, strInfo);
                }

                #region "Initialize Y Axis Property"
                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // With a synchronized X axis, the same unit and pane give the same key as the
                // other ultrasonic layers, for example dB-P1 for both RMS and max RMS; the
                // -USMaxRMS suffix separates them otherwise.
                String strKey = sensorGroupUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    strKey += "-USMaxRMS";
                }
                yAxisFormat.Key = strKey;
                yAxisFormat.Title = _ResManager.GetString("String24", BLShared.CurrentUICulture) + " (" + sensorGroupUnit + ")";
                yAxisFormat.LineColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor));
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMajorGridLines)));
                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMinorGridLines)));
                if (objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue));
                }
                #endregion

                #region "Initialize Curve Property"
                Color curveColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor));
                // An integer style value outside the listed DashStyle members still casts, since
                // the cast itself does not reject it.
                DashStyle lineStyle = (DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisStyle));
                int lineThickness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisThikness));
                Graph.Graph objGraph = new Graph.Graph(zedGraphControl);
                objGraph.AddCurve(PaneKey, strKey, curveList, xAxisFormat, yAxisFormat, SymbolType.XCross, curveColor, lineThickness, lineStyle);
                #endregion

                // The USMaxRMS trigger field limits the markers to max RMS alarms, even when the
                // axis key is shared with other layers.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USMaxRMS);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayUSMaxRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region Overlay -> US Peak

        /// <summary>
        /// Add Overlay USPeak Layer
        /// </summary>
        private void AddOverlayUSPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Plots the USPeak column but styles its axis and curve from the USRealPeak settings
            // entries; the label is String25 and alarms use the USPeak trigger field.
            try
            {
                #region Declaration
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> StatTrendOverlaySetting = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();
                string sensorGroupUnit = string.Empty;
                PointPairList curveList = new PointPairList();
                #endregion

                sensorGroupUnit = objSensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int counter = 0; counter < LayerData.Rows.Count; counter++)
                {
                    double measureData = double.MaxValue;

                    // Only an empty string form counts as blank; a zero reading is plotted as 0,
                    // not as missing.
                    if (LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()].ToString() != string.Empty)
                    {
                        measureData = Convert.ToDouble(LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()]);
                    }

                    DateTime measureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xValue = (double)new XDate(measureDate);
                    string strInfo = string.Empty;
                    strInfo = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String25", BLShared.CurrentUICulture) + "\n" + measureData.ToString() + " " + sensorGroupUnit + "\n" + measureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    curveList.Add(xValue, measureData, strInfo);
                }

                #region "Initialize Y Axis Property"
                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                String strKey = sensorGroupUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    // The suffix here is -USPeak, so an unsynchronized pane P1 with unit dB gets
                    // the key dB-P1-USPeak.
                    strKey += "-USPeak";
                }
                yAxisFormat.Key = strKey;
                yAxisFormat.Title = _ResManager.GetString("String25", BLShared.CurrentUICulture) + " (" + sensorGroupUnit + ")";
                // Both the axis line and the curve further down take their color from
                // USRealPeakAxisLineColor.
                yAxisFormat.LineColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor));
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMajorGridLines)));
                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMinorGridLines)));
                if (objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue));
                }
                #endregion

                #region "Initialize Curve Property"
                Color curveColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor));
                DashStyle lineStyle = (DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisStyle));
                int lineThickness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisThikness));
                Graph.Graph objGraph = new Graph.Graph(zedGraphControl);
                objGraph.AddCurve(PaneKey, strKey, curveList, xAxisFormat, yAxisFormat, SymbolType.XCross, curveColor, lineThickness, lineStyle);
                #endregion

                // Peak alarms are drawn with the USPeak trigger field, which matches the column
                // name rather than the settings names.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USPeak);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayUSPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region Overlay -> US Crest Factor

        /// <summary>
        /// Add Overlay USCrestFactor Layer
        /// </summary>
        private void AddOverlayUSCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Runs the same sequence for the crest factor column, with String26 as the label and
            // USCrestFac settings for styling.
            try
            {
                #region Declaration
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> StatTrendOverlaySetting = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();
                // Here the unit is fetched among the declarations, but it is still a single lookup
                // before the loop.
                string sensorGroupUnit = objSensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;
                PointPairList curveList = new PointPairList();
                #endregion

                for (int counter = 0; counter < LayerData.Rows.Count; counter++)
                {
                    // Blank crest factor cells become ZedGraph's missing value, just as in the
                    // other layers.
                    double measureData = double.MaxValue;

                    if (LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        measureData = Convert.ToDouble(LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()]);
                    }

                    DateTime measureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xValue = (double)new XDate(measureDate);
                    string strInfo = string.Empty;
                    strInfo = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String26", BLShared.CurrentUICulture) + "\n" + measureData.ToString() + " " + sensorGroupUnit + "\n" + measureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    curveList.Add(xValue, measureData, strInfo);
                }

                #region "Initialize Y Axis Property"
                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                // The key still begins with the sensor group unit, so on a synchronized axis the
                // crest factor shares its key, for example dB-P1, with the other layers of that
                // unit in the pane.
                String strKey = sensorGroupUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    strKey += "-USCrest";
                }
                yAxisFormat.Key = strKey;
                // Unlike the other layers, the title is the label alone, with no unit in
                // parentheses; the tooltips built above still add the unit after each value.
                yAxisFormat.Title = _ResManager.GetString("String26", BLShared.CurrentUICulture);
                yAxisFormat.LineColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor));
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMajorGridLines)));
                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMinorGridLines)));
                if (objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue));
                }
                #endregion

                #region "Initialize Curve Property"
                Color curveColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor));
                DashStyle lineStyle = (DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisStyle));
                int lineThickness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisThikness));
                Graph.Graph objGraph = new Graph.Graph(zedGraphControl);
                objGraph.AddCurve(PaneKey, strKey, curveList, xAxisFormat, yAxisFormat, SymbolType.XCross, curveColor, lineThickness, lineStyle);
                #endregion

                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    // Crest factor alarms are drawn for the USCrestFactor trigger field.
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.USCrestFactor);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }

            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayUSCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        #endregion

        #region Overlay -> Vib Acc RMS

        /// <summary>
        /// Add Overlay VibAccRMS Layer
        /// </summary>
        private void AddOverlayVibAccRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Plots the VibAccRMS column with the String27 label and VibAccRMS settings, and draws
            // alarms for the RMSAcceleration trigger field.
            try
            {
                #region Declaration
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> StatTrendOverlaySetting = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();
                PointPairList curveList = new PointPairList();
                string sensorGroupUnit = string.Empty;
                // Only the part of the sensor group unit before the first '-' is used: a unit
                // stored as A-B becomes A, and a unit without '-' is kept whole. This shortened
                // unit feeds the tooltips, the axis title and the key.
                string[] arysensorGroupUnit = objSensorBusinessLogic.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split('-');
                sensorGroupUnit = arysensorGroupUnit[0];
                #endregion

                for (int counter = 0; counter < LayerData.Rows.Count; counter++)
                {
                    double measureData = double.MaxValue;

                    // As in the ultrasonic layers, DBNull or empty text gives a missing point, and
                    // any other non-numeric text throws.
                    if (LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()].ToString() != string.Empty)
                    {
                        measureData = Convert.ToDouble(LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()]);
                    }

                    DateTime measureDate = Convert.ToDateTime(Convert.ToDateTime(LayerData.Rows[counter][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]).ToString("dd/MMM/yyyy HH:mm:ss"));
                    double xValue = (double)new XDate(measureDate);
                    string strInfo = string.Empty;
                    strInfo = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String27", BLShared.CurrentUICulture) + "\n" + measureData.ToString() + " " + sensorGroupUnit + "\n" + measureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    curveList.Add(xValue, measureData, strInfo);
                }

                #region "Initialize Y Axis Property"
                Graph.Graph.AxisFormat yAxisFormat = new Graph.Graph.AxisFormat();
                yAxisFormat.Title = _ResManager.GetString("String27", BLShared.CurrentUICulture) + " (" + sensorGroupUnit + ")";
                // The key uses the shortened unit, so a stored unit A-B in pane P1 gives A-P1 on a
                // synchronized axis and A-P1-VibAccRMS otherwise.
                String strKey = sensorGroupUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    strKey += "-VibAccRMS";
                }
                yAxisFormat.Key = strKey;
                yAxisFormat.LineColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor));
                yAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMajorGridLines)));
                yAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMinorGridLines)));
                if (objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue) != string.Empty)
                {
                    yAxisFormat.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue));
                }
                #endregion

                #region "Initialize Curve Property"
                Color curveColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor));
                DashStyle lineStyle = (DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisStyle));
                int lineThickness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(StatTrendOverlaySetting, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisThikness));
                Graph.Graph objGraph = new Graph.Graph(zedGraphControl);
                objGraph.AddCurve(PaneKey, strKey, curveList, xAxisFormat, yAxisFormat, SymbolType.XCross, curveColor, lineThickness, lineStyle);
                #endregion

                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                {
                    // The trigger field passed for this layer is RMSAcceleration, not a field
                    // named after the VibAccRMS column.
                    DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration);
                }

                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                }
            }
            catch (Exception ex)
            {
                // Anything already added to the pane before a failure stays there; this handler
                // only wraps the message and rethrows.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayVibAccRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        #endregion

        #endregion
    }
}
