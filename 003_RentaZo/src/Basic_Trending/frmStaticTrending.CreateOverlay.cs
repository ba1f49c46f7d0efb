/*
 * For each overlay in the graph manager's overlay list, the method pairs the overlay with its
 * settings list and layer data table by list position, reads the display flags from those
 * settings, and then adds graph layers. The sensor group of the overlay's measurement node decides
 * which family of curves is considered, and each curve is added only if its column exists in the
 * table. The form field _PriorAlarmCurve decides which curve goes first; that curve needs only its
 * column, while the others also need their _ShowOverlay flag. _IsXAxisSynchronized decides whether
 * a layer is placed on the pane key or on a key built from the node. A settings value that cannot
 * be read makes its flag default to true; other failures end the method with a GARRALIAException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace RentaZo.Basic_Trending
{
    public partial class frmStaticTrending : Form
    {
        #region"The following methods are used to control the overlay display and data retrieval"
        //'''<summary>
        ///'''  Creates the overlay layer if there are any attached this control.
        //'''</summary>
        private void CreateOverlay(string paneKey, Graph.Graph.AxisFormat xAxisFormat)
        {
            try
            {
                // This object is created once and used for every RetrieveGraphOverlaySetting call
                // in the loop. Which overlay's value comes back depends on the settings list
                // passed with each call, not on this object.
                SystemConfig.SysConfigBusinessLogic objDB = new SystemConfig.SysConfigBusinessLogic();
                // The loop runs from 0 to Count - 1, so an empty overlay list runs no iteration
                // and adds nothing. The index is also the overlay number used by the switch below,
                // so a node's position in OverlayCategoryList decides which settings list and
                // layer type it is paired with.
                for (int i = 0; i <= _GraphManager.OverlayCategoryList.Count - 1; i++)
                {

                    // This is reset to null on every pass, so a settings list from an earlier
                    // overlay cannot carry over to a later one.
                    List<SystemConfig.SysConfig> objSettingsList = null;
                    // The node supplies NodeID, which builds the synchronized axis keys, and
                    // CategoryDetail.CategorySensor.SensorGroupType, which picks the sensor-group
                    // block further down.
                    Node.MeasurementNode objOverlayCategory = _GraphManager.OverlayCategoryList[i];
                    // The table stays null unless the switch below fills it. A null table skips
                    // every layer for this overlay.
                    DataTable GraphData = null;

                    // Only the indexes 0, 1 and 2 have a case. An index of 3 or higher leaves both
                    // the settings list and GraphData null, so no layer is drawn for that overlay.
                    // The alarm and event settings below are still requested, and they are
                    // requested with the null list.
                    switch (i)
                    {
                        case 0:
                            // Index 0 pairs OverlayOneSettings with the First_Overlay layer data.
                            // The two must stay matched because the flags read below come from
                            // this list, while the columns tested come from that table.
                            objSettingsList = _GraphManager.OverlayOneSettings;
                            //'''********************************** Changed 9/2/2009 ********************************
                            //' load the overlay data table
                            //'''************************************************************************************
                            GraphData = _GraphManager.RetrieveGraphLayerData(StatTrendBusinessLogic.LayerTypes.First_Overlay);
                            break;
                        case 1:
                            // Index 1 uses the same pairing rule: OverlayTwoSettings goes with the
                            // Second_Overlay table.
                            objSettingsList = _GraphManager.OverlayTwoSettings;
                            //'''********************************** Changed 9/2/2009 ********************************
                            //' load the overlay data table
                            //'''************************************************************************************
                            GraphData = _GraphManager.RetrieveGraphLayerData(StatTrendBusinessLogic.LayerTypes.Second_Overlay);
                            break;
                        case 2:
                            // Index 2 pairs OverlayThreeSettings with the Third_Overlay table.
                            objSettingsList = _GraphManager.OverlayThreeSettings;
                            //'''********************************** Changed 9/2/2009 ********************************
                            //' load the overlay data table
                            //'''************************************************************************************
                            GraphData = _GraphManager.RetrieveGraphLayerData(StatTrendBusinessLogic.LayerTypes.Third_Overlay);
                            break;
                    }

                    #region"Sets the Overlay data display setting object members"
                    // The stored setting is converted first to an int and then to a bool, so 0
                    // gives false and any other integer gives true; for example, a stored "1"
                    // shows alarms. The field belongs to the form and is overwritten on every
                    // pass, so once the loop finishes it holds the value of the last overlay
                    // processed.
                    _ShowOverlayAlarms = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms)));
                    // The events flag uses the same conversion: a stored 0 hides events and any
                    // other integer shows them.
                    _ShowOverlayEvents = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents)));
                    #endregion

                    // The key starts as the pane key passed in and is reset here for every
                    // overlay, so a per-node key built for one overlay never reaches the next.
                    // When _IsXAxisSynchronized is false, this pane key is what every Add call in
                    // this pass receives.
                    string xAxisOverlayKey = paneKey;
                    // When the table is null, every sensor-group block is skipped, but the alarm
                    // and event flags above have already been updated for this overlay.
                    if (GraphData != null)
                    {
                        #region"Ultrasonic Sensors Overlay" 

                        // Ultrasound_Basic and Acoustic_Basic sensors take the ultrasonic path. The group checks are
                        // separate ifs, not else-if, but each compares one SensorGroupType against
                        // a different value, so at most one block runs per overlay.
                        if (objOverlayCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic || objOverlayCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Basic)
                        {
                            #region"Prepares the overlay display settings"
                            // Each flag is read inside its own try, so one unreadable setting
                            // falls back to true without affecting the other three. Flags that
                            // belong to other sensor groups are not touched here and keep whatever
                            // value an earlier overlay left in them.
                            try
                            {
                                // ShowUSRMSAxis controls the RMS curve only when RMS is not the
                                // prior alarm curve, because the prior curve is added without
                                // checking its flag.
                                _ShowOverlayUSRMSLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis)));
                            }
                            catch (Exception ex)
                            {
                                // If the setting cannot be read or converted, the fallback is
                                // true, so the curve is shown rather than hidden.
                                _ShowOverlayUSRMSLayer = true;
                            }
                            try
                            {
                                // ShowUSMaxRMSAxis feeds the flag for the maximum RMS curve and
                                // has the same fallback to true.
                                _ShowOverlayUSMaxRMSLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayUSMaxRMSLayer = true;
                            }
                            try
                            {
                                // The flag for the peak curve comes from the setting
                                // ShowUSRealPeakAxis. Keep that pairing if either name changes.
                                _ShowOverlayUSPeakLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayUSPeakLayer = true;
                            }
                            try
                            {
                                // The crest flag comes from ShowUSCrestFacAxis, and the column
                                // checked later is USCrestFactor.
                                _ShowOverlayUSCrestLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayUSCrestLayer = true;
                            }
                            #endregion

                            #region"Checks to see what settings need to be adjusted"
                            // _PriorAlarmCurve sets the draw order. The curve it names is added
                            // first and is checked only for its column, so it appears even when
                            // its show flag is false. The remaining curves follow, and each needs
                            // both its column and its flag. A string switch compares exactly, so
                            // any other value, including a name from another sensor group or null,
                            // goes to default.
                            switch (_PriorAlarmCurve)
                            {
                                // "USRMS" gives the order RMS, MaxRMS, Peak, Crest. This is the
                                // same order as default; the only difference is that RMS skips
                                // _ShowOverlayUSRMSLayer.
                                case "USRMS":
                                    // The column name is the ToString of a LayerDataColumns enum
                                    // member, so the table's column must be named the same as that
                                    // member for this layer to be added.
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
                                    {
                                        // When synchronized, each layer gets its own key made from
                                        // the node ID and a fixed suffix; for example, NodeID 42
                                        // gives "42-USRMS". The key is rebuilt before each Add, so
                                        // one layer never inherits the suffix of the layer before
                                        // it. When not synchronized, the key stays paneKey.
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USRMS";
                                        // Each Add call receives the whole table rather than one
                                        // column, together with the axis format, the node and this
                                        // overlay's settings list.
                                        AddOverlayUSRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    // Because RMS was added unconditionally above, MaxRMS is the
                                    // first curve here that needs both its column and its flag.
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowOverlayUSMaxRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USMaxRMS";
                                        AddOverlayUSMaxRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    // The peak curve follows with the "-USPeak" key suffix, and
                                    // its column is USPeak.
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowOverlayUSPeakLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USPeak";
                                        AddOverlayUSPeakLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    // The crest curve uses the suffix "-USCrest", but its column
                                    // is USCrestFactor, so the label and the column name differ.
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowOverlayUSCrestLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USCrest";
                                        AddOverlayUSCrestLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                // "USMaxRMS" puts MaxRMS first regardless of its flag, then adds
                                // Peak, RMS and Crest. RMS moves behind Peak in this order.
                                case "USMaxRMS":
                                    // Only the column is checked for the prior curve. If the
                                    // column is missing, the curve is skipped even though it was
                                    // chosen as the prior curve.
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USMaxRMS";
                                        AddOverlayUSMaxRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowOverlayUSPeakLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USPeak";
                                        AddOverlayUSPeakLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    // Here RMS needs its flag, because it is not the prior curve
                                    // in this case.
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowOverlayUSRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USRMS";
                                        AddOverlayUSRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowOverlayUSCrestLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USCrest";
                                        AddOverlayUSCrestLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                // "USPeak" draws Peak first without its flag, then RMS, MaxRMS and
                                // Crest, each gated by its flag.
                                case "USPeak":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USPeak";
                                        AddOverlayUSPeakLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowOverlayUSRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USRMS";
                                        AddOverlayUSRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowOverlayUSMaxRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USMaxRMS";
                                        AddOverlayUSMaxRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowOverlayUSCrestLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USCrest";
                                        AddOverlayUSCrestLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                // The case label "USCrest" matches the key suffix, not the column
                                // name USCrestFactor. The order is Crest, RMS, MaxRMS, Peak.
                                case "USCrest":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USCrest";
                                        AddOverlayUSCrestLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowOverlayUSRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USRMS";
                                        AddOverlayUSRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowOverlayUSMaxRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USMaxRMS";
                                        AddOverlayUSMaxRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowOverlayUSPeakLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USPeak";
                                        AddOverlayUSPeakLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                // Default covers every other value of _PriorAlarmCurve. All four
                                // ultrasonic curves need their flags here, in the order RMS,
                                // MaxRMS, Peak, Crest, so with every flag false no ultrasonic
                                // layer is added for this overlay.
                                default:
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()) && _ShowOverlayUSRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USRMS";
                                        AddOverlayUSRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()) && _ShowOverlayUSMaxRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USMaxRMS";
                                        AddOverlayUSMaxRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()) && _ShowOverlayUSPeakLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USPeak";
                                        AddOverlayUSPeakLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()) && _ShowOverlayUSCrestLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-USCrest";
                                        AddOverlayUSCrestLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                            }
                            #endregion
                        }
                        #endregion

                        #region"Accelerometer Sensors" 

                        // Accelerometer_Basic nodes get up to four curves: RMS acceleration, RMS
                        // velocity, peak acceleration and acceleration crest factor.
                        if (objOverlayCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
                        {
                            #region"Prepares the overlay display settings"
                            // The four flags are read separately in the same way as the ultrasonic
                            // ones, each falling back to true on failure.
                            try
                            {
                                _ShowOverlayVibAccRMSLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibAccRMSAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayVibAccRMSLayer = true;
                            }
                            try
                            {
                                // ShowVibPeakAxis is the setting behind the acceleration peak
                                // flag.
                                _ShowOverlayVibAccPeakLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibPeakAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayVibAccPeakLayer = true;
                            }
                            try
                            {
                                // ShowVibCrestFacAxis controls the acceleration crest curve, whose
                                // column is VibAccCrestFactor.
                                _ShowOverlayVibAccCrestLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibCrestFacAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayVibAccCrestLayer = true;
                            }
                            try
                            {
                                // The velocity flag is read here as well, because velocity is
                                // drawn from the VibVeloRMS column of the same accelerometer
                                // table.
                                _ShowOverlayVibVeloRMSLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibVeloRMSAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayVibVeloRMSLayer = true;
                            }
                            #endregion

                            // The case labels differ from the key suffixes: "VibAccRMS" uses
                            // "-RMSAcc", "VibVeloRMS" uses "-RMSSpeed", "VibAccPeak" uses
                            // "-PeakAcc" and "VibAccCrest" uses "-CrestAcc". Keep both sets of
                            // names if either is renamed.
                            switch (_PriorAlarmCurve)
                            {
                                // "VibAccRMS" gives the same order as default (RMS acceleration,
                                // velocity, peak, crest), except that the first curve skips its
                                // flag.
                                case "VibAccRMS":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RMSAcc";
                                        AddOverlayVibAccRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowOverlayVibVeloRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RMSSpeed";
                                        AddOverlayVibVeloRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowOverlayVibAccPeakLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-PeakAcc";
                                        AddOverlayVibAccPeakLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowOverlayVibAccCrestLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-CrestAcc";
                                        AddOverlayVibAccCrestLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                // "VibVeloRMS" puts velocity first, then peak, RMS acceleration
                                // and crest.
                                case "VibVeloRMS":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RMSSpeed";
                                        AddOverlayVibVeloRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowOverlayVibAccPeakLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-PeakAcc";
                                        AddOverlayVibAccPeakLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowOverlayVibAccRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RMSAcc";
                                        AddOverlayVibAccRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowOverlayVibAccCrestLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-CrestAcc";
                                        AddOverlayVibAccCrestLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                // "VibAccPeak" draws peak first, then RMS acceleration, velocity
                                // and crest.
                                case "VibAccPeak":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-PeakAcc";
                                        AddOverlayVibAccPeakLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowOverlayVibAccRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RMSAcc";
                                        AddOverlayVibAccRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowOverlayVibVeloRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RMSSpeed";
                                        AddOverlayVibVeloRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowOverlayVibAccCrestLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-CrestAcc";
                                        AddOverlayVibAccCrestLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                // "VibAccCrest" draws crest first, then RMS acceleration, velocity
                                // and peak. Its column is VibAccCrestFactor.
                                case "VibAccCrest":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-CrestAcc";
                                        AddOverlayVibAccCrestLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowOverlayVibAccRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RMSAcc";
                                        AddOverlayVibAccRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowOverlayVibVeloRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RMSSpeed";
                                        AddOverlayVibVeloRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowOverlayVibAccPeakLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-PeakAcc";
                                        AddOverlayVibAccPeakLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                // Default requires every flag and adds the curves in the order RMS
                                // acceleration, velocity, peak, crest.
                                default:
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()) && _ShowOverlayVibAccRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RMSAcc";
                                        AddOverlayVibAccRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()) && _ShowOverlayVibVeloRMSLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RMSSpeed";
                                        AddOverlayVibVeloRMSLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()) && _ShowOverlayVibAccPeakLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-PeakAcc";
                                        AddOverlayVibAccPeakLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()) && _ShowOverlayVibAccCrestLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-CrestAcc";
                                        AddOverlayVibAccCrestLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                            }
                        }
                        #endregion

                        #region"Humitiy and Temerature" 

                        // Humidity_Temperature nodes offer two curves: dry temperature and
                        // relative humidity.
                        if (objOverlayCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature)
                        {
                            #region"Prepares the overlay display settings"
                            // Both flags fall back to true if their setting cannot be read.
                            try
                            {
                                _ShowOverlayHumDryTempLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayHumDryTempLayer = true;
                            }
                            try
                            {
                                _ShowOverlayHumRelLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityRelValueAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayHumRelLayer = true;
                            }
                            #endregion

                            // The labels "HumDryTemp" and "HumRel" select the first curve. The key
                            // suffixes are "-Dry" and "-RelHum", and the columns are
                            // HumidityDryTemp and HumidityRel.
                            switch (_PriorAlarmCurve)
                            {
                                case "HumDryTemp":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-Dry";
                                        AddOverlayHumidityDryTempLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()) && _ShowOverlayHumRelLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RelHum";
                                        AddOverlayHumidityRelLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                // "HumRel" puts relative humidity first without its flag, then
                                // adds dry temperature if its flag is true.
                                case "HumRel":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RelHum";
                                        AddOverlayHumidityRelLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()) && _ShowOverlayHumDryTempLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-Dry";
                                        AddOverlayHumidityDryTempLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                // Default requires both flags and adds dry temperature before
                                // relative humidity.
                                default:
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()) && _ShowOverlayHumDryTempLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-Dry";
                                        AddOverlayHumidityDryTempLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }

                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()) && _ShowOverlayHumRelLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RelHum";
                                        AddOverlayHumidityRelLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                            }
                        }
                        #endregion

                        #region"Tempreature" 

                        // Nodes in the Tempreture group, spelled as in the enum, have a single
                        // curve.
                        if (objOverlayCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
                        {
                            #region"Prepares the overlay display settings"
                            try
                            {
                                _ShowOverlayTemperatureLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowTempValueAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayTemperatureLayer = true;
                            }
                            #endregion

                            // With only one curve, _PriorAlarmCurve does not change the order; it
                            // only decides whether the flag is checked. "Temp" draws the curve
                            // whenever the column exists, while any other value also needs
                            // _ShowOverlayTemperatureLayer.
                            switch (_PriorAlarmCurve)
                            {
                                case "Temp":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()))
                                    {
                                        // NodeID is joined to the text without ToString here.
                                        // String concatenation converts it anyway, so the key has
                                        // the same form as in default, for example
                                        // "42-Temperature".
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID + "-Temperature";
                                        AddOverlayTemperatureLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                default:
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()) && _ShowOverlayTemperatureLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-Temperature";
                                        AddOverlayTemperatureLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                            }
                        }
                        #endregion

                        #region"RPM" 

                        // RPM nodes also have one curve, drawn from the RPMValue column with the
                        // "-RPM" key suffix.
                        if (objOverlayCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.RPM)
                        {
                            #region"Prepares the overlay display settings"
                            try
                            {
                                _ShowOverlayRPMLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayRPMLayer = true;
                            }
                            #endregion

                            // "RPM" adds the curve whenever the column exists. Any other value
                            // also needs _ShowOverlayRPMLayer, which defaults to true if its
                            // setting cannot be read.
                            switch (_PriorAlarmCurve)
                            {
                                case "RPM":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RPM";
                                        AddOverlayRPMLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                default:
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()) && _ShowOverlayRPMLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-RPM";
                                        AddOverlayRPMLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                            }
                        }
                        #endregion

                        #region"Mass Flow" 

                        // MassFlow nodes have one curve, drawn from the MFLValue column with the
                        // "-MFL" key suffix.
                        if (objOverlayCategory.CategoryDetail.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow)
                        {
                            #region"Prepares the overlay display settings"
                            try
                            {
                                _ShowOverlayMFLLayer = Convert.ToBoolean(Convert.ToInt32(objDB.RetrieveGraphOverlaySetting(objSettingsList, SystemConfig.SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowMFLValueAxis)));
                            }
                            catch (Exception ex)
                            {
                                _ShowOverlayMFLLayer = true;
                            }
                            #endregion

                            // "MFL" skips the flag check. Any other value of _PriorAlarmCurve adds
                            // the curve only when _ShowOverlayMFLLayer is true.
                            switch (_PriorAlarmCurve)
                            {
                                case "MFL":
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()))
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-MFL";
                                        AddOverlayMFLLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                                default:
                                    if (GraphData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()) && _ShowOverlayMFLLayer == true)
                                    {
                                        if (_IsXAxisSynchronized)
                                            xAxisOverlayKey = objOverlayCategory.NodeID.ToString() + "-MFL";
                                        AddOverlayMFLLayer(xAxisOverlayKey, GraphData, xAxisFormat, objOverlayCategory, objSettingsList);
                                    }
                                    break;
                            }
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure the per-flag handlers do not absorb ends the loop. This includes the
                // two flags above and the Add calls, so overlays after the failing one are not
                // drawn. The error is rethrown as GARRALIAException carrying the original message,
                // the form name and a method label.
                throw new GARRALIAException(ex.Message, "frmStaticTrending", "CreateOverlay(bool IsXAxisSynchronized)");
            }
        }
        #endregion
    }
}
