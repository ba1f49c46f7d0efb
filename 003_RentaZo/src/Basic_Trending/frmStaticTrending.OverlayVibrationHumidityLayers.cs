/*
 * Builds the vibration and humidity overlay curves of the static trending chart. Each of the five
 * methods reads one measurement column from a layer DataTable and turns every row into a ZedGraph
 * point. Each point is tagged with the node path, a localized label, the value with its unit, and
 * the time. The method then styles a Y axis from the overlay settings list and adds the curve to
 * the pane named by PaneKey on zedGraphControl. All five read the form's _IsXAxisSynchronized
 * flag, which decides both whether curve keys get a per-layer suffix and whether DrawAlarms and
 * DrawEvents run; _ShowOverlayAlarms and _ShowOverlayEvents then gate each of those calls. Empty
 * cells become ZedGraph's missing-value marker, and any failure is rethrown as GARRALIAException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZedGraph;
using System.Resources;
using RentaZo.Base_Classes;
using RentaZo.SystemConfig;
using RentaZo.Node;
using RentaZo.Alarm;
using RentaZo.Graph;
using RentaZo.Sensor;

namespace RentaZo.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        #region Graph Overlay & Drawing


        /// <summary>
        /// Adds the velocity RMS overlay for the node in OverCategory to pane PaneKey. It reuses
        /// the caller's xAxisFormat for the time axis, takes every style value from Settings
        /// through the VibVeloRMS setting keys, and takes its unit from the category's sensor
        /// group.
        /// </summary>
        private void AddOverlayVibVeloRMSLayer(string PaneKey, DataTable LayerData,
         Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            // Every step runs inside one try, so a bad setting string or an unconvertible cell
            // ends the whole layer; a failure before AddCurve leaves the pane without this curve.
            try
            {
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                // Settings is only read here, always through RetrieveGraphOverlaySetting, which
                // returns each setting as text that the code below converts.
                List<SysConfig> objOverlaySettings = Settings;

                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();

                // The unit is the text before the first '-' of the sensor group's unit, e.g. "A-B"
                // gives "A", and a unit with no '-' is kept whole; it is looked up once and used
                // for every row, the axis title and the curve key.
                string sMeasureUnit = string.Empty;
                // One point is collected per table row, in row order; an empty table reaches
                // AddCurve with an empty list.
                PointPairList ppList = new PointPairList();

                //--[2]
                sMeasureUnit = objSensorBusinessLogic.RetrieveSensorGroup(
                    Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split(new char[] { '-' })[0];

                //--[3]	  
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Double.MaxValue is ZedGraph's PointPair.Missing value, so a row whose cell
                    // text is empty plots as a gap rather than as zero; DBNull counts as empty
                    // because its ToString() is an empty string.
                    double dbYValue = Double.MaxValue;

                    //If null, denormalize for charting
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()].ToString() != string.Empty)
                    {
                        // A non-empty cell must convert to double; text that does not parse
                        // throws, and the catch below ends the layer.
                        dbYValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()]);
                    }

                    // MeasureDate must hold a value in every row, because Convert.ToDateTime
                    // throws on DBNull.
                    DateTime dtMeasureDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    // Formatting to whole seconds and parsing back drops the fraction, e.g.
                    // 10:15:30.750 becomes 10:15:30; both directions use the current culture's
                    // month abbreviations, so the round trip stays within one culture.
                    dtMeasureDate = Convert.ToDateTime(dtMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss"));

                    // XDate converts the DateTime into ZedGraph's day-based double, the X value
                    // ZedGraph uses for date axes.
                    XDate objXDate = new XDate(dtMeasureDate);
                    double xDate = (double)objXDate;
                    string sTag = string.Empty;
                    // The tooltip tag has four lines: the parent node's full path, the localized
                    // label, the value with unit (e.g. 3.2 with unit U gives "3.2 U") and the time
                    // to the second. The path is fetched again for each row.
                    sTag = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n"
                        + _ResManager.GetString("String30", BLShared.CurrentUICulture) + "\n" + dbYValue.ToString() + " " + sMeasureUnit + "\n"
                        + dtMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    // ZedGraph joins the points of a line in list order, so the line follows the
                    // table's row order.
                    ppList.Add((double)xDate, dbYValue, sTag);
                }

                //--[6]
                //--[5.1] AxisFormat
                Graph.Graph.AxisFormat objOverlayYAxisFormat = new Graph.Graph.AxisFormat();
                //--[5.2] Unique curve key name        
                string sCurveKey = sMeasureUnit + "-" + PaneKey;
                // When X axes are synchronized, the key is just unit and pane. For example, unit U
                // on pane P gives "U-P", so layers with the same unit on one pane carry the same
                // key.
                if (!_IsXAxisSynchronized)
                {
                    // When X axes are not synchronized, the suffix makes the key "U-P-VibVeloRMS",
                    // which is distinct from every other layer's key on that pane.
                    sCurveKey += "-" + "VibVeloRMS";
                }

                // The Y axis format takes the curve key as its Key, so axis and curve are matched
                // by the same name.
                objOverlayYAxisFormat.Key = sCurveKey;
                objOverlayYAxisFormat.Title = _ResManager.GetString("String30", BLShared.CurrentUICulture) + " (" + sMeasureUnit + ")";
                // Axis line color and curve color come from the same setting, so the axis is drawn
                // in its curve's color; the stored text is read as a color name.
                objOverlayYAxisFormat.LineColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor));
                // Grid flags are stored as integer text. "0" gives false, any other integer gives
                // true, and non-numeric text throws.
                objOverlayYAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMajorGridLines)));
                objOverlayYAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMinorGridLines)));

                // Max is set only when the setting is non-empty; otherwise the AxisFormat's own
                // default stays. A non-empty value must parse as a double.
                if (objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(objOverlaySettings,
                    SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue) != string.Empty)
                {
                    objOverlayYAxisFormat.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue));
                }

                Color GraphColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor));
                // The stored integer is cast straight to DashStyle, e.g. 0 is Solid, 1 is Dash and
                // 2 is Dot; the value is not range-checked here.
                DashStyle GraphLineStyle = (DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                     objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisStyle));
                // Thickness must be whole-number text, because Convert.ToInt32 throws on text such
                // as "1.5".
                int GraphLineThikness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                         objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisThikness));

                // A new Graph wrapper around zedGraphControl is built for this layer, and the
                // curve is added through it with XCross symbols in the configured color, width and
                // dash style.
                Graph.Graph ObjectGraph = new RentaZo.Graph.Graph(zedGraphControl);
                ObjectGraph.AddCurve(PaneKey, sCurveKey, ppList, xAxisFormat,
                objOverlayYAxisFormat, SymbolType.XCross, GraphColor, GraphLineThikness, GraphLineStyle);

                //--[D4]
                if (_IsXAxisSynchronized)
                {
                    //Draw alarm that is associated to measurement
                    if (_ShowOverlayAlarms)
                    {
                        // Alarms and events are drawn only on a synchronized X axis, so
                        // unsynchronized layers show the curve alone; RMSSpeed selects which alarm
                        // triggers belong to this layer.
                        DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed);
                    }
                    //Draw event that have no measurementid in
                    if (_ShowOverlayEvents)
                    {
                        // Events are looked up by the category's parent node id, the same id the
                        // tooltips use for the node path.
                        DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including setting, number and date conversion errors, is rethrown
                // as GARRALIAException; only ex.Message is passed on, not the exception itself.
                throw new RentaZo.GARRALIAException(ex.Message, "frmStaticTrending",
                   "AddOverVibVeloRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds the peak acceleration overlay. It follows the same steps as the velocity RMS layer,
        /// but reads the VibAccPeak column, labels with resource String28, styles from the VibPeak
        /// setting keys and draws alarms for PeakAcceleration.
        /// </summary>
        private void AddOverlayVibAccPeakLayer(string PaneKey, DataTable LayerData,
            Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> objOverlaySettings = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();

                string sMeasureUnit = string.Empty;
                PointPairList ppList = new PointPairList();

                //--[2]		   
                sMeasureUnit = objSensorBusinessLogic.RetrieveSensorGroup(
                    Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split(new char[] { '-' })[0];

                //--[3]	  
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Empty peak cells get the missing marker, so they break the line instead of
                    // dropping it to zero.
                    double dbYValue = Double.MaxValue;

                    //If null, denormalize for charting
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()].ToString() != string.Empty)
                    {
                        // Cell values that are not empty but hold text that is not a number throw
                        // here and abort the whole layer.
                        dbYValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()]);
                    }

                    DateTime dtMeasureDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    dtMeasureDate = Convert.ToDateTime(dtMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss"));// Remove Millisecond, do not need it

                    XDate objXDate = new XDate(dtMeasureDate);
                    double xDate = (double)objXDate;
                    string sTag = string.Empty;
                    // The node path comes from the parent of the category node, not from the
                    // category node itself.
                    sTag = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n"
                        + _ResManager.GetString("String28", BLShared.CurrentUICulture) + "\n" + dbYValue.ToString() + " " + sMeasureUnit + "\n"
                        + dtMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    // Each point holds the second-rounded X date, the peak value or missing
                    // marker, and its four-line tag.
                    ppList.Add(xDate, dbYValue, sTag);
                }

                //--[6]
                //--[5.1] AxisFormat
                Graph.Graph.AxisFormat objOverlayYAxisFormat = new Graph.Graph.AxisFormat();
                //--[5.2] Unique curve key name        
                string sCurveKey = sMeasureUnit + "-" + PaneKey;
                // In unsynchronized mode, the "VibAccPeak" suffix keeps this curve's key apart
                // from any other layer with the same unit on the same pane.
                if (!_IsXAxisSynchronized)
                {
                    sCurveKey += "-" + "VibAccPeak";
                }

                objOverlayYAxisFormat.Key = sCurveKey;
                // The axis title is the localized label followed by the unit in brackets, e.g.
                // label L and unit U give "L (U)".
                objOverlayYAxisFormat.Title = _ResManager.GetString("String28", BLShared.CurrentUICulture) + " (" + sMeasureUnit + ")";
                objOverlayYAxisFormat.LineColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor));
                objOverlayYAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMajorGridLines)));
                objOverlayYAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMinorGridLines)));
                // The max setting is read twice, once to test for empty text and once to parse it.
                if (objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(objOverlaySettings,
                   SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue) != string.Empty)
                {
                    objOverlayYAxisFormat.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                       objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue));
                }

                Color GraphColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor));
                // The dash style for the peak curve comes from the VibPeakAxisStyle setting, with
                // the same integer-to-DashStyle cast as the other layers.
                DashStyle GraphLineStyle = (DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                     objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisStyle));
                int GraphLineThikness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                                         objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisThikness));

                Graph.Graph ObjectGraph = new RentaZo.Graph.Graph(zedGraphControl);
                ObjectGraph.AddCurve(PaneKey, sCurveKey, ppList, xAxisFormat,
                objOverlayYAxisFormat, SymbolType.XCross, GraphColor, GraphLineThikness, GraphLineStyle);

                if (_IsXAxisSynchronized)
                {
                    //Draw alarm that is associated to measurement
                    if (_ShowOverlayAlarms)
                    {
                        // PeakAcceleration selects the alarm triggers tied to this layer's
                        // measurement.
                        DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration);
                    }
                    //Draw event that have no measurementid in
                    if (_ShowOverlayEvents)
                    {
                        DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                    }
                }
            }
            catch (Exception ex)
            {
                // The third argument is fixed text that identifies this layer's method inside the
                // rethrown exception.
                throw new RentaZo.GARRALIAException(ex.Message, "frmStaticTrending",
                   "AddOverVibAccPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");

            }
        }


        /// <summary>
        /// Adds the crest-factor overlay from the VibAccCrestFactor column, with resource String29,
        /// the VibCrestFac setting keys and the CrestFactorAcceleration alarm field.
        /// </summary>
        private void AddOverlayVibAccCrestLayer(string PaneKey, DataTable LayerData,
            Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> objOverlaySettings = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();

                string sMeasureUnit = string.Empty;
                // The unit is still taken from the sensor group even though the axis title below
                // omits it; it feeds the curve key and the tooltip line.
                sMeasureUnit = objSensorBusinessLogic.RetrieveSensorGroup(
                    Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split(new char[] { '-' })[0];

                PointPairList ppList = new PointPairList();

                //--[3]
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {                    
                    double dbYValue = Double.MaxValue;
                    // An empty crest-factor cell leaves the missing marker in place, which shows
                    // as a gap.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()].ToString() != string.Empty)
                    {
                        dbYValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()]);
                    }

                    DateTime dtMeasureDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    dtMeasureDate = Convert.ToDateTime(dtMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss"));// Remove Millisecond, do not need it

                    XDate objXDate = new XDate(dtMeasureDate);
                    double xDate = (double)objXDate;
                    string sTag = string.Empty;
                    // The crest factor's tooltip appends the sensor-group unit to the value just
                    // as the other layers do.
                    sTag = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n"
                        + _ResManager.GetString("String29", BLShared.CurrentUICulture) + "\n" + dbYValue.ToString() + " " + sMeasureUnit + "\n"
                        + dtMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    ppList.Add(xDate, dbYValue, sTag);
                }

                //--[6]
                //--[5.1] AxisFormat
                Graph.Graph.AxisFormat objOverlayYAxisFormat = new Graph.Graph.AxisFormat();
                //--[5.2] Unique curve key name        
                string sCurveKey = sMeasureUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                {
                    // "VibAccCrest" is the suffix that marks this layer's key when X axes are
                    // independent.
                    sCurveKey += "-" + "VibAccCrest";
                }

                objOverlayYAxisFormat.Key = sCurveKey;

                // Unlike the other layers, this title has no bracketed unit, so the axis shows
                // only the localized label.
                objOverlayYAxisFormat.Title = _ResManager.GetString("String29", BLShared.CurrentUICulture);
                objOverlayYAxisFormat.LineColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor));
                objOverlayYAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMajorGridLines)));
                objOverlayYAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMinorGridLines)));
                // With an empty max setting the crest-factor axis keeps the default maximum.
                if (objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(objOverlaySettings,
                   SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue) != string.Empty)
                {
                    objOverlayYAxisFormat.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                       objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue));
                }             

                Color GraphColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor));              
                DashStyle GraphLineStyle = (DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                     objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisStyle));
                int GraphLineThikness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisThikness));

                // The curve goes into the same pane key as the layers drawn beside it, using the
                // crest-factor color, width and dash settings.
                Graph.Graph ObjectGraph = new RentaZo.Graph.Graph(zedGraphControl);
                ObjectGraph.AddCurve(PaneKey, sCurveKey, ppList, xAxisFormat,
                objOverlayYAxisFormat, SymbolType.XCross, GraphColor, GraphLineThikness, GraphLineStyle);

                if (_IsXAxisSynchronized)
                {
                    //Draw alarm that is associated to measurement
                    if (_ShowOverlayAlarms)
                    {
                        // CrestFactorAcceleration selects the alarm triggers for this layer.
                        DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration);
                    }
                    //Draw event that have no measurementid in
                    if (_ShowOverlayEvents)
                    {
                        DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                    }
                }
            }
            catch (Exception ex)
            {
                // Conversion, lookup and drawing errors all leave through this rethrow with the
                // crest layer's method text.
                throw new RentaZo.GARRALIAException(ex.Message, "frmStaticTrending",
                   "AddOverVibAccCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");

            }
        }

        /// <summary>
        /// Adds the dry-temperature humidity overlay from the HumidityDryTemp column, with resource
        /// String32, the HumidityDryTempValue setting keys and the Dry alarm field.
        /// </summary>
        private void AddOverlayHumidityDryTempLayer(string PaneKey, DataTable LayerData,
            Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> objOverlaySettings = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();

                PointPairList ppList = new PointPairList();

                //--[2]
                string sMeasureUnit = string.Empty;
                // The unit here comes from the static
                // SensorBusinessLogic.TemperatureMeasureUnit(), not from the category's sensor
                // group. The curve key, axis title and tooltips therefore all carry the
                // temperature unit.
                sMeasureUnit = SensorBusinessLogic.TemperatureMeasureUnit();

                //--[3]
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dbYValue = Double.MaxValue;
                    // Empty dry-temperature cells become gaps through the missing marker.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()].ToString() != string.Empty)
                    {
                        dbYValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()]);
                    }
                    DateTime dtMeasureDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    dtMeasureDate = Convert.ToDateTime(dtMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss"));// Remove Millisecond, do not need it

                    XDate objXDate = new XDate(dtMeasureDate);
                    double xDate = (double)objXDate;
                    string sTag = string.Empty;
                    // The tooltip's value line uses the temperature unit, e.g. value 21 with unit
                    // U gives "21 U".
                    sTag = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n"
                        + _ResManager.GetString("String32", BLShared.CurrentUICulture) + "\n" + dbYValue.ToString() + " " + sMeasureUnit + "\n"
                        + dtMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    ppList.Add(xDate, dbYValue, sTag);
                }

                //--[6]
                //--[5.1] AxisFormat
                Graph.Graph.AxisFormat objOverlayYAxisFormat = new Graph.Graph.AxisFormat();
                //--[5.2] Unique curve key name        
                string sCurveKey = sMeasureUnit + "-" + PaneKey;
                // The title is set before the key; the two are independent, so their order has no
                // effect.
                objOverlayYAxisFormat.Title = _ResManager.GetString("String32", BLShared.CurrentUICulture) + " (" + sMeasureUnit + ")";
                if (!_IsXAxisSynchronized)
                {
                    // "HumDryTemp" is the suffix used when X axes are independent.
                    sCurveKey += "-" + "HumDryTemp";
                }
                objOverlayYAxisFormat.Key = sCurveKey;
                objOverlayYAxisFormat.LineColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor));
                objOverlayYAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMajorGridLines)));
                objOverlayYAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMinorGridLines)));
                // The max for the dry-temperature axis comes from HumidityDryTempValueMaxYValue,
                // applied only when that setting is non-empty.
                if (objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(objOverlaySettings,
                   SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue) != string.Empty)
                {
                    objOverlayYAxisFormat.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                       objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue));
                }              

                Color GraphColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                   objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor));
                DashStyle GraphLineStyle = (DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                     objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisStyle));
                int GraphLineThikness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisThikness));

                // The curve is added with XCross symbols and the HumidityDryTempValue color,
                // thickness and dash style.
                Graph.Graph ObjectGraph = new RentaZo.Graph.Graph(zedGraphControl);
                ObjectGraph.AddCurve(PaneKey, sCurveKey, ppList, xAxisFormat,
                objOverlayYAxisFormat, SymbolType.XCross, GraphColor, GraphLineThikness, GraphLineStyle);

                if (_IsXAxisSynchronized)
                {
                    //Draw alarm that is associated to measurement
                    if (_ShowOverlayAlarms)
                    {
                        // Dry selects the alarm triggers for this layer on a synchronized axis.
                        DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.Dry);
                    }
                    //Draw event that have no measurementid in
                    if (_ShowOverlayEvents)
                    {
                        DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                    }
                }
            }
            catch (Exception ex)
            {
                // The rethrown exception names the dry-temperature layer's method.
                throw new RentaZo.GARRALIAException(ex.Message, "frmStaticTrending",
                   "AddOverlayHumidityDryTempLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");

            }
        }


        /// <summary>
        /// Adds the relative humidity overlay from the HumidityRel column, with resource String31,
        /// the HumidityRelValue setting keys and the RelativeHumidity alarm field.
        /// </summary>
        private void AddOverlayHumidityRelLayer(string PaneKey, DataTable LayerData,
            Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic objSysConfigBusinessLogic = new SysConfigBusinessLogic();
                List<SysConfig> objOverlaySettings = Settings;
                NodeBusinessLogic objNodeBusinessLogic = new NodeBusinessLogic();
                SensorBusinessLogic objSensorBusinessLogic = new SensorBusinessLogic();

                PointPairList ppList = new PointPairList();

                //--[2]
                string sMeasureUnit = string.Empty;
                // Unlike the dry-temperature layer, this layer takes its unit from the category's
                // sensor group, as the text before the first '-'.
                sMeasureUnit = objSensorBusinessLogic.RetrieveSensorGroup(
                    Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split(new char[] { '-' })[0];

                //--[3]
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double dbYValue = Double.MaxValue;
                    // Empty relative-humidity cells get the missing marker and plot as gaps.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()].ToString() != string.Empty)
                    {
                        dbYValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()]);
                    }

                    DateTime dtMeasureDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    dtMeasureDate = Convert.ToDateTime(dtMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss"));// Remove Millisecond, do not need it

                    XDate objXDate = new XDate(dtMeasureDate);
                    double xDate = (double)objXDate;
                    string sTag = string.Empty;
                    // Each tooltip repeats the same node path and localized label, and differs
                    // only in value and time.
                    sTag = objNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n"
                        + _ResManager.GetString("String31", BLShared.CurrentUICulture) + "\n" + dbYValue.ToString() + " " + sMeasureUnit + "\n"
                        + dtMeasureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    ppList.Add(xDate, dbYValue, sTag);
                }

                //--[6]
                //--[5.1] AxisFormat
                Graph.Graph.AxisFormat objOverlayYAxisFormat = new Graph.Graph.AxisFormat();
                //--[5.2] Unique curve key name        
                string sCurveKey = sMeasureUnit + "-" + PaneKey;

                // The axis title is the label followed by the bracketed unit, set before the key
                // as in the dry-temperature layer.
                objOverlayYAxisFormat.Title = _ResManager.GetString("String31", BLShared.CurrentUICulture) + " (" + sMeasureUnit + ")";
                if (!_IsXAxisSynchronized)
                {
                    // "HumRel" is the suffix that separates this layer's key when X axes are
                    // independent.
                    sCurveKey += "-" + "HumRel";
                }
                objOverlayYAxisFormat.Key = sCurveKey;
                objOverlayYAxisFormat.LineColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor));
                objOverlayYAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMajorGridLines)));
                objOverlayYAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMinorGridLines)));
                // The relative-humidity max is applied only when HumidityRelValueMaxYValue holds
                // text that parses as a double.
                if (objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(objOverlaySettings,
                   SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue) != string.Empty)
                {
                    objOverlayYAxisFormat.Max = Convert.ToDouble(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                       objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue));
                }              

                Color GraphColor = Color.FromName(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor));
                DashStyle GraphLineStyle = (DashStyle)Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                     objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisStyle));
                int GraphLineThikness = Convert.ToInt32(objSysConfigBusinessLogic.RetrieveGraphOverlaySetting(
                    objOverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisThikness));

                // A separate Graph wrapper adds this curve to pane PaneKey with the
                // HumidityRelValue styles.
                Graph.Graph ObjectGraph = new RentaZo.Graph.Graph(zedGraphControl);
                ObjectGraph.AddCurve(PaneKey, sCurveKey, ppList, xAxisFormat,
                objOverlayYAxisFormat, SymbolType.XCross, GraphColor, GraphLineThikness, GraphLineStyle);

                if (_IsXAxisSynchronized)
                {
                    //Draw alarm that is associated to measurement
                    if (_ShowOverlayAlarms)
                    {
                        // RelativeHumidity selects the alarm triggers drawn for this layer.
                        DrawAlarms(PaneKey, OverCategory, AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity);
                    }
                    //Draw event that have no measurementid in
                    if (_ShowOverlayEvents)
                    {
                        // Events for the parent node are drawn again for this layer whenever
                        // events are enabled and axes are synchronized.
                        DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in this layer is rethrown with the relative-humidity method text.
                throw new RentaZo.GARRALIAException(ex.Message, "frmStaticTrending",
                   "AddOverlayHumidityRelLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
        #endregion
    }
}
