/*
 * Builds one trend curve for each of four vibration statistics (acceleration RMS, velocity RMS,
 * acceleration peak and acceleration crest factor) for the main category of the static trending
 * graph, and adds it to a pane of the form's ZedGraph control. Each method walks the rows of
 * LayerData and turns the measure date and the statistic into a point with a multi-line tooltip
 * label. When no overlay categories are shown, it also copies the same values into the form-level
 * myExcelData grid, and the shared _XlDateAdded flag lets only the first layer drawn fill that
 * grid's date column. Axis and curve styling come from the passed settings list, then alarms or
 * events are drawn according to the form's display flags, and any failure is rethrown as
 * GARRALIAException.
 */
#region NameSpaces used in this file
using System;
using System.Data;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic; 
using RentaZo.Event;
using RentaZo.Alarm;
using RentaZo.Sensor;
using RentaZo.Node;
using RentaZo.SystemConfig;
using RentaZo.Graph;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Dart.PowerTCP.Ftp;
using ZedGraph;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolTip;
using System.Text;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Management;


#endregion
namespace RentaZo.Basic_Trending
{
    /// <summary>
    /// Static trending interface. Used to generate historic report for statistical parameters collected by the sensor.
    /// </summary>
    public partial class frmStaticTrending : System.Windows.Forms.Form
    {
        #region Process Functions
        /// <summary>
        /// Add new layer depicting vib acceleration RMS on top of primary layer.
        /// </summary>
        /// <param name="PaneKey">Unique Id for Master pane created for the graph</param>
        /// <param name="LayerData">Data rows to be drawn on the layer</param>
        private void AddMainVibAccRMSLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                #region Initialize Variables
                // Every styling value below is looked up by its StaticTrendingGraphSettings key in
                // the Settings list passed by the caller. Nothing is read from storage here, so
                // the caller must pass a list that holds all the VibAccRMS keys.
                SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                List<SysConfig> sysConfigList = Settings;  
                NodeBusinessLogic nodeManager = new NodeBusinessLogic();
                SensorBusinessLogic sensorManager = new SensorBusinessLogic();
                PointPairList PointList = new PointPairList();
                string MeasureUnit = string.Empty;
                #endregion

                // The unit is needed in three places: the point labels, the axis title and the
                // layer key. It must therefore be set before the loop.
                MeasureUnit = SensorBusinessLogic.AccelerationMeasureUnit();

