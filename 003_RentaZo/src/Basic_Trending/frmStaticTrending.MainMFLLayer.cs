/*
 * Plots the main category's MFL readings as one curve on a named graph pane and, when no overlay
 * categories exist, copies their dates and values into the shared myExcelData grid for export.
 * Each row's MFLValue and MeasureDate become a point with tooltip text built from the node path
 * and sensor-group unit. A value axis is then styled from the passed static-trending settings
 * before Graph.AddCurve draws the points. Afterwards prior alarms or main-layer alarms, and
 * main-layer events, are drawn depending on form flags, and any exception is rethrown as
 * GARRALIAException with the original message.
 */
using System;
using System.Drawing;
using System.Data;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ZedGraph;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Resources;
using RentaZo.Sensor;
using RentaZo.Node;
using RentaZo.Alarm;
using RentaZo.Graph;
using RentaZo.SystemConfig;
using RentaZo.Event;
using RentaZo.Base_Classes;

namespace RentaZo.Basic_Trending
{
    public partial class frmStaticTrending : System.Windows.Forms.Form
    {
        private void AddMainMFLLayer(string PaneKey, System.Data.DataTable LayerData, Graph.Graph.AxisFormat xAxisFormat, bool IsUltraSonic, List<SysConfig> Settings)
        {
            try
            {
                //Curve 1
                SysConfigBusinessLogic oSysLogic = new SysConfigBusinessLogic();
                List<SysConfig> settings = Settings;
                NodeBusinessLogic oNode = new NodeBusinessLogic();
                SensorBusinessLogic oSen = new SensorBusinessLogic();

                PointPairList pairs = new PointPairList();
                string unit = string.Empty;
                // The sensor-group unit feeds the tooltip, the axis title and the axis key below.
                unit = oSen.RetrieveSensorGroup(Convert.ToInt32(_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupID)).SensorGroupUnit;

                for (int i = 0; i < LayerData.Rows.Count; i++)
                {
                    // Double.MaxValue marks an empty reading; the point is still plotted at that
                    // value, but the export step below skips it.
                    double MFLValue = Double.MaxValue;
                    if (LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()].ToString() != string.Empty)
                        MFLValue = Convert.ToDouble(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()]);

                    DateTime oDate = Convert.ToDateTime(LayerData.Rows[i][StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()]);
                    // Formatting and reparsing with the current culture drops the sub-second part,
                    // so the plotted time matches the seconds shown in the tooltip.
                    DateTime measureDate = Convert.ToDateTime(oDate.ToString("dd/MMM/yyyy HH:mm:ss"));
                    // ZedGraph plots dates as the double form of XDate.
                    double X = new XDate(measureDate);

                    //To store tooltips content
                    string toolTip = string.Empty;
                    toolTip = oNode.RetrieveNodeFullPath(Convert.ToInt32(_GraphManager.MainCategory.ParentID.ToString())) + "\n" + _ResManager.GetString("String35", BLShared.CurrentUICulture) + "\n" + MFLValue.ToString() + " " + unit + "\n" + measureDate.ToString("dd/MMM/yyyy HH:mm:ss");
                    pairs.Add(X, MFLValue, toolTip);

                    // Export rows line up with layer rows: row i holds the date in column 0 and
                    // the value in column 1, and only when no overlays are shown.
                    if (_GraphManager.OverlayCategoryList.Count == 0)
                    {
                        // Dates are written only by the first layer run; the flag is set after the
                        // loop so every row of this pass still gets its date.
                        if (!_XlDateAdded)
                        {
                            myExcelData[i, 0] = measureDate;
                        }
                        //Only export readings that have a value
                        if (MFLValue != Double.MaxValue)
                        {
                            myExcelData[i, 1] = MFLValue;
                        }
                    }
                }

                if (_GraphManager.OverlayCategoryList.Count == 0 && !_XlDateAdded)
                {
                    _XlDateAdded = true;
                }

                Graph.Graph.AxisFormat MFLAxis = new Graph.Graph.AxisFormat();
                // For unit "mm" and pane "P1" the key is "mm-P1"; without synchronized X axes it
                // becomes "mm-P1-MFL", giving MFL its own axis.
                string customKey = unit + "-" + PaneKey;
                MFLAxis.Title = _ResManager.GetString("String35", BLShared.CurrentUICulture) + " (" + unit + ")";
                if (!_IsXAxisSynchronized)
                {
                    customKey += "-" + "MFL";
                }
                MFLAxis.Key = customKey;
                MFLAxis.LineColor = Color.FromName(oSysLogic.RetrieveStaticTrendingGraphSetting(settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisLineColor));
                // Grid-line settings are stored as integer text, so "1" becomes true and "0"
                // false.
                MFLAxis.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(oSysLogic.RetrieveStaticTrendingGraphSetting(settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisShowMajorGridLines)));
                MFLAxis.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(oSysLogic.RetrieveStaticTrendingGraphSetting(settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisShowMinorGridLines)));

                // The axis maximum is set only when the setting is non-empty; otherwise the Max
                // value from the new AxisFormat is kept.
                if (oSysLogic.RetrieveStaticTrendingGraphSetting(settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueMaxYValue) != string.Empty)
                {
                    MFLAxis.Max = Convert.ToDouble(oSysLogic.RetrieveStaticTrendingGraphSetting(settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueMaxYValue));
                }

                // The curve reuses the axis line colour setting, so curve and axis share one
                // colour.
                Color curveColor = Color.FromName(oSysLogic.RetrieveStaticTrendingGraphSetting(settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisLineColor));
                // The stored integer is cast straight to the DashStyle enum.
                DashStyle curveStyle = (DashStyle)Convert.ToInt32(oSysLogic.RetrieveStaticTrendingGraphSetting(settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisStyle));
                int curveThikness = Convert.ToInt32(oSysLogic.RetrieveStaticTrendingGraphSetting(settings, SysConfigBusinessLogic.StaticTrendingGraphSettings.MFLValueAxisThikness));
                Graph.Graph oGraph = new Graph.Graph(zedGraphControl);
                oGraph.AddCurve(PaneKey, customKey, pairs, xAxisFormat, MFLAxis, SymbolType.XCross, curveColor, curveThikness, curveStyle);

                // Prior alarms for the MFL curve take precedence; main-layer alarms are drawn only
                // otherwise, and only with synchronized axes.
                if (_ShowPriorAlarm && _PriorAlarmCurve == "MFL")
                {
                    DrawPriorAlarm(PaneKey);
                }
                else
                {
                    if (_IsXAxisSynchronized && _ShowMainLayerAlarms)
                    {
                        DrawAlarms(PaneKey, _GraphManager.MainCategory, AlarmBusinessLogic.FieldsOnTrigger.MFL);
                    }
                }

                // Events are drawn independently of the alarm branch, but only with synchronized X
                // axes.
                if (_IsXAxisSynchronized && _ShowMainLayerEvents)
                {
                    DrawEvents(PaneKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
                }
            }
            catch (Exception err)
            {
                throw new GARRALIAException(err.Message, "frmStaticTrending", "AddMainMFLLayer(string PaneKey, PointPairList PointList, bool IsTempreture)");
            }
        }
    }
}
