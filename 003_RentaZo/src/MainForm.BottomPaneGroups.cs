/*
 * Handles clicks on the bottom pane's explorer-bar items and the filter panel's close button. The
 * item click handler switches on the item key and checks the user's rights before each action.
 * Most actions first collect the CategoryID of the measurement grid's visible rows, usually only
 * the selected ones. They then open a modal dialog and act only when its CurrentStatus comes back
 * as Completted. Afterwards they refresh the measurement views, alarm levels and database tree, or
 * the survey list tabs. All failures are caught and passed to DisplayException together with the
 * handler's signature text.
 */
using System;
using System.IO.Ports;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Linq;
using Infragistics.Win.UltraWinGrid;
using RentaZo;
using RentaZo.MeasurementParameter;
using RentaZo.Base_Classes;
using RentaZo.DomainGraphs;
using RentaZo.Login;
using RentaZo.Node;
using RentaZo.SurveyList;
using RentaZo.Measurement;
using RentaZo.Alarm;
using RentaZo.Views.TreeView;
using Infragistics.Win.UltraWinTabControl;

namespace RentaZo
{
    /// <summary>
    /// Defines MainForm class.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Bottom Pane Tab

        /// <summary>
        /// Each item's key picks its action. Filter and the three graph items need Read rights, and
        /// every other item needs Write rights. A key that matches no case does nothing.
        /// </summary>
        private void ueBottomPaneGroup_ItemClick(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            // Any exception from a branch ends up in the catch below. This includes
            // FormatException when a CategoryID or MeasurementID cell does not convert with
            // Convert.ToInt32. So a failed action shows an error and does not close the form.
            try
            {
                // Every action needs a node to be active in the main tree, including those that
                // never read the node. Several branches later read its Key as the database ID.
                if (utMainTree.ActiveNode == null)
                    return;

                // This list holds CategoryID cell values as strings and is filled by whichever
                // branch runs. The list branches for IXVILIO fill it with parent IDs instead.
                List<string> categoryIds = new List<string>();

                // When a rights check fails, the branch returns at once. No grid rows are read and
                // no dialog is shown.
                switch (e.Item.Key)
                {
                    // Only shows the filter panel and puts the cursor in its text box. The
                    // filtering is done elsewhere, and cmdCloseFilter_Click hides the panel again.
                    case "kFilter":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read))
                            return;

                        pDavFilter.Visible = true;
                        txtDavFilter.Focus();

                        break;

                    // Opens the measurement parameter dialog modally. The measurement list is
                    // reloaded only if the dialog reports Completted, so a cancelled dialog leaves
                    // the grid as it is.
                    case "kParameters":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        frmMesParameter frmNew = new frmMesParameter();
                        frmNew.ShowDialog();
                        if (frmNew.CurrentStatus == BLShared.UIStatus.Completted)
                            LoadMeasurements();
                        break;

                    // Unlike the other list actions, this one takes every visible row whether it
                    // is selected or not. So an unfiltered grid sends all its categories to the
                    // dialog.
                    case "kPointsonAlarm":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden)
                            {
                                categoryIds.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }

                        // When no rows are visible, nothing happens and no message is shown. The
                        // other branches show the "no measurement selected" message in that case.
                        if (categoryIds.Count > 0)
                        {
                            // The form passes itself to the dialog together with the category IDs.
                            // The dialog's result is not checked, and nothing is refreshed here
                            // afterwards.
                            new frmCategoryAlarm(categoryIds.ToArray(), this).ShowDialog();
                        }
                        break;