                #region Add point to list
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Double.MaxValue marks an empty cell. It is the value ZedGraph uses for a
                    // missing point (PointPair.Missing), so the curve shows a gap there. The label
                    // still prints the number, and the Excel cell for that row is left unwritten.
                    double RMSVib = Double.MaxValue;
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()].ToString () != String.Empty)
                        RMSVib = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()]);
                    // MeasureDate must be convertible to a date. A DBNull or unparsable text
                    // throws, and the catch at the end of the method turns that into
                    // GARRALIAException.
                    DateTime OrginalDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);        
                    // The same current culture is used to format and to parse, so the month
                    // abbreviation round-trips. For example, 14:05:09.750 comes back as 14:05:09.
                    DateTime Temp = Convert.ToDateTime(OrginalDate.ToString("dd/MMM/yyyy HH:mm:ss"));/// Used to get rid of time in milisecond; useful when generating graph                        
                    // Because x has one-second resolution, two rows measured within the same
                    // second get the same x value.
                    double xVal = (double)new XDate(Temp);// Omitting milliseconds from xDate

                    string Lable = String.Empty;
                    
                    // The node path depends only on the main category's parent, so it is the same
                    // for every row but is fetched again on each pass. ParentID must hold integer
                    // text, or Convert.ToInt32 throws.
                    Lable = nodeManager.RetrieveNodeFullPath(Convert.ToInt32(this._GraphManager.MainCategory.ParentID.ToString())) + "\n";
                    Lable += _ResManager.GetString("String27", Base_Classes.BLShared.CurrentUICulture) + "\n";
                    // The tooltip has four lines: node path, localized statistic name, value with
                    // unit, and timestamp. A value of 0.42 appears as "0.42", a space, then the
                    // unit.
                    Lable += RMSVib.ToString() + " " + MeasureUnit + "\n";
                    Lable += Temp.ToString("dd/MMM/yyyy HH:mm:ss");
                    PointList.Add(xVal,RMSVib, Lable);

                    // The export grid is filled only when the main category is shown alone. Row i
                    // of myExcelData matches row i of LayerData, so the grid needs at least as
                    // many rows as LayerData.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        // Only the first layer drawn fills column 0. Any later layer writes its
                        // values beside those dates by row index, which assumes it has the same
                        // row order and count.
                        if (!_XlDateAdded)//If Xl Date has not added than add it
                            myExcelData[i, 0] = Temp;
                                                       
                        // Column 1 of the export grid holds acceleration RMS. Empty cells stay
                        // unset rather than holding the marker value.
                        if(RMSVib != Double.MaxValue)
                            myExcelData[i, 1] = RMSVib;
                    }
                }

                // The flag is set after the loop, not inside it. Setting it inside would leave
                // every date after row 0 unwritten. It is never cleared in these methods.
                if (_GraphManager.OverlayCategoryList.Count == 0 && !_XlDateAdded)
                    _XlDateAdded = true;
                #endregion

                Graph.Graph.AxisFormat axisFormat = new Graph.Graph.AxisFormat();
                // For example, with unit "g" and PaneKey "P1" the key is "g-P1" when the X axis is
                // synchronized, and "g-P1-VibAccRMS" otherwise.
                string LayerKey = MeasureUnit + "-" + PaneKey;
                axisFormat.Title = _ResManager.GetString("String27", Base_Classes.BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                // With a synchronized X axis, all layers with the same unit get the same key, so
                // acceleration RMS, peak and crest all yield "unit-PaneKey". Without it, the
                // suffix makes each statistic's key distinct.
                if (!_IsXAxisSynchronized)
                    LayerKey += "-VibAccRMS";
                axisFormat.Key = LayerKey;
                // Color.FromName returns a color whose ARGB value is 0 when the name is not a
                // known color. The same setting also gives the curve color further down.
                axisFormat.LineColor = Color.FromName(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisLineColor));

                // Grid line flags are stored as integer text: "0" is off and any other integer is
                // on. A non-numeric or empty value throws, and the catch below rethrows it as
                // GARRALIAException.
                axisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisShowMajorGridLines)));
                axisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisShowMinorGridLines)));
                // An empty setting leaves the axis maximum at the AxisFormat default. A non-empty
                // one must parse as a double.
                if (sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSMaxYValue) != String.Empty)
                    axisFormat.Max = Convert.ToDouble(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSMaxYValue));
                Color TrendLineColor = Color.FromName(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisLineColor));
                // The style is stored as the integer of the DashStyle enum, where 0 is Solid, 1
                // Dash, 2 Dot, 3 DashDot and 4 DashDotDot. The cast does not check the range.
                System.Drawing.Drawing2D.DashStyle TrendStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisStyle));
                // Thickness must be integer text; a decimal such as "1.5" makes Convert.ToInt32
                // throw.
                int TrendThiknes = Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibAccRMSAxisThikness));


                // Each layer builds a new Graph over the same zedGraphControl. The points reach
                // the control together with PaneKey, LayerKey, the shared X-axis format and this
                // layer's Y-axis format.
                Graph.Graph graphManager = new RentaZo.Graph.Graph(zedGraphControl);
                graphManager.AddCurve(PaneKey, LayerKey, PointList, xAxisFormat, axisFormat, SymbolType.XCross, TrendLineColor, TrendThiknes, TrendStyle);

                #region Draw alarms and events
                // The prior-alarm view takes precedence and applies only when the chosen curve is
                // "VibAccRMS". In that case the main-layer alarms are not drawn for this curve.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "VibAccRMS")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Alarm markers are filtered to the RMS acceleration trigger field of the main
                    // category, and only when the X axis is synchronized.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration);
                }
                    
                // Events do not depend on the alarm branch above. They are drawn whenever the X
                // axis is synchronized and main-layer events are switched on.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    DrawEvents(PaneKey,Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                #endregion
            }
            catch (Exception ex)
            {
                // Every failure reaches the caller as GARRALIAException carrying the message text. This
                // includes a bad setting, a non-date MeasureDate and a non-numeric ParentID.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainVibAccRMSLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }

        /// <summary>
        /// Add new layer depicting vib velocity RMS on top of primary layer.
        /// </summary>
        /// <param name="PaneKey">Unique Id for Master pane created for the graph</param>
        /// <param name="LayerData">Data rows to be drawn on the layer</param>
        private void AddMainVibVeloRMSLayer(string PaneKey,DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                #region Initialize Variables
                SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                // The same Settings list is used here, but with the VibVeloRMS keys, which must
                // all be present.
                List<SysConfig> sysConfigList = Settings;  
                NodeBusinessLogic nodeManager = new NodeBusinessLogic();
                SensorBusinessLogic sensorManager = new SensorBusinessLogic();
                string MeasureUnit = string.Empty;
                PointPairList PointList = new PointPairList();
                #endregion

                // Velocity RMS uses the velocity unit, so its key can only match layers that also
                // use that unit.
                MeasureUnit = SensorBusinessLogic.VelocityMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double RMSVib = Double.MaxValue;
                    // Rows whose VibVeloRMS cell is empty keep Double.MaxValue and become gaps in
                    // the curve.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()].ToString() != String.Empty)
                        RMSVib = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()]);                    
                    DateTime OrginalDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);                                 
                    DateTime Temp = Convert.ToDateTime(OrginalDate.ToString("dd/MMM/yyyy HH:mm:ss"));/// Used to get rid of time in milisecond; useful when generating graph
                    double xVal = (double)new XDate(Temp);// Omitting milliseconds from xDate

                    string Lable = String.Empty;
                    // The label is built exactly as in the acceleration RMS layer, apart from the
                    // localized name and the unit.
                    Lable = nodeManager.RetrieveNodeFullPath(Convert.ToInt32(this._GraphManager.MainCategory.ParentID.ToString()))+ "\n";
                    Lable += _ResManager.GetString("String30", Base_Classes.BLShared.CurrentUICulture) + "\n";
                    Lable += RMSVib.ToString() + " " + MeasureUnit+ "\n";
                    Lable += Temp.ToString("dd/MMM/yyyy HH:mm:ss");
                    PointList.Add(xVal,RMSVib, Lable);

                    // As in the other layers, exporting happens only when no overlay categories
                    // are shown, and row i of the grid follows row i of LayerData.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        if (!_XlDateAdded)//If Xl Date has not added than add it
                            myExcelData[i, 0] = Temp;
                                                                           
                        // Velocity RMS values go to column 2 of the export grid.
                        if(RMSVib != Double.MaxValue)
                            myExcelData[i, 2] = RMSVib;
                    }
                }

                // If this is the first layer drawn, setting the flag stops the later layers from
                // rewriting column 0.
                if (_GraphManager.OverlayCategoryList.Count == 0 && !_XlDateAdded)
                    _XlDateAdded = true;
                
                Graph.Graph.AxisFormat axisFormat = new Graph.Graph.AxisFormat();
                string LayerKey = MeasureUnit + "-" + PaneKey;
                // Without X-axis synchronization the suffix "-VibVeloRMS" keeps this key apart
                // from other layers with the same unit.
                if (!_IsXAxisSynchronized)
                    LayerKey += "-VibVeloRMS";
                axisFormat.Key = LayerKey;
             
                axisFormat.Title = _ResManager.GetString("String30", Base_Classes.BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                axisFormat.LineColor = Color.FromName(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisLineColor));
                axisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisShowMajorGridLines)));
                axisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisShowMinorGridLines)));
                // The maximum is read twice: once to test for empty and once to convert.
                if (sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSMaxYValue) != String.Empty)
                    axisFormat.Max = Convert.ToDouble(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSMaxYValue));
                Color TrendLineColor = Color.FromName(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisLineColor));
                // Both the dash style and the thickness below must be integer text, or the method
                // fails through the catch.
                System.Drawing.Drawing2D.DashStyle TrendStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisStyle));
                int TrendThiknes = Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibVeloRMSAxisThikness));


                Graph.Graph graphManager = new RentaZo.Graph.Graph(zedGraphControl);
                graphManager.AddCurve(PaneKey, LayerKey, PointList, xAxisFormat, axisFormat, SymbolType.XCross, TrendLineColor, TrendThiknes, TrendStyle);

                #region Draw alarms and events
                // The prior alarm is drawn here only when the chosen curve name is exactly
                // "VibVeloRMS"; otherwise the regular alarms may apply.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "VibVeloRMS")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Alarms are filtered to the RMS speed trigger field.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed);
                }                    
                
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    DrawEvents(PaneKey,Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                #endregion
            }
            catch (Exception ex)
            {
                // Only the message text of the inner exception is passed on, together with the
                // form name and a method label.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainVibVeloRMSLayer(string PaneKey, string MeasureUnit, Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }
        }

        /// <summary>
        /// Add new layer depicting vib acceleration peak on top of primary layer.
        /// </summary>
        /// <param name="PaneKey">Unique Id for Master pane created for the graph</param>
        /// <param name="LayerData">Data rows to be drawn on the layer</param>
        private void AddMainVibAccPeakLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                #region Initialize Variables
                SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                List<SysConfig> sysConfigList = Settings;  
                NodeBusinessLogic nodeManager = new NodeBusinessLogic();
                SensorBusinessLogic sensorManager = new SensorBusinessLogic();
                string MeasureUnit = string.Empty;
                PointPairList PointList = new PointPairList();
                #endregion

                // Peak acceleration shares the acceleration unit with the RMS and crest layers.
                MeasureUnit = SensorBusinessLogic.AccelerationMeasureUnit();

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // An empty VibAccPeak cell keeps the Double.MaxValue gap marker, and its Excel
                    // cell is skipped.
                    double PeakVib = Double.MaxValue;
                    if(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()].ToString() != String.Empty)
                        PeakVib = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()]);                    
                    DateTime OrginalDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);                                 
                    DateTime Temp = Convert.ToDateTime(OrginalDate.ToString("dd/MMM/yyyy HH:mm:ss"));/// Used to get rid of time in milisecond; useful when generating graph
                    double xVal = (double)new XDate(Temp);// Omitting milliseconds from xDate

                    string Lable = String.Empty;
                    Lable = nodeManager.RetrieveNodeFullPath(Convert.ToInt32(this._GraphManager.MainCategory.ParentID.ToString())) + "\n";
                    // The localized resource "String28" names this statistic in the label and the
                    // axis title.
                    Lable += _ResManager.GetString("String28", Base_Classes.BLShared.CurrentUICulture) + "\n";
                    Lable += PeakVib.ToString() + " " + MeasureUnit + "\n";
                    Lable += Temp.ToString("dd/MMM/yyyy HH:mm:ss");
                    PointList.Add(xVal,PeakVib, Lable);

                    // As in the other layers, exporting is skipped whenever overlay categories are
                    // listed.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        if (!_XlDateAdded)//If Xl Date has not added than add it
                            myExcelData[i, 0] = Temp;

                        // Peak acceleration values are written to column 2 of the export grid by
                        // row index.
                        if(PeakVib != Double.MaxValue)
                            myExcelData[i, 2] = PeakVib;
                    }
                }

                if (_GraphManager.OverlayCategoryList.Count == 0 && !_XlDateAdded)
                    _XlDateAdded = true;

                Graph.Graph.AxisFormat axisFormat = new Graph.Graph.AxisFormat();
                string LayerKey = MeasureUnit + "-" + PaneKey;
                // With a synchronized X axis this key equals the acceleration RMS key for the same
                // pane, since both start from the acceleration unit.
                if (!_IsXAxisSynchronized)
                    LayerKey += "-VibAccPeak";
                axisFormat.Key = LayerKey;

                axisFormat.Title = _ResManager.GetString("String28", Base_Classes.BLShared.CurrentUICulture) + " (" + MeasureUnit + ")";
                // Styling for this layer uses the VibPeak setting keys, both for the axis and for
                // the curve.
                axisFormat.LineColor = Color.FromName(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisLineColor));
                axisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisShowMajorGridLines)));
                axisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisShowMinorGridLines)));
                if (sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakMaxYValue) != String.Empty)
                    axisFormat.Max = Convert.ToDouble(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakMaxYValue));
                Color TrendLineColor = Color.FromName(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisLineColor));
                // A non-numeric style or thickness setting throws and is rethrown as
                // GARRALIAException.
                System.Drawing.Drawing2D.DashStyle TrendStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisStyle));
                int TrendThiknes = Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibPeakAxisThikness));




                Graph.Graph graphManager = new RentaZo.Graph.Graph(zedGraphControl);
                graphManager.AddCurve(PaneKey, LayerKey, PointList, xAxisFormat, axisFormat, SymbolType.XCross, TrendLineColor, TrendThiknes, TrendStyle);

                #region Draw alarms and events
                // The prior alarm applies to this layer only when the chosen curve is
                // "VibAccPeak".
                if (_ShowPriorAlarm && _PriorAlarmCurve == "VibAccPeak")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Alarms are filtered to the peak acceleration trigger field.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration);
                }
                    
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    DrawEvents(PaneKey,Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                #endregion
            }
            catch (Exception ex)
            {
                // Every failure in this method, including a bad date, ParentID or setting, reaches
                // the caller as GARRALIAException.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainVibAccPeakLayer(string PaneKey, string MeasureUnit, Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }
        }

        /// <summary>
        /// Add new layer depicting vib acceleration crest on top of primary layer.
        /// </summary>
        /// <param name="PaneKey">Unique Id for Master pane created for the graph</param>
        /// <param name="LayerData">Data rows to be drawn on the layer</param>
        private void AddMainVibAccCrestLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, List<SysConfig> Settings)
        {
            try
            {
                #region Initialize Variables
                SysConfigBusinessLogic sysConfigManager = new SysConfigBusinessLogic();
                List<SysConfig> sysConfigList = Settings;   
                NodeBusinessLogic nodeManager = new NodeBusinessLogic();
                SensorBusinessLogic sensorManager = new SensorBusinessLogic();
                string MeasureUnit = string.Empty;
                // The acceleration unit is used only to build the layer key here. The label and
                // the axis title of this layer carry no unit.
                MeasureUnit = SensorBusinessLogic.AccelerationMeasureUnit();
                PointPairList PointList = new PointPairList();
                #endregion
                
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // The variable holds the crest factor value despite its name. An empty cell
                    // leaves Double.MaxValue, which becomes a gap.
                    double PeakVib = Double.MaxValue;
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()].ToString() != String.Empty)
                        PeakVib = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()]);                    
                    DateTime OrginalDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);                                 
                    DateTime Temp = Convert.ToDateTime(OrginalDate.ToString("dd/MMM/yyyy HH:mm:ss"));/// Used to get rid of time in milisecond; useful when generating graph
                    double xVal = (double)new XDate(Temp);// Omitting milliseconds from xDate

                    string Lable = String.Empty;
                    Lable = nodeManager.RetrieveNodeFullPath(Convert.ToInt32(this._GraphManager.MainCategory.ParentID.ToString())) + "\n";
                    Lable += _ResManager.GetString("String29", Base_Classes.BLShared.CurrentUICulture) + "\n";
                    // With no unit, the value line ends in a trailing space. For example, 3.1
                    // prints as "3.1 " followed by a newline.
                    Lable += PeakVib.ToString() + " " + String.Empty + "\n";
                    Lable += Temp.ToString("dd/MMM/yyyy HH:mm:ss");
                    PointList.Add(xVal,PeakVib, Lable);

                    // As in the other layers, the export grid is filled only when no overlays are
                    // shown.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        if (!_XlDateAdded)//If Xl Date has not added than add it
                            myExcelData[i, 0] = Temp;

                        if(PeakVib != Double.MaxValue)
                            myExcelData[i, 3] = PeakVib;
                    }
                }

                if (_GraphManager.OverlayCategoryList.Count == 0 && !_XlDateAdded)
                    _XlDateAdded = true;

                Graph.Graph.AxisFormat axisFormat = new Graph.Graph.AxisFormat();
                // The key starts from the acceleration unit, so with a synchronized X axis the
                // crest layer gets the same key as the other acceleration layers of the pane.
                string LayerKey = MeasureUnit + "-" + PaneKey;
                if (!_IsXAxisSynchronized)
                    LayerKey += "-VibAccCrest";
                axisFormat.Key = LayerKey;

                // Unlike the other layers, the title has no unit in parentheses.
                axisFormat.Title = _ResManager.GetString("String29", Base_Classes.BLShared.CurrentUICulture);
                // Styling for this layer uses the VibCrestFac setting keys.
                axisFormat.LineColor = Color.FromName(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisLineColor));
                axisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisShowMajorGridLines)));
                axisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisShowMinorGridLines)));
                if (sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacMaxYValue) != String.Empty)
                    axisFormat.Max = Convert.ToDouble(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacMaxYValue));
                Color TrendLineColor = Color.FromName(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisLineColor));
                System.Drawing.Drawing2D.DashStyle TrendStyle = (System.Drawing.Drawing2D.DashStyle)Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisStyle));
                int TrendThiknes = Convert.ToInt32(sysConfigManager.RetrieveStaticTrendingGraphSetting(sysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.VibCrestFacAxisThikness));



                Graph.Graph graphManager = new RentaZo.Graph.Graph(zedGraphControl);
                graphManager.AddCurve(PaneKey, LayerKey, PointList, xAxisFormat, axisFormat, SymbolType.XCross, TrendLineColor, TrendThiknes, TrendStyle);

                #region Draw alarms and events
                // The prior alarm applies to this layer only when the chosen curve is
                // "VibAccCrest".
                if (_ShowPriorAlarm && _PriorAlarmCurve == "VibAccCrest")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                {
                    // Alarms are filtered to the crest factor acceleration trigger field.
                    DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.CrestFactorAcceleration);
                }
                    
                // Events are drawn under the same rule as in the other three layers.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                    DrawEvents(PaneKey,Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                #endregion
            }
            catch (Exception ex)
            {
                // Only the message text is passed on, so the caller sees the original message
                // under this form and method label.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddMainVibAccCrestLayer(string PaneKey, string MeasureUnit, Graph.Graph.AxisFormat xAxisFormat, PointPairList PointList)");
            }
        }
        #endregion
    }
}
