/*
 * These are the menu and context-menu handlers of the main window, plus a static helper that turns
 * on double buffering for any control. Most handlers follow one pattern: check the current user's
 * rights with LoginUserManager.AllowToProceed, open a modal dialog, and refresh the tree or views
 * only when the dialog reports Completted. The active node of utMainTree is the shared input; its
 * Key is parsed as the integer node id. Exceptions in every handler are caught and passed to
 * DisplayException with the handler's signature. The survey-list handlers also update
 * _270ExpandedList or _170ExpandedList and refill the matching survey tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using FSM.DotNetSSH;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using RentaZo.Base_Classes;
using RentaZo.Node;
using Infragistics.Win.UltraWinChart;
using RentaZo.Measurement;
using ZedGraph;
using System.Resources;
using RentaZo.DomainGraphs;
using Infragistics.Shared;
using RentaZo.Reports;
using RentaZo.Login;
using RentaZo.SystemConfig;
using System.ServiceProcess;
using System.Management;
using GARRALIA2xxDriverInstallation;
namespace RentaZo
{
    public partial class MainForm : Form
    {
        #region Public functions
        /// <summary>
        /// Reflection is used because DoubleBuffered is a protected member of Control, so it cannot
        /// be set from outside the control's own class.
        /// </summary>
        public static void SetDoubleBuffered(Control control)
        {
            try
            {
                // NonPublic and Instance let InvokeMember find the protected instance property,
                // and SetProperty writes true to it on the given control.
                typeof(Control).InvokeMember("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, control, new object[] { true });
            }
            catch (Exception ex)
            {
                // On failure the message and caption come from the RentaZo.MainStrings resources
                // in the current UI culture, rather than from a form field, because this method is
                // static.
                System.Resources.ResourceManager rm = new System.Resources.ResourceManager("RentaZo.MainStrings", Assembly.GetExecutingAssembly());
                string msg = rm.GetString("z_msgmainerror", BLShared.CurrentUICulture);
                string caption = rm.GetString("z_capmainerror", BLShared.CurrentUICulture);
                // The error is logged first with the module and function name, and then shown to
                // the user with the exception text added.
                Log.Instance.LogMsg(ex.Message + ": Module Name - Main Form" + " : FunctionName - SetDoubleBuffered(Control control)",Log.Level.Error);
                System.Windows.Forms.MessageBox.Show(msg + "\n\n" + ex.Message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion
        /// <summary>
        /// Opens the alarm dialog for the active tree node, then refreshes every view that shows
        /// alarm state for that node.
        /// </summary>
        private void cntSetAlarm_Click(object sender, EventArgs e)
        {
            try
            {
                // An active node is needed because its Key is the node id passed to the alarm
                // form.
                if (utMainTree.ActiveNode == null)
                    return;
                // Setting an alarm needs Write rights; if AllowToProceed returns false the handler
                // just returns.
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write)))
                    return;
                // The id is kept in a local so the refresh calls below use the same node even if
                // the tree is redrawn. A non-numeric Key throws here and goes to DisplayException.
                int activeNode = Convert.ToInt32(utMainTree.ActiveNode.Key);
                Alarm.frmAlarm newAlarm = new Alarm.frmAlarm(Convert.ToInt32(utMainTree.ActiveNode.Key));
                newAlarm.ShowDialog();
                // Nothing is refreshed if the dialog was cancelled. The order is measurement
                // views, then alarm level, then the node's alarm, and the tree is redrawn last
                // with activeNode passed in.
                if (newAlarm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    MeasurementBusinessLogic.RefershMeasurementViews(activeNode);
                    MeasurementBusinessLogic.RefreshAlarmLevel(activeNode);
                    NodeBusinessLogic.RefreshAlarm(activeNode);
                    DisplayDefaultDatabaseTree(activeNode, false);
                }
            }
            catch (Exception po)
            {
                DisplayException(po, "cntSetAlarm_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Opens the alarm list dialog; unlike the other listings it asks for Write rights rather
        /// than Read.
        /// </summary>
        private void mnuUlAlarms_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write)))
                    return;
                Alarm.frmAlarmList lform = new Alarm.frmAlarmList();
                lform.ShowDialog();
            }
            catch (Exception Po)
            {
                DisplayException(Po, "mnuUlAlarms_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// The About box has no rights check and no database check.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            try
            {
                AboutSystem x = new AboutSystem();
                x.ShowDialog();
            }
            catch (Exception mnuO)
            {
                DisplayException(mnuO, "mnuAbout_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Opens the default-settings dialog and takes snapshots of the temperature unit, velocity
        /// unit and tree connector style, so it can react only to what changed.
        /// </summary>
        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write)))
                    return;
                SysConfigBusinessLogic sc = new SysConfigBusinessLogic();
                // Default is the fallback when no layout settings are loaded, so the later
                // comparison still has a value.
                NodeConnectorStyle connectorStyle = NodeConnectorStyle.Default;
                if (BLShared.LayoutSettings != null)
                    connectorStyle = BLShared.LayoutSettings.ConnectorStyle;
                // The units are read from SysConfigBusinessLogic before and after the dialog,
                // because the dialog writes its changes through that store, not into these locals.
                string osaeutSettingBeforeClosing = sc.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
                string velocityuSettingBeforeClosing = sc.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
                frmDefaultSettings dsform = new frmDefaultSettings();
                dsform.ShowDialog();
                string osaesAfterClosing = sc.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TemperatureUnit);
                string velocitySettingAfterClosing = sc.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit);
                // A unit change rebuilds the whole tree. For example, if _ActiveNodeKey is 42 and
                // the temperature unit changes, the key is saved, the tree is redrawn, and
                // LoadDataForSelectedNode(42) reloads that node's data in the new units.
                if (osaeutSettingBeforeClosing != osaesAfterClosing || velocityuSettingBeforeClosing != velocitySettingAfterClosing)
                {
                    int? ActiveNodeSaved = this._ActiveNodeKey;
                    DisplayDefaultDatabaseTree();
                    if (ActiveNodeSaved != null)
                        LoadDataForSelectedNode(ActiveNodeSaved.Value);
                }
                // The connector style is applied only when layout settings exist and the style
                // differs from the snapshot. Suspend and Resume wrap the change so the tree lays
                // out once.
                if (BLShared.LayoutSettings != null && connectorStyle != BLShared.LayoutSettings.ConnectorStyle)
                {
                    utMainTree.SuspendLayout();
                    utMainTree.NodeConnectorStyle = BLShared.LayoutSettings.ConnectorStyle;
                    utMainTree.Refresh();
                    utMainTree.ResumeLayout();
                }
            }
            catch (Exception ms)
            {
                DisplayException(ms, "toolStripMenuItem16_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Opens the device export dialog; Read rights are enough.
        /// </summary>
        private void ExportData_GARRALIA270(object sender, EventArgs e)
        {
            try
            {
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)))
                    return;
                Device.frmExport x = new Device.frmExport();
                x.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ExportData_GARRALIA270(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Opens the device import dialog; after a completed import the database is reloaded.
        /// </summary>
        private void ImportData_GARRALIA270(object sender, EventArgs e)
        {
            try
            {
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)))
                    return;
                Device.frmImport import = new Device.frmImport();
                import.ShowDialog();
                if (import.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    // IsRescueDBLoaded is cleared before ReloadDefaultDatabase runs, and the tree
                    // is redrawn only after the reload, so it shows the imported data.
                    NodeBusinessLogic.IsRescueDBLoaded = false;
                    NodeBusinessLogic node = new NodeBusinessLogic();
                    node.ReloadDefaultDatabase(true);
                    DisplayDefaultDatabaseTree();
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ImportData_GARRALIA270(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Opens the to-do list dialog; the survey lists are rebuilt only when the dialog sets
        /// UpdateSurvey.
        /// </summary>
        private void toDoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)))
                    return;
                Node.frmToDoList ToDolform = new RentaZo.Node.frmToDoList();
                ToDolform.ShowDialog();
                if (ToDolform.UpdateSurvey)
                    CreateSurveyLists();
            }
            catch (Exception tdex)
            {
                DisplayException(tdex, "toDoToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Opens the plain trending graph for the active node, with no domain graph and no special
        /// FFT function selected.
        /// </summary>
        private void basicTrendingGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (utMainTree.ActiveNode == null)
                    return;
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)))
                    return;
                LoadGraph(Convert.ToInt32(utMainTree.ActiveNode.Key), DomainGraphBusinessLogic.DomainGraphs.None, frmDynamicTrending.SpecialFFTFunction.None);
            }
            catch (Exception msex)
            {
                DisplayException(msex, "basicTrendingGraphToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Resets the pane's maximum size after each dock change.
        /// </summary>
        private void udmDocManager_AfterDockChange(object sender, PaneEventArgs e)
        {
            try
            {
                e.Pane.ResetMaximumSize();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "udmDocManager_AfterDockChange(object sender, PaneEventArgs e)");
            }
        }
        /// <summary>
        /// Opens the event form in NewEntry mode for the active node, and reloads the events only
        /// when the entry was completed.
        /// </summary>
        private void eventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Event.frmEvent evenForm = new RentaZo.Event.frmEvent(BLShared.UIModes.NewEntry, Convert.ToInt32(utMainTree.ActiveNode.Key));
                evenForm.ShowDialog();
                if (evenForm.CurrentStatus == BLShared.UIStatus.Completted)
                    LoadEvents();
            }
            catch (Exception ss)
            {
                DisplayException(ss, "eventToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Opens the basic trending defaults dialog; changing these defaults needs Write rights.
        /// </summary>
        private void basicTrendingGraphToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write)))
                    return;
                SystemConfig.frmBasicTrendingDefaults dev = new RentaZo.SystemConfig.frmBasicTrendingDefaults();
                dev.ShowDialog();
            }
            catch (Exception ms)
            {
                DisplayException(ms, "basicTrendingGraphToolStripMenuItem1_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// The measurement parameter dialog is opened only when a database is current and the user
        /// has Read rights.
        /// </summary>
        private void measurementDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!BLShared.CurrentDatabaseID.HasValue)
                    return;
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)))
                    return;
                MeasurePara measurePara = new MeasurePara();
                measurePara.ShowDialog();
            }
            catch (Exception es)
            {
                DisplayException(es, "measurementDetailsToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        private void toolStripMenuItemPasteAbove_Click(object sender, EventArgs e)
        {
        }
        private void toolStripMenuItemPasteBelow_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The menu check is flipped first, and the dock pane with key dTopPane is then shown or
        /// closed to match it. The bottom and right handlers do the same for their own pane keys.
        /// </summary>
        private void topPaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                topPaneToolStripMenuItem.Checked = !topPaneToolStripMenuItem.Checked;
                if (topPaneToolStripMenuItem.Checked)
                    udmDocManager.ControlPanes["dTopPane"].Show();
                else
                    udmDocManager.ControlPanes["dTopPane"].Close();
            }
            catch (Exception ms)
            {
                DisplayException(ms, "topPaneToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        private void bottomPaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                bottomPaneToolStripMenuItem.Checked = !bottomPaneToolStripMenuItem.Checked;
                if (bottomPaneToolStripMenuItem.Checked)
                    udmDocManager.ControlPanes["dBotPane"].Show();
                else
                    udmDocManager.ControlPanes["dBotPane"].Close();
            }
            catch (Exception ms)
            {
                DisplayException(ms, "bottomPaneToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        private void rightPaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                rightPaneToolStripMenuItem.Checked = !rightPaneToolStripMenuItem.Checked;
                if (rightPaneToolStripMenuItem.Checked)
                    udmDocManager.ControlPanes["dRightPane"].Show();
                else
                    udmDocManager.ControlPanes["dRightPane"].Close();
            }
            catch (Exception ms)
            {
                DisplayException(ms, "rightPaneToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Keeps the pane menu checks in step when a pane is closed from its own caption rather
        /// than from the menu. Only panes whose Closed flag is set clear a check; other hide events
        /// leave the menus as they are.
        /// </summary>
        private void udmDocManager_PaneHidden(object sender, PaneHiddenEventArgs e)
        {
            try
            {
                if (e.Pane.Closed)
                {
                    if (e.Pane.Key.ToString() == "dTopPane")
                        this.topPaneToolStripMenuItem.Checked = false;
                    else if (e.Pane.Key.ToString() == "dBotPane")
                        this.bottomPaneToolStripMenuItem.Checked = false;
                    else if (e.Pane.Key.ToString() == "dRightPane")
                        this.rightPaneToolStripMenuItem.Checked = false;
                }
            }
            catch (Exception ms)
            {
                DisplayException(ms, "udmDocManager_PaneHidden(object sender, PaneHiddenEventArgs e)");
            }
        }
        /// <summary>
        /// Hides each measurement row whose CategoryName lacks any of the keywords, so a row stays
        /// visible only if it contains all of them. For example, the keywords Pump and Bearing keep
        /// "Pump Bearing 1" and hide "Pump Motor". String.Contains is case-sensitive.
        /// </summary>
        private void FilterMeasurementList(string FilterKey)
        {
            try
            {
                List<string> filterKeywords = BLShared.GetFilterKeywords(FilterKey);
                for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                {
                    bool IsRowVisible = true;
                    // An empty keyword list leaves IsRowVisible true, so every row is shown again.
                    if (filterKeywords.Count > 0)
                    {
                        for (int mr = 0; mr < filterKeywords.Count; mr++)
                        {
                            if (!ugMeasurementList.Rows[i].Cells["CategoryName"].Value.ToString().Contains(filterKeywords[mr]))
                            {
                                // The first missing keyword decides the row, so the remaining
                                // keywords are skipped.
                                IsRowVisible = false;
                                break;
                            }
                        }
                    }
                    if (IsRowVisible)
                        ugMeasurementList.Rows[i].Hidden = false;
                    else
                        ugMeasurementList.Rows[i].Hidden = true;
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "FilterMeasurementList(string FilterKey)");
            }
        }
        /// <summary>
        /// Opens the tree structure listing. When a node is active its id is passed to the form;
        /// otherwise the parameterless form is used.
        /// </summary>
        private void nodeListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!BLShared.CurrentDatabaseID.HasValue)
                    return;
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)))
                    return;
                Listings.frmTreeStructure tree = null;
                if (utMainTree.ActiveNode == null)
                    tree = new RentaZo.Listings.frmTreeStructure();
                else
                    tree = new RentaZo.Listings.frmTreeStructure(Convert.ToInt32(utMainTree.ActiveNode.Key));
                tree.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "nodeListToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Opens the alarm listing; it needs a current database and Read rights.
        /// </summary>
        private void alarmsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!BLShared.CurrentDatabaseID.HasValue)
                    return;
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)))
                    return;
                Listings.frmAlarmList alarms = new RentaZo.Listings.frmAlarmList();
                alarms.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "alarmsToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// Opens the missed-measurement listing under the same database and Read checks.
        /// </summary>
        private void missedMeasurementsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!BLShared.CurrentDatabaseID.HasValue)
                    return;
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read)))
                    return;
                Listings.frmMissedMeasure miss = new RentaZo.Listings.frmMissedMeasure();
                miss.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "missedMeasurementsToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// This is the shared handler for the "new list" menu items. The item's Tag, "GARRALIA270" or
        /// "IXVILIO", selects the instrument type for every step below.
        /// </summary>
        private void CreateNewList_AddToList(object sender, EventArgs e)
        {
            // Rights are checked before the active node is read, so a user without Write rights
            // gets no further checks.
            try
            {
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write)))
                    return;
                if (utMainTree.ActiveNode == null)
                    return;
                ToolStripMenuItem mnu = (ToolStripMenuItem)sender;
                RentaZo.SurveyList.frmSurveyList slist = null;
                int? itemID = null;
                string itemName = string.Empty;
                List<int> list = new List<int>();
                string restictedSensor = string.Empty;
                NodeBusinessLogic node = new NodeBusinessLogic();
                // A non-null result means the active node is itself a measurement, so only that
                // node is considered. A null result makes the code fetch every category returned
                // for the node instead.
                MeasurementNode category = node.RetrieveCategory(Convert.ToInt32(utMainTree.ActiveNode.Key));
                if (category != null)
                {
                    // GARRALIA270 lists take measurement node ids and reject sensors in
                    // ForbiddenSensorsFor270Survey. IXVILIO lists take the parent node's id and do
                    // no sensor check.
                    if (mnu.Tag.ToString() == "GARRALIA270")
                    {
                        // If the single measurement uses a forbidden sensor, the list stays empty,
                        // so the warning below is followed by the "no item" message and an early
                        // return.
                        if (RentaZo.Sensor.SensorBusinessLogic.ForbiddenSensorsFor270Survey.Contains(category.CategoryDetail.CategorySensor.SoftID))
                            restictedSensor = category.CategoryDetail.CategorySensor.SensorName;
                        else
                            list.Add(Convert.ToInt32(utMainTree.ActiveNode.Key));
                    }
                    else if (mnu.Tag.ToString() == "IXVILIO")
                        list.Add(Convert.ToInt32(utMainTree.ActiveNode.Parent.Key));
                }
                else
                {
                    // In the multi-category case each forbidden sensor's name goes into the
                    // warning text and every allowed category's NodeID goes into the list.
                    List<MeasurementNode> mnd = node.RetrieveAllCategories(Convert.ToInt32(utMainTree.ActiveNode.Key));
                    if (mnu.Tag.ToString() == "GARRALIA270")
                    {
                        for (int i = 0; i < mnd.Count; i++)
                        {
                            // The names are separated by newlines so the warning shows one sensor
                            // per line.
                            if (RentaZo.Sensor.SensorBusinessLogic.ForbiddenSensorsFor270Survey.Contains(mnd[i].CategoryDetail.CategorySensor.SoftID))
                                restictedSensor += mnd[i].CategoryDetail.CategorySensor.SensorName + "\n";
                            else
                                list.Add(Convert.ToInt32(mnd[i].NodeID));
                        }
                    }
                    else if (mnu.Tag.ToString() == "IXVILIO")
                    {
                        for (int i = 0; i < mnd.Count; i++)
                        {
                            // Each parent is added only once. For example, measurements 11 and 12
                            // under parent 5 give the single entry [5], because an IXVILIO list
                            // holds parent nodes rather than measurements.
                            if (list.IndexOf(Convert.ToInt32(mnd[i].ParentID)) < 0)
                                list.Add(Convert.ToInt32(mnd[i].ParentID));
                        }
                    }
                }
                // The warning does not end the handler. For example, with three categories of
                // which one is forbidden, the user sees one name and the other two are still
                // added.
                if (restictedSensor != string.Empty)
                {
                    // The resource text holds literal backslash-n sequences, which Replace turns
                    // into real line breaks.
                    string msg = _ResManager.GetString("z_msgrestrictedsenors", BLShared.CurrentUICulture).Replace("\\n", "\n")
                        + "\n\n" + restictedSensor;
                    string caption = _ResManager.GetString("z_caprestrictedsensors", BLShared.CurrentUICulture);
                    System.Windows.Forms.MessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                // With nothing left to add, no new list is created and no dialog opens.
                if (list.Count == 0)
                {
                    string msg = _ResManager.GetString("z_msgnoitemforsurvey", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string caption = _ResManager.GetString("z_capnoitemforsurvey", BLShared.CurrentUICulture);
                    System.Windows.Forms.MessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                // The menu item's Tag picks the survey list type for the new-list dialog.
                if (mnu.Tag.ToString() == "GARRALIA270")
                    slist = new RentaZo.SurveyList.frmSurveyList(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                else if (mnu.Tag.ToString() == "IXVILIO")
                    slist = new RentaZo.SurveyList.frmSurveyList(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                // The dialog creates the list; on completion its LastSavedListID is the list the
                // items are saved into.
                slist.ShowDialog();
                if (slist.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    RentaZo.SurveyList.SurveyListBusinessLogic slb = null;
                    if (mnu.Tag.ToString() == "GARRALIA270")
                    {
                        slb = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                        for (int i = 0; i < list.Count; i++)
                        {
                            itemID = list[i];
                            // Each item is saved under the text of its tree node, looked up by the
                            // id converted to a string key.
                            itemName = utMainTree.GetNodeByKey(list[i].ToString()).Text;
                            slb.SaveSurveyListItem(Convert.ToInt32(slist.LastSavedListID), Convert.ToInt32(itemID), itemName);
                        }
                        // The new list id is recorded in _270ExpandedList, without duplicates,
                        // before FillSurveyList rebuilds the tree.
                        if (!this._270ExpandedList.Contains(slist.LastSavedListID.ToString()))
                            this._270ExpandedList.Add(slist.LastSavedListID.ToString());
                    }
                    else if (mnu.Tag.ToString() == "IXVILIO")
                    {
                        slb = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                        for (int i = 0; i < list.Count; i++)
                        {
                            itemID = list[i];
                            itemName = utMainTree.GetNodeByKey(list[i].ToString()).Text;
                            slb.SaveSurveyListItem(Convert.ToInt32(slist.LastSavedListID), Convert.ToInt32(itemID), itemName);
                        }
                        // For IXVILIO lists the id is recorded in _170ExpandedList in the same
                        // way.
                        if (!this._170ExpandedList.Contains(slist.LastSavedListID.ToString()))
                            this._170ExpandedList.Add(slist.LastSavedListID.ToString());
                    }
                    // Only the survey tree of the chosen type is refilled, and then
                    // LoadAndCreate_AddToListMeanu is called once the new list has been saved.
                    if (mnu.Tag.ToString() == "GARRALIA270")
                        FillSurveyList(utGARRALIA270);
                    else if (mnu.Tag.ToString() == "IXVILIO")
                        FillSurveyList(utIXVILIO);
                    LoadAndCreate_AddToListMeanu();
                }
                // ShowDialog does not dispose the form when it closes, so it is disposed here. On
                // the early returns above no form was created.
                slist.Dispose();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "CreateNewList_AddToList(object sender, EventArgs e)");
            }
        }
        /// <summary>
        /// This adds the active node, or all categories retrieved for it, to an existing GARRALIA270
        /// list picked from the menu. It uses the same forbidden-sensor filtering as
        /// CreateNewList_AddToList.
        /// </summary>
        private void SelectList_AddToList_GARRALIA270(object sender, EventArgs e)
        {
            try
            {
                // Rights are checked before the active node, as in CreateNewList_AddToList.
                if (!(LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write)))
                    return;
                if (utMainTree.ActiveNode == null)
                    return;
                List<int> list = new List<int>();
                string restictedSensor = string.Empty;
                NodeBusinessLogic node = new NodeBusinessLogic();
                MeasurementNode category = node.RetrieveCategory(Convert.ToInt32(utMainTree.ActiveNode.Key));
                if (category != null)
                {
                    if (RentaZo.Sensor.SensorBusinessLogic.ForbiddenSensorsFor270Survey.Contains(category.CategoryDetail.CategorySensor.SoftID))
                        restictedSensor = category.CategoryDetail.CategorySensor.SensorName;
                    else
                        list.Add(Convert.ToInt32(utMainTree.ActiveNode.Key));
                }
                else
                {
                    // Every category returned for the node is checked separately; forbidden
                    // sensors are collected for the warning and the rest are added by NodeID.
                    List<MeasurementNode> mnd = node.RetrieveAllCategories(Convert.ToInt32(utMainTree.ActiveNode.Key));
                    for (int i = 0; i < mnd.Count; i++)
                    {
                        if (RentaZo.Sensor.SensorBusinessLogic.ForbiddenSensorsFor270Survey.Contains(mnd[i].CategoryDetail.CategorySensor.SoftID))
                            restictedSensor += mnd[i].CategoryDetail.CategorySensor.SensorName + "\n";
                        else
                            list.Add(Convert.ToInt32(mnd[i].NodeID));
                    }
                }
                if (restictedSensor != string.Empty)
                {
                    string msg = _ResManager.GetString("z_msgrestrictedsenors", BLShared.CurrentUICulture).Replace("\\n", "\n")
                        + "\n\n" + restictedSensor;
                    string caption = _ResManager.GetString("z_caprestrictedsensors", BLShared.CurrentUICulture);
                    System.Windows.Forms.MessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                // If every candidate was forbidden or none was found, the user is told and nothing
                // is saved.
                if (list.Count == 0)
                {
                    string msg = _ResManager.GetString("z_msgnoitemforsurvey", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    string caption = _ResManager.GetString("z_capnoitemforsurvey", BLShared.CurrentUICulture);
                    System.Windows.Forms.MessageBox.Show(msg, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return;
                }
                ToolStripMenuItem mnu = (ToolStripMenuItem)sender;
                // The clicked menu item's Tag carries the target list id as text; a non-numeric
                // Tag throws and goes to DisplayException.
                int listID = Convert.ToInt32(mnu.Tag.ToString());
                RentaZo.SurveyList.SurveyListBusinessLogic slb = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                for (int i = 0; i < list.Count; i++)
                {
                    // The items go straight into the existing list with no dialog. Unlike
                    // CreateNewList_AddToList, no expanded-list entry is added and the add-to-list
                    // menu is not reloaded.
                    slb.SaveSurveyListItem(listID, list[i], utMainTree.GetNodeByKey(list[i].ToString()).Text);
                }
                // Only the GARRALIA270 survey tree is refilled here, so the newly added items show in
                // it.
                FillSurveyList(utGARRALIA270);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "SelectList_AddToList_GARRALIA270(object sender, EventArgs e)");
            }
        }
    }
}
