/*
 * Turns the rows of a layer table into ZedGraph overlay curves of temperature, RPM or MFL values
 * against measurement time, and gives each curve its own Y axis styled from the overlay settings.
 * All three layer methods follow the same path: build one point per row with a multi-line tag,
 * build an axis key and format, draw the curve through a Graph wrapper around the form's
 * zedGraphControl, then draw alarms and events on the same pane if the X axis is synchronized.
 * They share form state: _ResManager for localized labels, and the _IsXAxisSynchronized,
 * _ShowOverlayAlarms and _ShowOverlayEvents flags. Closing the form removes it from the
 * TrendingGraph registries, and DrawPriorAlarm draws the stored _MostPriorAlarm for the main
 * category.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using System.ServiceProcess;
using RentaZo.Graph;
using System.Management;
using CrystalDecisions.CrystalReports.Engine;
using System.Resources;
using RentaZo.Measurement;
using Excel = Microsoft.Office.Interop.Excel;
using Infragistics.Win.UltraWinTabbedMdi;
using System.Security.Cryptography;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using RentaZo.Node;
using Infragistics.Win.UltraWinListView;
using Windows = System;
using ZedGraph;
using GARRALIA2xxDriverInstallation;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinExplorerBar;
using System.Linq;
using RentaZo.Sensor;
using FSM.DotNetSSH;
using RentaZo.Alarm;
using RentaZo.Event;
using RentaZo.SystemConfig;
using Infragistics.Shared;
using Infragistics.Win;



namespace RentaZo.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        /// <summary>
        /// Adds the temperature overlay to the pane named by PaneKey. LayerData needs the
        /// TemperatureValue and MeasureDate columns, and OverCategory.ParentID must convert to an
        /// int node id. Any failure is rethrown as GARRALIAException.
        /// </summary>
        private void AddOverlayTemperatureLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic SSBL = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic NBL = new NodeBusinessLogic();
                SensorBusinessLogic SBL = new SensorBusinessLogic();
                PointPairList TempListPoints = new PointPairList();

                string TempMeasureUnit = string.Empty;
                // The temperature unit comes from a static lookup. The RPM and MFL layers instead
                // read the unit from the sensor group of the overlaid category.
                TempMeasureUnit = SensorBusinessLogic.TemperatureMeasureUnit();

                // An empty table adds no points, but the axis is still configured and AddCurve is
                // still called.
                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // double.MaxValue is ZedGraph's PointPair.Missing value, so a row without a
                    // reading becomes a gap in the curve rather than a point at zero.
                    double Temp = double.MaxValue;

                    // A database null converts to an empty string with ToString, so DBNull cells
                    // keep the missing value.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()].ToString() != string.Empty)
                        Temp = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()]);

                    DateTime DateTime = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    // Formatting and re-parsing with whole seconds drops the fractional part. For
                    // example, 10:15:30.750 becomes 10:15:30, so X positions match the seconds
                    // shown in the tag.
                    DateTime = Convert.ToDateTime(DateTime.ToString("dd/MMM/yyyy HH:mm:ss"));

                    // XDate turns the DateTime into the day-based double that ZedGraph date axes
                    // plot on.
                    double date = (double)new XDate(DateTime);

                    string Tag = string.Empty;

                    // The tag has four lines: the parent node's full path, the String33 label, the
                    // value with its unit, and the timestamp. The node path is looked up again for
                    // every row, although it is the same for each row.
                    Tag = NBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                        this._ResManager.GetString("String33", BLShared.CurrentUICulture) +
                        "\n" + Temp.ToString() + " " + TempMeasureUnit + "\n" +
                        DateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                    TempListPoints.Add(date, Temp, Tag);
                }

                Graph.Graph.AxisFormat TempYAxisFormat = new Graph.Graph.AxisFormat();
                // When the X axis is synchronized, the key is only unit and pane. For unit "C" and
                // pane "P1" it is "C-P1", so every layer with that unit on that pane produces the
                // same key. Unsynchronized, the suffix below makes it "C-P1-Temp".
                string Key = TempMeasureUnit + "-" + PaneKey;

                TempYAxisFormat.Title = this._ResManager.GetString("String33", BLShared.CurrentUICulture) + " (" + TempMeasureUnit + ")";

                if (!this._IsXAxisSynchronized)
                    Key += "-Temp";

                TempYAxisFormat.Key = Key;

                // Color.FromName gives a color with all components zero for a name it does not
                // know, instead of throwing.
                TempYAxisFormat.LineColor = Color.FromName(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor));
                // Grid line flags are stored as integer text: "0" is false and any other number is
                // true. Non-numeric text throws a FormatException, which the catch rewraps.
                TempYAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMajorGridLines)));
                TempYAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMinorGridLines)));

                // The axis maximum is set only when the setting is non-empty. Otherwise it keeps
                // whatever default AxisFormat carries.
                if (SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue) != string.Empty)
                    TempYAxisFormat.Max = Convert.ToDouble(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue));


                // The curve reads the same setting as the axis line color, so the curve and its
                // axis share one color.
                Color _OverLineTempColor = Color.FromName(SSBL.RetrieveGraphOverlaySetting(_Settings,
                          SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor));

                // The stored integer maps directly onto DashStyle: 0 Solid, 1 Dash, 2 Dot, 3
                // DashDot, 4 DashDotDot, 5 Custom.
                System.Drawing.Drawing2D.DashStyle _OverLineTempStyle = (System.Drawing.Drawing2D.DashStyle)
                       Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisStyle));

                int _OverLineTempThickness = Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings,
                           SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisThikness));


                // A new wrapper is created on each call, but it always targets the form's single
                // zedGraphControl.
                Graph.Graph _Graph = new Graph.Graph(zedGraphControl);

                _Graph.AddCurve(PaneKey, Key, TempListPoints, xAxisFormat, TempYAxisFormat,
                            SymbolType.None, _OverLineTempColor, _OverLineTempThickness, _OverLineTempStyle);

                // Alarms are drawn only with a synchronized X axis. The Temperature trigger field
                // restricts DrawAlarms to alarms on this measurement.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                    DrawAlarms(PaneKey, OverCategory, Alarm.AlarmBusinessLogic.FieldsOnTrigger.Temperature);

                // If overlay major events are selected
                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                    DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
            }
            catch (Exception ex)
            {
                // Only the message is kept. The caller receives an GARRALIAException naming this form
                // and method.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayTemperatureLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds the RPM overlay and mirrors the temperature layer step for step. It reads the
        /// RPMValue column, uses the String34 label, uses the RPM overlay settings, and passes the
        /// RPM trigger field to DrawAlarms.
        /// </summary>
        private void AddOverlayRPMLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic SSBL = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic NBL = new NodeBusinessLogic();
                SensorBusinessLogic SBL = new SensorBusinessLogic();
                PointPairList RPMListPoints = new PointPairList();

                string RPMMeasureUnit = string.Empty;
                // The unit is the SensorGroupUnit of the category's sensor group. This needs
                // OverCategory.CategoryDetail and its CategorySensor to be set; a null there
                // throws and is rewrapped below.
                RPMMeasureUnit = SBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Empty RPM cells become ZedGraph's missing value, which leaves a gap rather
                    // than a zero point.
                    double RPM = double.MaxValue;

                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()].ToString() != string.Empty)
                        RPM = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()]);

                    DateTime DateTime = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    // Truncates to whole seconds, the same way the temperature layer does.
                    DateTime = Convert.ToDateTime(DateTime.ToString("dd/MMM/yyyy HH:mm:ss"));

                    double date = (double)new XDate(DateTime);

                    string Tag = string.Empty;

                    Tag = NBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                       this._ResManager.GetString("String34", BLShared.CurrentUICulture) +
                        "\n" + RPM.ToString() + " " + RPMMeasureUnit + "\n" +
                        DateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                    RPMListPoints.Add(date, RPM, Tag);
                }

                Graph.Graph.AxisFormat RPMYAxisFormat = new Graph.Graph.AxisFormat();
                // The key has the same form as the temperature key. Unsynchronized, "-RPM" is
                // appended, so for unit "rpm" on pane "P1" it becomes "rpm-P1-RPM".
                string Key = RPMMeasureUnit + "-" + PaneKey;

                RPMYAxisFormat.Title = this._ResManager.GetString("String34", BLShared.CurrentUICulture) + " (" + RPMMeasureUnit + ")";

                if (!this._IsXAxisSynchronized)
                    Key += "-RPM";

                RPMYAxisFormat.Key = Key;

                RPMYAxisFormat.LineColor = Color.FromName(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor));
                RPMYAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMajorGridLines)));
                RPMYAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMinorGridLines)));

                // An empty maximum setting leaves the axis maximum unset. A non-numeric one throws
                // and is rewrapped.
                if (SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue) != string.Empty)
                    RPMYAxisFormat.Max = Convert.ToDouble(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue));

                Color _OverLineRPMColor = Color.FromName(SSBL.RetrieveGraphOverlaySetting(_Settings,
                      SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor));

                // The style integer is cast to DashStyle in the same way as in the temperature
                // layer.
                System.Drawing.Drawing2D.DashStyle _OverLineRPMStyle = (System.Drawing.Drawing2D.DashStyle)
                       Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisStyle));

                int _OverLineRPMThickness = Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings,
                           SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisThikness));



                Graph.Graph _Graph = new Graph.Graph(zedGraphControl);

                // Draws the curve with no point symbols, using the color, thickness and dash style
                // read from the RPM settings.
                _Graph.AddCurve(PaneKey, Key, RPMListPoints, xAxisFormat, RPMYAxisFormat, SymbolType.None, _OverLineRPMColor, _OverLineRPMThickness, _OverLineRPMStyle);

                // The RPM trigger field limits DrawAlarms to RPM alarms of this category. Events
                // use the parent node id, as in the other layers.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                    DrawAlarms(PaneKey, OverCategory, Alarm.AlarmBusinessLogic.FieldsOnTrigger.RPM);

                // If overlay major events are selected
                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                    this.DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
            }
            catch (Exception ex)
            {
                // Only the message is kept. The caller receives a GARRALIAException naming this
                // form and method.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayRPMLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }

        /// <summary>
        /// Adds the MFL overlay in the same sequence. It reads the MFLValue column, uses the
        /// String35 label, uses the MFL overlay settings, and passes the MFL trigger field to
        /// DrawAlarms.
        /// </summary>
        private void AddOverlayMFLLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, MeasurementNode OverCategory, List<SysConfig> Settings)
        {
            try
            {
                SysConfigBusinessLogic SSBL = new SysConfigBusinessLogic();
                List<SysConfig> _Settings = Settings;
                NodeBusinessLogic NBL = new NodeBusinessLogic();
                SensorBusinessLogic SBL = new SensorBusinessLogic();
                PointPairList MFLListPoints = new PointPairList();

                string MFLMeasureUnit = string.Empty;
                // The unit comes from the overlaid category's sensor group, as in the RPM layer.
                MFLMeasureUnit = SBL.RetrieveSensorGroup(Convert.ToInt32(OverCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    double MFL = double.MaxValue;

                    // Empty or DBNull MFL cells leave the missing value in place, so the curve
                    // breaks at those times.
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()].ToString() != string.Empty)
                        MFL = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()]);

                    DateTime DateTime = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    DateTime = Convert.ToDateTime(DateTime.ToString("dd/MMM/yyyy HH:mm:ss"));

                    double date = (double)new XDate(DateTime);

                    string Tag = string.Empty;

                    // The tag format matches the other layers: node path, label, value with unit
                    // and timestamp on separate lines.
                    Tag = NBL.RetrieveNodeFullPath(Convert.ToInt32(OverCategory.ParentID.ToString())) + "\n" +
                         this._ResManager.GetString("String35", BLShared.CurrentUICulture) +
                        "\n" + MFL.ToString() + " " + MFLMeasureUnit + "\n" + DateTime.ToString("dd/MMM/yyyy HH:mm:ss");

                    MFLListPoints.Add(date, MFL, Tag);
                }

                Graph.Graph.AxisFormat MFLYAxisFormat = new Graph.Graph.AxisFormat();
                string Key = MFLMeasureUnit + "-" + PaneKey;

                MFLYAxisFormat.Title = this._ResManager.GetString("String35", BLShared.CurrentUICulture) + " (" + MFLMeasureUnit + ")";

                // With an unsynchronized X axis, the "-MFL" suffix separates this key from
                // temperature or RPM layers that have the same unit on the same pane.
                if (!this._IsXAxisSynchronized)
                    Key += "-MFL";

                MFLYAxisFormat.Key = Key;

                MFLYAxisFormat.LineColor = Color.FromName(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor));
                MFLYAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMajorGridLines)));
                MFLYAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMinorGridLines)));

                // The maximum is applied only when configured, as for the other axes.
                if (SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue) != string.Empty)
                    MFLYAxisFormat.Max = Convert.ToDouble(SSBL.RetrieveGraphOverlaySetting(_Settings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue));

                Color _OverLineMFLColor = Color.FromName(SSBL.RetrieveGraphOverlaySetting(_Settings,
                      SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor));

                System.Drawing.Drawing2D.DashStyle _OverLineMFLStyle = (System.Drawing.Drawing2D.DashStyle)
                       Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings,
                        SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisStyle));

                int _OverLineMFLThickness = Convert.ToInt32(SSBL.RetrieveGraphOverlaySetting(_Settings,
                           SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisThikness));



                Graph.Graph _Graph = new Graph.Graph(zedGraphControl);

                // The same xAxisFormat passed by the caller is used for every overlay layer on the
                // pane.
                _Graph.AddCurve(PaneKey, Key, MFLListPoints, xAxisFormat, MFLYAxisFormat, SymbolType.None, _OverLineMFLColor, _OverLineMFLThickness, _OverLineMFLStyle);

                // DrawAlarms is limited to MFL-triggered alarms, and only runs when the X axis is
                // synchronized and alarm overlays are enabled.
                if (_IsXAxisSynchronized && _ShowOverlayAlarms)
                    DrawAlarms(PaneKey, OverCategory, Alarm.AlarmBusinessLogic.FieldsOnTrigger.MFL);

                // If overlay major events are selected
                if (_IsXAxisSynchronized && _ShowOverlayEvents)
                    this.DrawEvents(PaneKey, Convert.ToInt32(OverCategory.ParentID));
            }
            catch (Exception ex)
            {
                // Only the message survives; the original stack trace is not passed on.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "AddOverlayMFLLayer(string PaneKey, DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, MeasurementNode OverCategory, List<SysConfig> Settings)");
            }
        }
 
        /// <summary>
        /// Unregisters the closed form from the static TrendingGraph collections. Errors are logged
        /// rather than thrown, since the form is already closed.
        /// </summary>
        private void frmStaticTrending_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Remove the graph from the list
                TrendingGraph.RemoveGraph_StatTrend(this);

                // Remove the Graph
                TrendingGraph.Overlay_StatTrend.Remove(this);
                
                // QuickView is cleared only when it refers to this form. The null check comes
                // first because Equals is called on QuickView.
                if (TrendingGraph.QuickView != null &&
                    TrendingGraph.QuickView.Equals(this))
                {
                    TrendingGraph.QuickView = null;
                }
            }
            catch (Exception ex)
            {
                // A failure in any step skips the remaining steps, so QuickView may still refer to
                // this form after an error.
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Draws the single alarm stored in _MostPriorAlarm on the given pane, for the category in
        /// _MainCategoryID.
        /// </summary>
        private void DrawPriorAlarm(string paneKey)
        {
            try
            {

                // _MainCategoryID is converted with Convert.ToInt32, so it must hold a value
                // convertible to an int. A failed conversion is rewrapped below.
                DrawAlarm(paneKey, _MostPriorAlarm, Convert.ToInt32(_MainCategoryID));
            }
            catch (Exception ex)
            {
                // Rethrows with this method's name so the caller can tell where drawing failed.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "DrawPriorAlarm(string paneKey)");
            }
        }
    }
}
