/*
 * Builds the static trending chart on the form's ZedGraph control in one pass: it checks the
 * measurement selection, clears the panes, reads display settings from the graph manager's
 * settings lists, and adds one main-layer curve for each data column the main category's sensor
 * group offers. It then passes the same base key and x-axis format to CreateOverlay and either
 * arranges or synchronizes the panes. When the x-axis is not synchronized, the curve named by
 * MostPriorAlarmCurve is added first for its group; the others follow in a fixed order and only
 * when their show flags are on. Keys decide whether main curves share one key (unsynchronized) or
 * each get a suffixed key of their own (synchronized). The show flags, _PriorAlarmCurve,
 * myExcelData and _XlDateAdded are form fields, so their values outlive this call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using RentaZo.SystemConfig;
using System.Windows.Forms;
using ZedGraph;

namespace RentaZo.Basic_Trending
{
	public partial class frmStaticTrending : Form
	{
		#region Methodes
		#region Graph
		/// <summary>
		/// Rebuilds the whole graph from the graph manager's data. It returns false only when
		/// VerifyMeasurementNodes rejects the selection. Otherwise it returns true, even when no
		/// curve could be drawn. Any failure inside surfaces as a GARRALIAException.
		/// </summary>
		private bool CreateGraph(bool IsXAxisSynchronized)
		{
			try
			{
				// This check runs before any drawing, so a rejected selection leaves the current
				// panes, tooltip and form fields as they were.
				if (!VerifyMeasurementNodes())
					return false;

				CreateToolTip();
				// The wrapper sits on the form's zedGraphControl, and ClearPanes drops the panes
				// of any earlier call, so every curve, overlay and label below is built anew
				// rather than added to the old chart.
				Graph.Graph myGraph = new RentaZo.Graph.Graph(zedGraphControl);
				myGraph.ClearPanes();
				List<SysConfig> mySysConfigList = null;
				SysConfigBusinessLogic mySysConfigManager = new RentaZo.SystemConfig.SysConfigBusinessLogic();
				string myScaleFormat = string.Empty;
				// The parameter is copied into the field because every layer block below tests
				// _IsXAxisSynchronized; within this call both hold the same value.
				_IsXAxisSynchronized = IsXAxisSynchronized;

				//Background Color
				mySysConfigList = _GraphManager.GeneralSettings;
				// The background colour comes from the general settings list as a colour name, is
				// converted with Color.FromName, and is applied only at the end through
				// SetBackColor.
				Color m_BackColor = Color.FromName(mySysConfigManager.RetrieveStaticTrendingDefaultSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingDefaults.BackGroundColor));

				//x-Axis
				mySysConfigList = _GraphManager.GraphSettings;
				// This single x-axis format is passed unchanged to every main layer call and to
				// CreateOverlay, so its key, title and date type hold for all panes. From here on
				// mySysConfigList points at the graph settings, and every later setting lookup
				// reads from it.
				Graph.Graph.AxisFormat xAxisFormat = new Graph.Graph.AxisFormat();
				xAxisFormat.Key = _MainCategoryID.ToString();
				xAxisFormat.Title = "Timestamp";
				// AxisType.Date makes ZedGraph treat x values as dates, which matches the
				// timestamp title.
				xAxisFormat.Type = AxisType.Date;
				xAxisFormat.ScaleFormat = myScaleFormat;
				xAxisFormat.LineColor = Color.FromName(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisLineColor));
				// Flags are stored as integer text. Convert.ToInt32 followed by Convert.ToBoolean
				// maps "0" to false and any other number, such as "1" or "2", to true. Unlike the
				// per-sensor flags further down, these reads have no local catch, so text that is
				// not a number aborts the whole build.
				xAxisFormat.MajorGridLines = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisShowMajorGridLines)));
				xAxisFormat.MinorGridLines = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.XAxisShowMinorGridLines)));

				// Graph styles
				_ShowMainLayerAlarms = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowAlarms)));
				// _ShowMainLayerEvents is read again after the layers are built, to decide whether
				// DrawEvents runs.
				_ShowMainLayerEvents = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowEvents)));
				// Prior-alarm ordering is used only when the x-axis is not synchronized. When it
				// is synchronized, MostPriorAlarmCurve is not called and _PriorAlarmCurve keeps
				// the value it already holds, which the switches below still use.
				_ShowPriorAlarm = !IsXAxisSynchronized;


				#region main layer
				// The main category ID as text is the base key for every main curve and is also
				// handed to CreateOverlay; a category ID of 42 gives the key "42".
				string myLayerKey = _MainCategoryID.ToString();

				// This key is rebuilt before each Add call. It is the plain base key when
				// unsynchronized, or the base key plus a curve suffix when synchronized, for
				// example "42-USRMS", so each curve gets a key of its own.
				string myLayerDtVwKey = string.Empty;
				//Graph layer settings
                List<SysConfig> myGraphLayerSettings = _GraphManager.RetrieveGraphSettings(StatTrendBusinessLogic.LayerTypes.MainGraph);

				// A null table skips every main layer, the overlay and the pane arrangement. The
				// event-label, background and empty-graph steps after this block still run.
				DataTable myDtVw = _GraphManager.RetrieveGraphLayerData(StatTrendBusinessLogic.LayerTypes.MainGraph);
				if (myDtVw != null)
				{

					// if no overlay Category is defined, create a new data array
					if (_GraphManager.OverlayCategoryList.Count == 0)
					{
						// The array has four slots per data row, so 120 rows give object[120, 4].
						// The array and _XlDateAdded are reset only when there are no overlay
						// categories; otherwise the existing array is kept.
						myExcelData = new object[myDtVw.Rows.Count, 4];
						_XlDateAdded = false;
					}

					// MostPriorAlarmCurve returns a curve name that selects a case in the
					// sensor-group switches below. A name the current group has no case for
					// reaches default, and no main curve of that group is drawn.
					if (_ShowPriorAlarm)
						_PriorAlarmCurve = MostPriorAlarmCurve();



					// Ultrasound and acoustic basic sensors share the ultrasonic curves and settings.
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Basic || _GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
					{
						// Each show flag is read in its own try. A missing or unparsable setting
						// falls back to true, so that layer is shown instead of the build being
						// stopped.
						try
						{
							_ShowUSRMSLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSRMSAxis)));
						}
						catch (Exception ex)
						{
							_ShowUSRMSLayer = true;
						}


						try
						{
							_ShowUSMaxRMSLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSMaxRMSAxis)));
						}
						catch (Exception ex)
						{
							_ShowUSMaxRMSLayer = true;
						}


						try
						{
							_ShowUSPeakLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSRealPeakAxis)));
						}
						catch (Exception ex)
						{
							_ShowUSPeakLayer = true;
						}


						try
						{
							_ShowUSCrestLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowUSCrestFacAxis)));
						}
						catch (Exception ex)
						{
							_ShowUSCrestLayer = true;
						}

						// The case for the named curve adds that curve first and checks only that
						// its column exists, ignoring its show flag. The remaining curves follow
						// only if their column exists and their flag is on.
						switch (_PriorAlarmCurve)
						{
							// For example, with the name "USRMS" and _ShowUSPeakLayer false, USRMS
							// is drawn even if _ShowUSRMSLayer is false, then USMaxRMS and
							// USCrestFactor if their flags allow, and USPeak is skipped.
							case "USRMS":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
								{
									// When unsynchronized, every curve of the main layer shares
									// the base key; when synchronized, the "-USRMS" suffix gives
									// this curve its own key.
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USRMS"; //also X-axis toggle

									// Only the RMS call of this group also passes
									// MainCategory.IsUltraSonic. The other Add methods receive the
									// key, data table, x-axis format and layer settings.
									AddMainUSRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowUSMaxRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USMaxRMS"; //also X-axis toggle

									AddMainUSMaxRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowUSPeakLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USPeak"; //also X-axis toggle

									AddMainUSPeakLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowUSCrestLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USCrestFactor"; //also X-axis toggle

									AddMainUSCrestLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								break;
							// These are the same four curves, but MaxRMS leads and RMS moves to
							// third place, behind Peak.
							case "USMaxRMS":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USMaxRMS"; //also X-axis toggle

									AddMainUSMaxRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowUSPeakLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USPeak"; //also X-axis toggle

									AddMainUSPeakLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowUSRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USRMS"; //also X-axis toggle

									AddMainUSRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowUSCrestLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USCrestFactor"; //also X-axis toggle

									AddMainUSCrestLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								break;
							// Peak leads here, followed by RMS, MaxRMS and Crest.
							case "USPeak":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USPeak"; //also X-axis toggle

									AddMainUSPeakLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowUSRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USRMS"; //also X-axis toggle

									AddMainUSRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowUSMaxRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USMaxRMS"; //also X-axis toggle

									AddMainUSMaxRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowUSCrestLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USCrestFactor"; //also X-axis toggle

									AddMainUSCrestLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								break;
							// The case label is "USCrest", while the column and key suffix use
							// "USCrestFactor". Crest leads, followed by RMS, MaxRMS and Peak.
							case "USCrest":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USCrestFactor"; //also X-axis toggle

									AddMainUSCrestLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowUSRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USRMS"; //also X-axis toggle

									AddMainUSRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowUSMaxRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USMaxRMS"; //also X-axis toggle

									AddMainUSMaxRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowUSPeakLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USPeak"; //also X-axis toggle

									AddMainUSPeakLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								break;
							// With no named curve, all four are added in the order RMS, MaxRMS,
							// Peak, Crest, and every one is subject to its flag.
							case "":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowUSRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USRMS"; //also X-axis toggle

									AddMainUSRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowUSMaxRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USMaxRMS"; //also X-axis toggle

									AddMainUSMaxRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowUSPeakLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USPeak"; //also X-axis toggle

									AddMainUSPeakLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowUSCrestLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-USCrestFactor"; //also X-axis toggle

									AddMainUSCrestLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								break;
							// Any other name, including one meant for another sensor group, adds
							// no ultrasonic curve.
							default:
								break;
						}
					}   //end of ultrasonic

					// Accelerometer sensors follow the same pattern with four vibration curves.
					// Their key suffixes ("-RMSAcc", "-RMSSpeed", "-PeakAcc", "-CrestAcc") differ
					// from the column names.
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
					{
						// As in the ultrasonic block, any failure reading a flag turns that layer
						// on.
						try
						{
							_ShowVibAccRMSLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibAccRMSAxis)));
						}
						catch (Exception ex)
						{
							_ShowVibAccRMSLayer = true;
						}


						try
						{
							_ShowVibAccPeakLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibPeakAxis)));
						}
						catch (Exception ex)
						{
							_ShowVibAccPeakLayer = true;
						}


						try
						{
							_ShowVibAccCrestLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibCrestFacAxis)));
						}
						catch (Exception ex)
						{
							_ShowVibAccCrestLayer = true;
						}


						try
						{
							_ShowVibVeloRMSLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowVibVeloRMSAxis)));
						}
						catch (Exception ex)
						{
							_ShowVibVeloRMSLayer = true;
						}

						// The case labels are compared with _PriorAlarmCurve and do not all equal
						// the column names; "VibAccCrest", for example, selects the
						// VibAccCrestFactor column.
						switch (_PriorAlarmCurve)
						{
							// The order here is acceleration RMS, velocity RMS, peak, crest. Only
							// the first is added without checking its flag.
							case "VibAccRMS":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RMSAcc"; //also X-axis toggle

									// As with ultrasonic RMS, only this vibration call passes
									// MainCategory.IsUltraSonic.
									AddMainVibAccRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowVibVeloRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RMSSpeed"; //also X-axis toggle

									AddMainVibVeloRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowVibAccPeakLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-PeakAcc"; //also X-axis toggle

									AddMainVibAccPeakLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowVibAccCrestLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-CrestAcc"; //also X-axis toggle

									AddMainVibAccCrestLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);

								}
								break;
							// Velocity RMS leads here, followed by peak, acceleration RMS and
							// crest.
							case "VibVeloRMS":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RMSSpeed"; //also X-axis toggle

									AddMainVibVeloRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowVibAccPeakLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-PeakAcc"; //also X-axis toggle

									AddMainVibAccPeakLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowVibAccRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RMSAcc"; //also X-axis toggle

									AddMainVibAccRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowVibAccCrestLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-CrestAcc"; //also X-axis toggle

									AddMainVibAccCrestLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);

								}
								break;
							// Peak leads here, followed by acceleration RMS, velocity RMS and
							// crest.
							case "VibAccPeak":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-PeakAcc"; //also X-axis toggle

									AddMainVibAccPeakLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowVibAccRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RMSAcc"; //also X-axis toggle

									AddMainVibAccRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowVibVeloRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RMSSpeed"; //also X-axis toggle

									AddMainVibVeloRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowVibAccCrestLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-CrestAcc"; //also X-axis toggle

									AddMainVibAccCrestLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);

								}
								break;
							// Crest leads here, followed by acceleration RMS, velocity RMS and
							// peak.
							case "VibAccCrest":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-CrestAcc"; //also X-axis toggle

									AddMainVibAccCrestLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowVibAccRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RMSAcc"; //also X-axis toggle

									AddMainVibAccRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowVibVeloRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RMSSpeed"; //also X-axis toggle

									AddMainVibVeloRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowVibAccPeakLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-PeakAcc"; //also X-axis toggle

									AddMainVibAccPeakLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								break;
							// With no named curve, the order is acceleration RMS, velocity RMS,
							// peak, crest, and each is gated by its flag.
							case "":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowVibAccRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RMSAcc"; //also X-axis toggle

									AddMainVibAccRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowVibVeloRMSLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RMSSpeed"; //also X-axis toggle

									AddMainVibVeloRMSLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowVibAccPeakLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-PeakAcc"; //also X-axis toggle

									AddMainVibAccPeakLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowVibAccCrestLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-CrestAcc"; //also X-axis toggle

									AddMainVibAccCrestLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);

								}
								break;
							// A name from another group adds no vibration curve.
							default:
								break;
						}
					}   //end of accelerometer

					// Humidity and temperature sensors have two curves, dry temperature and
					// relative humidity, keyed "-Dry" and "-RelHum" when synchronized; a failed
					// flag read again falls back to true.
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)
					{
						try
						{
							_ShowHumDryTempLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowHumidityDryTempValueAxis)));
						}
						catch (Exception ex)
						{
							_ShowHumDryTempLayer = true;
						}


						try
						{
							_ShowHumRelLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowHumidityRelValueAxis)));
						}
						catch (Exception ex)
						{
							_ShowHumRelLayer = true;
						}

						// The named curve of the two is drawn first without checking its flag; the
						// other follows only if its flag is on.
						switch (_PriorAlarmCurve)
						{
							case "HumDryTemp":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-Dry"; //also X-axis toggle

									AddMainHumidityDryTempLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()) && _ShowHumRelLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RelHum"; //also X-axis toggle

									AddMainHumidityRelLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								break;
							case "HumRel":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RelHum"; //also X-axis toggle

									AddMainHumidityRelLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()) && _ShowHumDryTempLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-Dry"; //also X-axis toggle

									AddMainHumidityDryTempLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								break;
							// With no named curve, dry temperature comes before relative humidity,
							// and each is gated by its flag.
							case "":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()) && _ShowHumDryTempLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-Dry"; //also X-axis toggle

									AddMainHumidityDryTempLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()) && _ShowHumRelLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RelHum"; //also X-axis toggle

									AddMainHumidityRelLayer(myLayerDtVwKey, myDtVw, xAxisFormat, myGraphLayerSettings);
								}
								break;
							// Any other name leaves this group without a main curve.
							default:
								break;
						}

					}
					// Temperature, RPM and mass flow each have one show flag and one curve. The
					// "Temp" case draws the curve even if _ShowTemperatureLayer is false, while
					// the empty-name case requires the flag.
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
					{
						try
						{
							_ShowTemperatureLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowTempValueAxis)));
						}
						catch (Exception ex)
						{
							_ShowTemperatureLayer = true;
						}

						switch (_PriorAlarmCurve)
						{
							case "Temp":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-Temperature"; //also X-axis toggle

									AddMainTemperatureLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								break;
							case "":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()) && _ShowTemperatureLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-Temperature"; //also X-axis toggle

									AddMainTemperatureLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								break;
							// A curve name from another group draws no temperature curve.
							default:
								break;
						}
					}
					// RPM follows the temperature pattern: the "RPM" case ignores _ShowRPMLayer,
					// the empty case honours it, and any other name draws nothing.
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.RPM)
					{
						try
						{
							_ShowRPMLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowRPMValueAxis)));
						}
						catch (Exception ex)
						{
							_ShowRPMLayer = true;
						}

						switch (_PriorAlarmCurve)
						{
							case "RPM":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RPM"; //also X-axis toggle

									AddMainRPMLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								break;
							case "":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()) && _ShowRPMLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-RPM"; //also X-axis toggle

									AddMainRPMLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								break;
							default:
								break;
						}
					}
					// Mass flow follows the same pattern, with the "MFL" case and the key suffix
					// "-MFL".
					if (_GraphManager.MainCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow)
					{
						try
						{
							_ShowMFLLayer = Convert.ToBoolean(Convert.ToInt32(mySysConfigManager.RetrieveStaticTrendingGraphSetting(mySysConfigList, SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowMFLValueAxis)));
						}
						catch (Exception ex)
						{
							_ShowMFLLayer = true;
						}

						switch (_PriorAlarmCurve)
						{
							case "MFL":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()))
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-MFL"; //also X-axis toggle

									AddMainMFLLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								break;
							case "":
								if (myDtVw.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()) && _ShowMFLLayer)
								{
									myLayerDtVwKey = myLayerKey;
									if (_IsXAxisSynchronized)
										myLayerDtVwKey = myLayerKey + "-MFL"; //also X-axis toggle

									AddMainMFLLayer(myLayerDtVwKey, myDtVw, xAxisFormat, MainCategory.IsUltraSonic, myGraphLayerSettings);
								}
								break;
							default:
								break;
						}
					}

					#endregion main layer

					#region overlay layer

					// Overlays are built after every main curve and receive the same base key and
					// x-axis format. This call sits inside the null check, so no overlay is drawn
					// when the main table is null.
					CreateOverlay(myLayerKey, xAxisFormat);

					#endregion overlay




					// With overlay categories, the panes are laid out by ArrangePanes; with none,
					// SyncXAxis is applied. Both receive the synchronization flag.
					if (_GraphManager.OverlayCategoryList.Count > 0)
						myGraph.ArrangePanes(IsXAxisSynchronized);
					else
						myGraph.SyncXAxis(IsXAxisSynchronized);

				}

				#region event alarm label
				//add event labels after overflow of graph is set (avioid shifting of event pointer during overflow creation but after main layer creation)

				if (!IsXAxisSynchronized)
				{
					// Events are drawn only in the unsynchronized view and only when the
					// ShowEvents setting is on. The main category's ParentID goes through
					// Convert.ToInt32, so a value it cannot convert throws and is wrapped by the
					// catch.
					if (_ShowMainLayerEvents)
						DrawEvents(myLayerKey, Convert.ToInt32(_GraphManager.MainCategory.ParentID));
				}
				// ArrangeEventLabels runs in both modes, even when DrawEvents was skipped or the
				// data table was null, and receives the synchronization flag.
				myGraph.ArrangeEventLabels("event_lbl", true, 0.05, IsXAxisSynchronized);
				#endregion eventalarm label

				// The background is set after all panes exist, using fixed white together with the
				// colour read from the general settings at the start.
				myGraph.SetBackColor(Color.White, m_BackColor);

				// The graph wrapper is refreshed first, then the form's own Refresh runs.
				myGraph.Refresh();

				this.Refresh();


				// When the master pane holds no panes at this point, the case is logged at verbose
				// level and a warning box is shown, yet the method still returns true below.
				if (zedGraphControl.MasterPane.PaneList.Count == 0)
				{
					Log.Instance.LogMsg("no measurement data available. empty graph", Log.Level.Verbose);
					// Both the text and the caption come from the resource manager in the current
					// UI culture. MessageBox.Show is modal, so the method returns only after the
					// box is closed.
					MessageBox.Show(_ResManager.GetString("String21", RentaZo.Base_Classes.BLShared.CurrentUICulture),
									_ResManager.GetString("String22", RentaZo.Base_Classes.BLShared.CurrentUICulture),
									MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return true;
			}
			catch (Exception ex)
			{
				// Only ex.Message is passed on, with the form and method name as context; the
				// original exception object is not handed to the new one.
				throw (new GARRALIAException(ex.Message, "frmStaticTrending", "CreateGraph(bool IsXAxisSynchronized)"));
			}
		}
		#endregion Graph


		#endregion Methods
	}
}
