/*
 * Turns measurement rows into ZedGraph curves, with one method per measured quantity: the dry
 * temperature of the humidity sensor, relative humidity, temperature and RPM. Each method walks
 * its DataTable once and builds a point list with tooltips. When no overlay categories are shown,
 * it also fills the form's myExcelData export grid. It then builds a Y-axis format from the passed
 * settings list, hands points and axes to Graph.AddCurve on zedGraphControl, and draws alarm and
 * event markers last. The _XlDateAdded flag is shared by all four methods: once any of them runs
 * without overlays it stays true here, so later calls skip the date column.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using ZedGraph;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Shared;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using RentaZo.Base_Classes;
using RentaZo.Graph;
using RentaZo.Node;
using RentaZo.Sensor;
using RentaZo.Reports;
using RentaZo.SystemConfig;
using RentaZo.Event;
using RentaZo.Alarm;
using RentaZo.Measurement;
using System.Drawing.Printing;

namespace RentaZo.Basic_Trending
{
    public partial class frmStaticTrending : System.Windows.Forms.Form
    {
        /// <summary>
        /// Plots the HumidityDryTemp column against MeasureDate in pane PaneKey, labelled with the
        /// temperature unit and styled by the HumidityDryTempValue* settings. Settings is only
        /// read, never changed. Any setting that fails to parse (grid-line flag, style, thickness
        /// or max) throws and surfaces as GARRALIAException, after the points and export cells are
        /// already built.
        /// </summary>
        private void AddMainHumidityDryTempLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<SysConfig> Settings)
        {
            SysConfigBusinessLogic _SysConfigManager;
            List<SysConfig> _HydraulicConfigData;
            NodeBusinessLogic _NodeManager;

            double _Value;
            DateTime _MDate;
            double X;
            string _Title;
            string _Unit;

            try
            {
                _SysConfigManager = new SysConfigBusinessLogic();
                _NodeManager = new NodeBusinessLogic();
                SensorBusinessLogic _SensorManager;
                _SensorManager = new SensorBusinessLogic();

                _HydraulicConfigData = Settings;

                PointPairList _Points;
                _Points = new PointPairList();


                _Unit = string.Empty;
                _Unit = SensorBusinessLogic.TemperatureMeasureUnit();

                for (int i = 0; i <= LayerData.Rows.Count - 1; i++)
                {
                    // double.MaxValue stands for an empty cell, because ZedGraph treats it as
                    // PointPair.Missing and breaks the line there instead of plotting a value. The
                    // export step below also leaves that cell unset.
                    _Value = double.MaxValue;
                    
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()].ToString() != string.Empty)
                        _Value = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()]);

                    _MDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    // Formatting to whole seconds and parsing back drops fractions, so
                    // 10:15:30.750 becomes 10:15:30 for both X and the tooltip. Both steps use the
                    // current culture's month abbreviation, so the round trip needs format and
                    // parse to run under the same culture.
                    _MDate = Convert.ToDateTime(_MDate.ToString("dd/MMM/yyyy HH:mm:ss"));
                    // XDate converts implicitly to double, the day-number form ZedGraph plots on
                    // date axes.
                    X = new XDate(_MDate);
                    string _ToolTip = string.Empty;
                    // The tooltip is four lines: the node path of the main category's parent, the
                    // localized quantity name, the value with its unit, then the timestamp.
                    _ToolTip = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String32", BLShared.CurrentUICulture) + "\n" + _Value.ToString() + " " + _Unit + "\n" + _MDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    _Points.Add(X, _Value, _ToolTip);

                    // Export data is collected only for a plain main-layer view, and with overlay
                    // categories the grid is left untouched. Table row i maps to array row i. If
                    // myExcelData has fewer rows than LayerData, the index throws and is rethrown
                    // as GARRALIAException.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        // Column 0 holds the dates and is written only while _XlDateAdded is
                        // false. Layers that run later reuse those dates and rely on their rows
                        // being in the same order.
                        if (_XlDateAdded == false)
                        {
                            myExcelData[i, 0] = _MDate;
                        }
                        // Column 1 is shared by all four layer methods. A later call overwrites it
                        // only at rows where it has a value, so a row that is empty in that layer
                        // keeps the earlier layer's number.
                        if (_Value != double.MaxValue)
                        {
                            myExcelData[i, 1] = _Value;
                        }
                    }
                }

                // The flag is set after the loop rather than inside it so that every row of this
                // layer gets its date. With zero rows the flag is still set, and column 0 stays
                // unwritten.
                if (_GraphManager.OverlayCategoryList.Count == 0 && _XlDateAdded == false)
                    _XlDateAdded = true;


                Graph.Graph.AxisFormat _YAxisFormat;
                string _Key;
                _YAxisFormat = new Graph.Graph.AxisFormat();

                // The key links the curve to its Y axis: unit U in pane P gives "U-P". Without
                // X-axis synchronization the layer suffix is added ("U-P-HumDryTemp"), so this
                // layer and AddMainTemperatureLayer, which share TemperatureMeasureUnit, get
                // distinct keys. With synchronization both produce the same key.
                _Key = _Unit + "-" + PaneKey;
                _Title = _ResManager.GetString("String32",BLShared.CurrentUICulture) + " (" + _Unit + ")";

                _YAxisFormat.Title = _Title;

                if (!_IsXAxisSynchronized)
                    _Key += "-HumDryTemp";

                _YAxisFormat.Key = _Key;

                // Settings come back as strings. Colors are looked up by name, and an unknown name
                // yields a color whose ARGB value is zero. Flags are parsed as integers first, so
                // "0" is false, any other integer is true, and "true" throws.
                _YAxisFormat.LineColor = System.Drawing.Color.FromName(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor));
                _YAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMajorGridLines)));
                _YAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisShowMinorGridLines)));

                // An empty max setting leaves _YAxisFormat.Max unassigned; a non-empty,
                // non-numeric one throws.
                if (_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue) != string.Empty)
                    _YAxisFormat.Max = Convert.ToDouble(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueMaxYValue));

                System.Drawing.Color _Color;
                DashStyle _DashStyle;
                int _Thikness;

                _Color = System.Drawing.Color.FromName(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisLineColor));
                // The integer is cast to DashStyle without a range check: 0 Solid, 1 Dash, 2 Dot,
                // 3 DashDot, 4 DashDotDot, 5 Custom. Any other number passes through as an
                // undefined enum value.
                _DashStyle = (DashStyle)Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisStyle));
                _Thikness = Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityDryTempValueAxisThikness));

                Graph.Graph _Graph;
                // Each call wraps the same zedGraphControl, so curves from all layers end up in
                // one control, addressed by pane key and axis key.
                _Graph = new Graph.Graph(this.zedGraphControl);

                _Graph.AddCurve(PaneKey, _Key, _Points, xAxisFormat, _YAxisFormat, SymbolType.XCross, _Color, _Thikness, _DashStyle);




                // When the prior alarm belongs to this curve ("HumDryTemp"), only it is drawn and
                // main-layer alarms are skipped. Main-layer alarms need a synchronized X axis.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "HumDryTemp")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.Dry);
                }


                // Events do not depend on the alarm branch above, so they are drawn even when a
                // prior alarm was shown.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    this.DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }

			
            }
            catch (Exception ex)
            {
                // Any failure, including a bad setting string, is rethrown as GARRALIAException.
                // Only the original exception's message is carried over.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainHumidityDryTempLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }

        /// <summary>
        /// Plots the HumidityRel column the same way as the dry-temperature layer, using the
        /// HumidityRelValue* settings and relative-humidity alarms. The unit comes from the sensor
        /// group of the main category rather than from the temperature unit. Setting, index and
        /// parse failures end in GARRALIAException as in the other layers.
        /// </summary>
        private void AddMainHumidityRelLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            SysConfigBusinessLogic _SysConfigManager;
            List<SysConfig> _HydraulicConfigData;
            NodeBusinessLogic _NodeManager;

            double _Value;
            DateTime _MDate;
            double X;
            string _Title;
            string _Unit;

            try
            {
                _SysConfigManager = new SysConfigBusinessLogic();
                _NodeManager = new NodeBusinessLogic();
                SensorBusinessLogic _SensorManager;
                _SensorManager = new SensorBusinessLogic();

                _HydraulicConfigData = Settings;

                PointPairList _Points;
                _Points = new PointPairList();


                _Unit = string.Empty;
                string[] _TempSensorValues;
                // SensorGroupUnit can hold several units joined by '-', and only the first part is
                // used: "A-B" gives "A", and a unit without '-' is used whole. A null category
                // detail, sensor or unit throws before any point is built.
                _TempSensorValues = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit.Split('-');
                _Unit = _TempSensorValues[0];

                for (int i = 0; i <= LayerData.Rows.Count - 1; i++)
                {
                    // Empty cells get the double.MaxValue gap marker, so the curve breaks there
                    // and column 1 keeps whatever an earlier layer wrote.
                    _Value = double.MaxValue;


                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()].ToString() != string.Empty)
                        _Value = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()]);

                    _MDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    // Rounds the time down to whole seconds through a culture-dependent string, as
                    // in the other layers.
                    _MDate = Convert.ToDateTime(_MDate.ToString("dd/MMM/yyyy HH:mm:ss"));
                    X = new XDate(_MDate);

                    string _ToolTip = string.Empty;
                    _ToolTip = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String31", BLShared.CurrentUICulture) + "\n" + _Value.ToString() + " " + _Unit + "\n" + _MDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    _Points.Add(X, _Value, _ToolTip);

                    // Writes export rows by index only when no overlays are shown; the array must
                    // be at least as long as the table.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        if (_XlDateAdded == false)
                        {
                            myExcelData[i, 0] = _MDate;
                        }
                        if (_Value != double.MaxValue)
                        {
                            myExcelData[i, 1] = _Value;
                        }
                    }
                }

                // Once this is set, later layers skip column 0 even if their row count or order
                // differs.
                if (_GraphManager.OverlayCategoryList.Count == 0 && _XlDateAdded == false)
                    _XlDateAdded = true;


                Graph.Graph.AxisFormat _YAxisFormat;
                string _Key;
                _YAxisFormat = new Graph.Graph.AxisFormat();

                // Unit U and pane P give "U-P", or "U-P-HumRel" without synchronization. Because
                // the unit comes from the sensor group, this key can match another layer's key in
                // the same pane only when the units match.
                _Key = _Unit + "-" + PaneKey;

                _Title = _ResManager.GetString("String31", BLShared.CurrentUICulture) + " (" + _Unit + ")";


                _YAxisFormat.Title = _Title;

                if (!_IsXAxisSynchronized)
                    _Key += "-HumRel";

                _YAxisFormat.Key = _Key;

                _YAxisFormat.LineColor = System.Drawing.Color.FromName(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisLineColor));
                _YAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisShowMajorGridLines)));
                _YAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisShowMinorGridLines)));

                if (_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueMaxYValue) != string.Empty)
                    _YAxisFormat.Max = Convert.ToDouble(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueMaxYValue));


                System.Drawing.Color _Color;
                DashStyle _DashStyle;
                int _Thikness;

                _Color = System.Drawing.Color.FromName(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisLineColor));
                // Style and thickness must be integer strings, and the style maps straight onto
                // DashStyle values.
                _DashStyle = (DashStyle)Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisStyle));
                _Thikness = Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.HumidityRelValueAxisThikness));

                Graph.Graph _Graph;
                _Graph = new Graph.Graph(this.zedGraphControl);

                _Graph.AddCurve(PaneKey, _Key, _Points, xAxisFormat, _YAxisFormat, SymbolType.XCross, _Color, _Thikness, _DashStyle);


                // A prior alarm on "HumRel" replaces the relative-humidity alarms for this pane.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "HumRel")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RelativeHumidity);
                }

                // Drawn independently of the alarm branch, and only with a synchronized X axis.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    this.DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }

			
            }
            catch (Exception ex)
            {
                // As in the other layers, only the message is passed on, so the original exception
                // type is not kept.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainHumidityRelLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }

        /// <summary>
        /// Plots the TemperatureValue column with the TempValue* settings and temperature alarms.
        /// It shares TemperatureMeasureUnit with the dry-temperature layer, so the two are kept on
        /// separate axis keys only through their suffixes when the X axis is unsynchronized.
        /// </summary>
        private void AddMainTemperatureLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<SysConfig> Settings)
        {
            SysConfigBusinessLogic _SysConfigManager;
            List<SysConfig> _HydraulicConfigData;
            NodeBusinessLogic _NodeManager;

            double _Value;
            DateTime _MDate;
            double X;
            string _Title;
            string _Unit;

            try
            {
                _SysConfigManager = new SysConfigBusinessLogic();
                _NodeManager = new NodeBusinessLogic();
                SensorBusinessLogic _SensorManager;
                _SensorManager = new SensorBusinessLogic();

                _HydraulicConfigData = Settings;

                PointPairList _Points;
                _Points = new PointPairList();


                _Unit = string.Empty;
                _Unit = SensorBusinessLogic.TemperatureMeasureUnit();

                for (int i = 0; i <= LayerData.Rows.Count - 1; i++)
                {
                    // A blank or DBNull cell leaves the gap marker, and a non-numeric one throws.
                    _Value = double.MaxValue;
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()].ToString() != string.Empty)
                        _Value = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()]);

                    _MDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    // Whole-second truncation, e.g. 08:00:59.999 becomes 08:00:59.
                    _MDate = Convert.ToDateTime(_MDate.ToString("dd/MMM/yyyy HH:mm:ss"));
                    X = new XDate(_MDate);

                    string _ToolTip = string.Empty;
                    _ToolTip = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String33", BLShared.CurrentUICulture) + "\n" + _Value.ToString() + " " + _Unit + "\n" + _MDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    _Points.Add(X, _Value, _ToolTip);

                    // Export rows follow table rows; column 0 is written only if no earlier layer
                    // has set _XlDateAdded.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        if (_XlDateAdded == false)
                        {
                            myExcelData[i, 0] = _MDate;
                        }
                        if (_Value != double.MaxValue)
                        {
                            myExcelData[i, 1] = _Value;
                        }
                    }
                }

                // With no overlays, even an empty table sets the flag, so later layers skip column
                // 0.
                if (_GraphManager.OverlayCategoryList.Count == 0 && _XlDateAdded == false)
                    _XlDateAdded = true;


                Graph.Graph.AxisFormat _YAxisFormat;
                string _Key;
                _YAxisFormat = new Graph.Graph.AxisFormat();

                // "U-P" for unit U in pane P, or "U-P-Temp" when unsynchronized, distinct from the
                // dry-temperature key.
                _Key = _Unit + "-" + PaneKey;
                _Title = _ResManager.GetString("String33", BLShared.CurrentUICulture) + " (" + _Unit + ")";

                _YAxisFormat.Title = _Title;
                if (!_IsXAxisSynchronized)
                    _Key += "-Temp";

                _YAxisFormat.Key = _Key;
                _YAxisFormat.LineColor = System.Drawing.Color.FromName(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisLineColor));
                _YAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisShowMajorGridLines)));
                _YAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisShowMinorGridLines)));

                // A non-empty, non-numeric max throws, while an empty one leaves Max unassigned.
                if (_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueMaxYValue) != string.Empty)
                    _YAxisFormat.Max = Convert.ToDouble(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueMaxYValue));

                System.Drawing.Color _Color;
                DashStyle _DashStyle;
                int _Thikness;

                _Color = System.Drawing.Color.FromName(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisLineColor));
                _DashStyle = (DashStyle)Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisStyle));
                _Thikness = Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.TempValueAxisThikness));

                Graph.Graph _Graph;
                _Graph = new Graph.Graph(this.zedGraphControl);

                _Graph.AddCurve(PaneKey, _Key, _Points, xAxisFormat, _YAxisFormat, SymbolType.XCross, _Color, _Thikness, _DashStyle);




                // A prior alarm tagged "Temp" takes precedence over the temperature alarms.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "Temp")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.Temperature);
                }


                // Events are drawn for the main category's parent node whenever the X axis is
                // synchronized.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    this.DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }

			
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainTemperatureLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }

        /// <summary>
        /// Plots the RPMValue column with the RPMValue* settings and RPM alarms. Unlike the
        /// humidity layer, it uses the whole SensorGroupUnit string, without splitting on '-'.
        /// </summary>
        private void AddMainRPMLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<SysConfig> Settings)
        {
            SysConfigBusinessLogic _SysConfigManager;
            List<SysConfig> _HydraulicConfigData;
            NodeBusinessLogic _NodeManager;

            double _Value;
            DateTime _MDate;
            double X;
            string _Title;
            string _Unit;

            try
            {
                _SysConfigManager = new SysConfigBusinessLogic();
                _NodeManager = new NodeBusinessLogic();
                SensorBusinessLogic _SensorManager;
                _SensorManager = new SensorBusinessLogic();

                _HydraulicConfigData = Settings;

                PointPairList _Points;
                _Points = new PointPairList();


                _Unit = string.Empty;
                // A unit such as "A-B" stays "A-B" here, so it appears unchanged in the axis
                // title, the tooltip and the axis key.
                _Unit = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i <= LayerData.Rows.Count - 1; i++)
                {
                    // An empty cell becomes the double.MaxValue gap marker; the tooltip is built
                    // from _Value either way.
                    _Value = double.MaxValue;
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()].ToString() != string.Empty)
                        _Value = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()]);

                    _MDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    _MDate = Convert.ToDateTime(_MDate.ToString("dd/MMM/yyyy HH:mm:ss"));
                    X = new XDate(_MDate);

                    string _ToolTip = string.Empty;
                    _ToolTip = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String34", BLShared.CurrentUICulture) + "\n" + _Value.ToString() + " " + _Unit + "\n" + _MDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    _Points.Add(X, _Value, _ToolTip);

                    // Fills export rows only with no overlays, writing column 1 only where this
                    // layer has a value.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        if (_XlDateAdded == false)
                        {
                            myExcelData[i, 0] = _MDate;
                        }
                        if (_Value != double.MaxValue)
                        {
                            myExcelData[i, 1] = _Value;
                        }
                    }
                }

                // Marks the date column as filled for every later call, including when this table
                // had no rows.
                if (_GraphManager.OverlayCategoryList.Count == 0 && _XlDateAdded == false)
                    _XlDateAdded = true;


                Graph.Graph.AxisFormat _YAxisFormat;
                string _Key;
                _YAxisFormat = new Graph.Graph.AxisFormat();

                // "U-P", or "U-P-RPM" when unsynchronized, where U is the full sensor-group unit.
                _Key = _Unit + "-" + PaneKey;
                _Title = _ResManager.GetString("String34", BLShared.CurrentUICulture) + " (" + _Unit + ")";

                _YAxisFormat.Title = _Title;
                if (!_IsXAxisSynchronized)
                    _Key += "-RPM";

                _YAxisFormat.Key = _Key;
                _YAxisFormat.LineColor = System.Drawing.Color.FromName(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisLineColor));
                _YAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisShowMajorGridLines)));
                _YAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisShowMinorGridLines)));

                if (_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueMaxYValue) != string.Empty)
                    _YAxisFormat.Max = Convert.ToDouble(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueMaxYValue));

                System.Drawing.Color _Color;
                DashStyle _DashStyle;
                int _Thikness;

                _Color = System.Drawing.Color.FromName(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisLineColor));
                _DashStyle = (DashStyle)Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisStyle));
                _Thikness = Convert.ToInt32(_SysConfigManager.RetrieveStaticTrendingGraphSetting(_HydraulicConfigData, SysConfigBusinessLogic.StaticTrendingGraphSettings.RPMValueAxisThikness));

                Graph.Graph _Graph;
                _Graph = new Graph.Graph(this.zedGraphControl);

                _Graph.AddCurve(PaneKey, _Key, _Points, xAxisFormat, _YAxisFormat, SymbolType.XCross, _Color, _Thikness, _DashStyle);



                // A prior alarm tagged "RPM" replaces the RPM alarms; otherwise alarms need a
                // synchronized X axis and _ShowMainLayerAlarms.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "RPM")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    this.DrawAlarms(PaneKey, this._GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RPM);
                }


                // Events are drawn after the alarms and regardless of which alarm branch ran.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    this.DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }

			
            }
            catch (Exception ex)
            {
                // Any failure in this layer, including a bad index into myExcelData, is wrapped in
                // GARRALIAException with only its message.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainRPMLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }
    }
}