                    // Attaches an existing alarm to the selected measurements. The checks run in a
                    // fixed order: a non-empty selection, the same sensor for all, and no extended
                    // sensor. Only after these does the dialog open.
                    case "kAttachwithExisting":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        // Hidden rows are skipped even when they are selected. A row filtered out
                        // of view is therefore never acted on.
                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                categoryIds.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }

                        if (categoryIds.Count > 0)
                        {
                            NodeBusinessLogic nodeBusinessLogic = new NodeBusinessLogic();

                            // If the categories are not all attached to the same sensor, the
                            // branch just breaks. No message is shown and no dialog is opened.
                            if (nodeBusinessLogic.CategoriesAttachWithSameSensor(categoryIds.ToArray()))
                            {
                                // Set when any one selected category has an extended sensor. A
                                // single such category blocks the whole attach.
                                bool isExtendedCategories = false;

                                for (int j = 0; j < categoryIds.Count; j++)
                                {
                                    CategoryView categoryView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(categoryIds[j])] as CategoryView;

                                    // Looks up each category in the shared TreeNodes table, using
                                    // its integer ID. The loop stops at the first category whose
                                    // sensor is extended.
                                    if (categoryView.CategorySensor.IsExtended)
                                    {
                                        isExtendedCategories = true;
                                        break;
                                    }
                                }

                                // The warning uses the resource keys String1 and String2 in the
                                // current UI culture. The branch then returns before the database
                                // ID is read or any dialog opens.
                                if (isExtendedCategories)
                                {
                                    string msg = _ResManager.GetString("String1", BLShared.CurrentUICulture);
                                    string cap = _ResManager.GetString("String2", BLShared.CurrentUICulture);

                                    System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }

                                // The active tree node's key is read before the dialog opens and
                                // is used after it closes. The tree is then rebuilt for the node
                                // that was active when the action started.
                                int dbID = Convert.ToInt32(utMainTree.ActiveNode.Key);

                                // AttachAlarm mode tells the alarm dialog to link an existing
                                // alarm. The kAttachwithNew branch opens the same form in
                                // AttachWithNew mode.
                                frmAlarm frmAlarm = new frmAlarm(categoryIds.ToArray(), AlarmBusinessLogic.AlarmUIModes.AttachAlarm);
                                frmAlarm.ShowDialog();

                                // For each category, the measurement views, then the alarm level,
                                // then the tree node's alarm are refreshed. After the loop, the
                                // database tree is redrawn once.
                                if (frmAlarm.CurrentStatus == BLShared.UIStatus.Completted)
                                {
                                    for (int j = 0; j < categoryIds.Count; j++)
                                    {
                                        MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(categoryIds[j]));
                                        MeasurementBusinessLogic.RefreshAlarmLevel(Convert.ToInt32(categoryIds[j]));
                                        NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(categoryIds[j]));
                                    }

                                    // Redraws the tree for the database captured above. The second
                                    // argument, false, is passed the same way in every branch
                                    // here.
                                    DisplayDefaultDatabaseTree(dbID, false);
                                }
                            }
                        }
                        else
                        {
                            // This message is shown when no visible row is selected. The keys
                            // z_msgnomeasureselect and z_capnomeasureselect are shared by every
                            // list and interval branch.
                            string msg = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string cap = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);

                            System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;

                    // Same checks and refresh steps as kAttachwithExisting. The only difference is
                    // that the alarm dialog opens in AttachWithNew mode, so a new alarm is created
                    // and attached.
                    case "kAttachwithNew":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                categoryIds.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }
                        if (categoryIds.Count > 0)
                        {
                            NodeBusinessLogic nodeBusinessLogic = new NodeBusinessLogic();

                            if (nodeBusinessLogic.CategoriesAttachWithSameSensor(categoryIds.ToArray()))
                            {
                                bool isExtendedCategories = false;

                                for (int j = 0; j < categoryIds.Count; j++)
                                {
                                    CategoryView categoryView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(categoryIds[j])] as CategoryView;

                                    if (categoryView.CategorySensor.IsExtended)
                                    {
                                        isExtendedCategories = true;
                                        break;
                                    }
                                }

                                if (isExtendedCategories)
                                {
                                    string msg = _ResManager.GetString("String1", BLShared.CurrentUICulture);
                                    string cap = _ResManager.GetString("String2", BLShared.CurrentUICulture);

                                    System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }

                                int dbID = Convert.ToInt32(utMainTree.ActiveNode.Key);

                                // Reads CurrentStatus from this dialog instance after ShowDialog
                                // returns. The refresh runs only when the user completed the
                                // dialog.
                                frmAlarm frmNewAlarm = new frmAlarm(categoryIds.ToArray(), AlarmBusinessLogic.AlarmUIModes.AttachWithNew);
                                frmNewAlarm.ShowDialog();

                                if (frmNewAlarm.CurrentStatus == BLShared.UIStatus.Completted)
                                {
                                    for (int j = 0; j < categoryIds.Count; j++)
                                    {
                                        MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(categoryIds[j]));
                                        MeasurementBusinessLogic.RefreshAlarmLevel(Convert.ToInt32(categoryIds[j]));
                                        NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(categoryIds[j]));
                                    }

                                    DisplayDefaultDatabaseTree(dbID, false);
                                }
                            }
                        }
                        else
                        {
                            string msg = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string cap = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);

                            System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;

                    // Removes all alarms from each selected category after the user confirms. The
                    // sensor and extended-sensor checks used by the attach branches are not
                    // applied here.
                    case "kDetachAll":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                categoryIds.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }

                        if (categoryIds.Count > 0)
                        {
                            new NodeBusinessLogic();
                            string msg = _ResManager.GetString("z_msgdetachalarms", BLShared.CurrentUICulture);
                            string cap = _ResManager.GetString("z_capdetachalarms", BLShared.CurrentUICulture);

                            // Choosing No leaves the alarms untouched and skips any refresh.
                            if (System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // One AlarmBusinessLogic instance handles all the selected
                                // categories, one DetachAllAlarms call per category.
                                int dbID = Convert.ToInt32(utMainTree.ActiveNode.Key);

                                AlarmBusinessLogic alarmBusinessLogic = new AlarmBusinessLogic();
                                for (int j = 0; j < categoryIds.Count; j++)
                                {
                                    // A category is refreshed only when its detach returns true. A
                                    // false result skips that category's refresh, and the loop
                                    // goes on with the next one.
                                    if (alarmBusinessLogic.DetachAllAlarms(Convert.ToInt32(categoryIds[j])))
                                    {
                                        MeasurementBusinessLogic.RefershMeasurementViews(Convert.ToInt32(categoryIds[j]));
                                        MeasurementBusinessLogic.RefreshAlarmLevel(Convert.ToInt32(categoryIds[j]));
                                        NodeBusinessLogic.RefreshAlarm(Convert.ToInt32(categoryIds[j]));
                                    }
                                }

                                // The tree is redrawn once after the loop, even if no detach
                                // succeeded.
                                DisplayDefaultDatabaseTree(dbID, false);
                            }
                        }
                        else
                        {
                            string msg = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string cap = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);

                            System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;

                    // The four survey list branches run only while BLShared.CurrentDatabaseID is
                    // set. When it is null, they do nothing and show no message.
                    case "kAttachwithExistingList":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        if (BLShared.CurrentDatabaseID != null)
                        {
                            for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                            {
                                if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                                {
                                    categoryIds.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                                }
                            }
                            if (categoryIds.Count > 0)
                            {
                                // GARRALIA270 lists take the selected category IDs directly.
                                frmSurveyLists frmSurveyList = new frmSurveyLists(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270, categoryIds.ToArray());
                                // The survey list dialog is modal. The GARRALIA270 tab is
                                // refreshed only when it reports Completted.
                                frmSurveyList.ShowDialog();

                                if (frmSurveyList.CurrentStatus == BLShared.UIStatus.Completted)
                                {
                                    // Only the GARRALIA270 list tab is refreshed; the IXVILIO tab is
                                    // left as it is.
                                    FillSurveyList(utGARRALIA270);
                                }
                            }
                            else
                            {
                                string msg = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                                string cap = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);

                                System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        break;

                    // Adds the selected measurements to an existing IXVILIO list. The grid is read
                    // the same way as in the GARRALIA270 branch, but the IDs gathered are reduced
                    // as described inside the loop.
                    case "k170AddExistingSurvey":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        if (BLShared.CurrentDatabaseID != null)
                        {
                            for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                            {
                                if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                                {
                                    // IXVILIO lists take the parent IDs of the selected
                                    // measurements, not the measurement IDs. Each parent is added
                                    // only once, so if categories 12 and 13 both have ParentID 5,
                                    // the list holds only "5". Rows whose node is not a
                                    // CategoryView add nothing.
                                    CategoryView categoryView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString())] as CategoryView;

                                    if (categoryView != null)
                                    {
                                        if (categoryIds.IndexOf(categoryView.ParentID.ToString()) < 0)
                                            categoryIds.Add(categoryView.ParentID.ToString());
                                    }
                                }
                            }
                            // The list can be empty even with rows selected, because rows that are
                            // not CategoryView nodes add nothing. In that case the "no measurement
                            // selected" message is shown.
                            if (categoryIds.Count > 0)
                            {
                                frmSurveyLists frmSurveyList = new frmSurveyLists(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO, categoryIds.ToArray());
                                frmSurveyList.ShowDialog();

                                if (frmSurveyList.CurrentStatus == BLShared.UIStatus.Completted)
                                {
                                    // Only the IXVILIO list tab is refreshed after adding to an
                                    // existing list.
                                    FillSurveyList(utIXVILIO);
                                }
                            }
                            else
                            {
                                string msg = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                                string cap = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);

                                System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        break;

                    // Creates a new GARRALIA270 list and then fills it. The list is saved by the
                    // dialog first, and the measurement items are saved afterwards by the business
                    // logic.
                    case "kAttachwithNewList":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        if (BLShared.CurrentDatabaseID != null)
                        {
                            for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                            {
                                if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                                {
                                    categoryIds.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                                }
                            }
                            if (categoryIds.Count > 0)
                            {
                                // frmSurveyList (singular) is the dialog that creates a single
                                // list. frmSurveyLists is the one used to pick an existing list.
                                frmSurveyList frmNewSurveyList = new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                                // The business logic object is built for the same list type as the
                                // dialog. Its Survey270 save method is used for the items.
                                SurveyListBusinessLogic surveyListBusinessLogic = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);

                                frmNewSurveyList.ShowDialog();

                                if (frmNewSurveyList.CurrentStatus == BLShared.UIStatus.Completted)
                                {
                                    // LastSavedListID comes from the dialog after it saves, and
                                    // Convert.ToInt32 turns it into the new list's ID. The tab and
                                    // menu are refreshed only when the item save returns true.
                                    if (surveyListBusinessLogic.SaveSurveyListItemsForSurvey270(Convert.ToInt32(frmNewSurveyList.LastSavedListID), categoryIds.ToArray()))
                                    {
                                        FillSurveyList(utGARRALIA270);
                                        // Rebuilds the "add to list" menu so that the new list
                                        // appears in it. The branches that add to an existing list
                                        // do not call it.
                                        LoadAndCreate_AddToListMeanu();
                                    }
                                }
                            }
                            else
                            {
                                string msg = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                                string cap = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);

                                System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        break;
                        
                    // Creates a new IXVILIO list from the distinct parent IDs of the selected
                    // measurements. It refreshes the IXVILIO tab and the add-to-list menu when the
                    // save succeeds.
                    case "k170AddtoNewSurvey":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        if (BLShared.CurrentDatabaseID != null)
                        {
                            for (int j = 0; j < ugMeasurementList.Rows.Count; j++)
                            {
                                if (!ugMeasurementList.Rows[j].Hidden && ugMeasurementList.Rows[j].Selected)
                                {
                                    // Same parent-ID rule as the IXVILIO existing-list branch:
                                    // selected measurements are reduced to their distinct ParentID
                                    // values before the new list is filled.
                                    CategoryView categoryView = NodeBusinessLogic.TreeNodes[Convert.ToInt32(ugMeasurementList.Rows[j].Cells["CategoryID"].Value.ToString())] as CategoryView;

                                    if (categoryView != null)
                                    {
                                        if (categoryIds.IndexOf(categoryView.ParentID.ToString()) < 0)
                                            categoryIds.Add(categoryView.ParentID.ToString());
                                    }
                                }
                            }
                            if (categoryIds.Count > 0)
                            {
                                // The dialog and the business logic object are both built with the
                                // IXVILIO list type, and the Survey170 item save is used below.
                                frmSurveyList frmNewSurveyList = new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);

                                SurveyListBusinessLogic surveyListBusinessLogic = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);

                                frmNewSurveyList.ShowDialog();

                                if (frmNewSurveyList.CurrentStatus == BLShared.UIStatus.Completted)
                                {
                                    // Same flow as the GARRALIA270 new list, but the items saved are
                                    // the distinct parent IDs gathered above.
                                    if (surveyListBusinessLogic.SaveSurveyListItemsForSurvey170(Convert.ToInt32(frmNewSurveyList.LastSavedListID), categoryIds.ToArray()))
                                    {
                                        // Runs only when SaveSurveyListItemsForSurvey170 returns
                                        // true. When it returns false, the new list stays, but the
                                        // tab is not refreshed.
                                        FillSurveyList(utIXVILIO);
                                        LoadAndCreate_AddToListMeanu();
                                    }
                                }
                            }
                            else
                            {
                                string msg = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                                string cap = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);

                                System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        break;

                    // Sets one sampling interval for all the selected categories in a single call.
                    case "kSetInterval":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
                            return;

                        for (int i = 0; i < ugMeasurementList.Rows.Count; i++)
                        {
                            if (!ugMeasurementList.Rows[i].Hidden && ugMeasurementList.Rows[i].Selected)
                            {
                                categoryIds.Add(ugMeasurementList.Rows[i].Cells["CategoryID"].Value.ToString());
                            }
                        }
                        if (categoryIds.Count > 0)
                        {
                            // The interval dialog does not receive the category IDs. It only
                            // collects the interval value and its type.
                            frmCategoryIntervel frmCategoryIntervel = new frmCategoryIntervel();
                            frmCategoryIntervel.ShowDialog();

                            if (frmCategoryIntervel.CurrentStatus == BLShared.UIStatus.Completted)
                            {
                                // CategoryIntervel is converted to an int and passed with
                                // IntervelType and the whole string ID list. Nothing on screen is
                                // refreshed here afterwards.
                                new NodeBusinessLogic().UpdateCategoryIntervels(Convert.ToInt32(frmCategoryIntervel.CurrentCategoryDetail.CategoryIntervel), frmCategoryIntervel.CurrentCategoryDetail.IntervelType, categoryIds);
                            }
                        }
                        else
                        {
                            string msg = _ResManager.GetString("z_msgnomeasureselect", BLShared.CurrentUICulture);
                            string cap = _ResManager.GetString("z_capnomeasureselect", BLShared.CurrentUICulture);

                            System.Windows.Forms.MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;

                    // The graph items act only when exactly one grid row is selected. With zero
                    // rows, or with two or more, the click does nothing.
                    case "kBasicTrending":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read))
                            return;

                        if (ugMeasurementList.Selected.Rows.Count == 1)
                        {
                            // DomainGraphs.None together with SpecialFFTFunction.None asks
                            // LoadGraph for the plain trend of the category, with no domain graph.
                            LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.None, frmDynamicTrending.SpecialFFTFunction.None);
                        }
                        break;

                    // Rows in the ExtMeasureViewList and AcceleroDynamicMeasureViewList bands also
                    // pass a MeasurementID, so the graph is drawn for that one measurement. Rows
                    // in other bands pass only the category.
                    case "kTimeDomain":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read))
                            return;

                        if (ugMeasurementList.Selected.Rows.Count == 1)
                        {
                            if (ugMeasurementList.Selected.Rows[0].Band.Key == "ExtMeasureViewList" || ugMeasurementList.Selected.Rows[0].Band.Key == "AcceleroDynamicMeasureViewList")
                            {
                                // The CategoryID is read from the selected row and the
                                // MeasurementID from the grid's ActiveRow. Both cells must hold
                                // numeric text.
                                LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.TimeDomain, frmDynamicTrending.SpecialFFTFunction.None);
                            }
                            else
                            {
                                LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.TimeDomain, frmDynamicTrending.SpecialFFTFunction.None);
                            }
                        }
                        break;

                    // Same band rule as kTimeDomain, but the graph is requested as
                    // DomainGraphs.FreqDomain.
                    case "kFrequencyDomain":
                        if (!LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Read))
                            return;

                        if (ugMeasurementList.Selected.Rows.Count == 1)
                        {
                            if (ugMeasurementList.Selected.Rows[0].Band.Key == "ExtMeasureViewList" || ugMeasurementList.Selected.Rows[0].Band.Key == "AcceleroDynamicMeasureViewList")
                            {
                                LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.FreqDomain, frmDynamicTrending.SpecialFFTFunction.None);
                            }
                            else
                            {
                                LoadGraph(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()), DomainGraphBusinessLogic.DomainGraphs.FreqDomain, frmDynamicTrending.SpecialFFTFunction.None);
                            }
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                // The second argument names the handler as text, so the error report shows where
                // it came from.
                DisplayException(Ex, "ueBottomPaneGroup_ItemClick(object sender, ItemEventArgs e)");
            }
        }

        /// <summary>
        /// Hides the filter panel that the kFilter item opened and moves focus back to the bottom
        /// pane.
        /// </summary>
        private void cmdCloseFilter_Click(object sender, EventArgs e)
        {
            try
            {
                pDavFilter.Visible = false;
                // Moves the focus back to the bottom pane, because the text box that held it is
                // now hidden.
                utBottomPane.Focus();
            }
            catch (Exception Ex)
            {
                DisplayException(Ex, "cmdCloseFilter_Click(object sender, EventArgs e)");
            }
        }

        #endregion
    }
}
