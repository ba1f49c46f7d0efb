/*
 * Builds and handles MainForm's menus: the "add to list" drop-downs for the GARRALIA270 and
 * IXVILIO survey list types, the uploaded-device menu, and context-menu actions on the measurement
 * grid, alarm grid and MDI tabs. LoadAndCreate_AddToListMeanu fills each drop-down with a "new"
 * entry, a separator and one entry per stored list, with the list ID in the entry's Tag. Clicking
 * an IXVILIO entry reads that Tag and saves the parent nodes of the categories under the active
 * tree node. Most handlers first check the current user's rights and then act on the active tree
 * node or grid row. Most also route exceptions to DisplayException with their own signature as
 * context.
 */
namespace RentaZo
{
    #region

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    using Base_Classes;

    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinTabbedMdi;
    using Infragistics.Win.UltraWinTree;

    using RentaZo.Alarm;
    using RentaZo.Basic_Trending;
    using RentaZo.DomainGraphs;
    using RentaZo.Measurement;
    using RentaZo.Node;
    using RentaZo.Operator;
    using RentaZo.IXVILIO;
    using RentaZo.SurveyList;
    using RentaZo.SurveyList.GARRALIA170Log;

    using DateTime = System.DateTime;

    #endregion

    public partial class MainForm : Form
    {
        /// <summary>
        /// Adds the selected tree node's categories to the clicked IXVILIO survey list. The list
        /// receives the parent node of each category, not the category itself.
        /// </summary>
        private void SelectList_AddToList_IXVILIO(object sender, EventArgs e)
        {
            try
            {
                // The Write-rights check comes first, so a denied user gets no message from this
                // handler and nothing is read or saved.
                if (!RentaZo.Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write)) return;

                // Tree node keys are parsed with Convert.ToInt32 below, so each key here must be a
                // numeric node ID.
                if (utMainTree.ActiveNode == null)
                    return;

                var CategoryList = new List<int>();
                var nbl = new NodeBusinessLogic();
                // A non-null result means the active node is itself a category. In that case only
                // its parent's key is collected, in the branch below.
                MeasurementNode Category = nbl.RetrieveCategory(Convert.ToInt32(utMainTree.ActiveNode.Key));
                if (Category != null)
                {
                    CategoryList.Add(Convert.ToInt32(utMainTree.ActiveNode.Parent.Key));
                }
                else             
                {
                    // The active node is above category level, so every category beneath it is
                    // fetched and only the distinct ParentIDs are kept. For example, categories
                    // with ParentID 7, 7 and 9 give the list [7, 9].
                    List<MeasurementNode> Categories = nbl.RetrieveAllCategories(Convert.ToInt32(utMainTree.ActiveNode.Key));
                    for (int i = 0; i < Categories.Count; i++)
                    {
                        // IndexOf is a linear search. It keeps each parent ID once, so the survey
                        // list never gets the same item twice from one click.
                        if (CategoryList.IndexOf(Convert.ToInt32(Categories[i].ParentID)) < 0)
                        CategoryList.Add(Convert.ToInt32(Categories[i].ParentID));
                    }
                }

                // An empty list can come from a node with no categories under it. The user then
                // sees a localized information message and nothing is saved.
                if(CategoryList.Count == 0)
                {
                    string msg = this._ResManager.GetString("z_msgnoitemforsurvey", BLShared.CurrentUICulture);
                    string title = this._ResManager.GetString("z_capnoitemforsurvey", BLShared.CurrentUICulture);
                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                var ListMenu = (ToolStripMenuItem)sender;
                // The Tag was set to the survey list ID when the menu was built. It goes through
                // ToString before being converted back to an integer.
                int ListID = Convert.ToInt32(ListMenu.Tag.ToString());
                var sblist = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                for (int i = 0; i < CategoryList.Count; i++)
                { 
                    // Items are saved one call at a time, and each item's display text is the text
                    // of the tree node whose key is that parent ID. If a later save throws, the
                    // items saved before it stay saved and the exception goes to the catch below.
                    sblist.SaveSurveyListItem(ListID, CategoryList[i], utMainTree.GetNodeByKey(CategoryList[i].ToString()).Text);
                }
                // Refreshes the IXVILIO list view so the new items appear.
                FillSurveyList(utIXVILIO);
            }
            catch (Exception ex)
            {
                // The signature string only labels where the exception came from.
                DisplayException(ex, "SelectList_AddToList_IXVILIO(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Rebuilds the garraLia170Uploads drop-down with one entry per uploaded device serial, and
        /// attaches DeviceSerial_Click to each entry.
        /// </summary>
        private void LoadUploadedSurveys()
        {
            try
            {
                // The old entries are cleared first, so calling this again replaces the menu
                // instead of appending duplicates.
                garraLia170Uploads.DropDownItems.Clear();
                var clb = new GARRALIA170LogBusinessLogic();
                List<String> Serials = clb.RetrieveUploadedSerials();
               
                for (int i = 0; i < Serials.Count; i++)
                {
                    // The serial is used twice: as part of the visible text, for example "Device
                    // No - 12", and unchanged in the Tag, which DeviceSerial_Click reads back.
                    var mnu = new ToolStripMenuItem("Device No - " + Serials[i]);
                    mnu.Tag = Serials[i];
                    mnu.Click += DeviceSerial_Click;
                    garraLia170Uploads.DropDownItems.Add(mnu);
                }

            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadUploadedSurveys()");
            }
        }

        private void DeviceSerial_Click(object sender, EventArgs e)
        {
            try
            {
                var mnu = (ToolStripMenuItem)sender;
                // An empty Tag is skipped. A serial that is not numeric makes Convert.ToInt32
                // throw a FormatException, which ends in DisplayException.
                if (mnu.Tag.ToString() != String.Empty)
                {
                    int ID = Convert.ToInt32(mnu.Tag.ToString());
                    // The serial, as an integer, is passed to ShowReport on a new
                    // frmGARRALIA170Upload instance.
                    var frm = new frmGARRALIA170Upload();
                    frm.ShowReport(ID);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "DeviceSerial_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Each survey list type appears twice, in a context-menu drop-down (cnt...) and in a
        /// main-menu drop-down (mnu...). Every entry is therefore created twice, because a
        /// ToolStripItem added to a second collection is removed from the first. The resulting
        /// order is: new entry, separator, then one entry per stored list.
        /// </summary>
        public void LoadAndCreate_AddToListMeanu()
        {
            try
            {
                // All four drop-downs are emptied before rebuilding, so the menus show exactly the
                // lists that currently exist.
                this.cntAddToGARRALIA270.DropDownItems.Clear();
                this.cntAddToIXVILIO.DropDownItems.Clear();
                this.mnuToGARRALIA270.DropDownItems.Clear();
                this.mnuToIXVILIO.DropDownItems.Clear();
               
                // The localized caption is shared by all four "new" entries.
                var newitem = this._ResManager.GetString("z_mnutxtnewitem", BLShared.CurrentUICulture);

                var mnu = new ToolStripMenuItem(newitem);
                // The two kinds of "new" entries share the CreateNewList_AddToList handler and
                // differ only in this string Tag, "GARRALIA270" or "IXVILIO".
                mnu.Tag = "GARRALIA270";
                mnu.Click += CreateNewList_AddToList;
                var _mnu = new ToolStripMenuItem(newitem);
                _mnu.Tag = "GARRALIA270";
                _mnu.Click += CreateNewList_AddToList;
                this.cntAddToGARRALIA270.DropDownItems.Add(mnu);
                this.mnuToGARRALIA270.DropDownItems.Add(_mnu);

                var mnu1 = new ToolStripMenuItem(newitem);
                mnu1.Tag = "IXVILIO";
                mnu1.Click += CreateNewList_AddToList;
                var _mnu1 = new ToolStripMenuItem(newitem);
                _mnu1.Tag = "IXVILIO";
                _mnu1.Click += CreateNewList_AddToList;
                this.cntAddToIXVILIO.DropDownItems.Add(mnu1);
                this.mnuToIXVILIO.DropDownItems.Add(_mnu1);

                // There are four separators, one per drop-down, for the same single-owner reason
                // as the menu items.
                var stm = new ToolStripSeparator();
                var stm1 = new ToolStripSeparator();
                var _stm = new ToolStripSeparator();
                var _stm1 = new ToolStripSeparator();

                this.cntAddToGARRALIA270.DropDownItems.Add(stm);
                this.cntAddToIXVILIO.DropDownItems.Add(stm1);
                this.mnuToGARRALIA270.DropDownItems.Add(_stm);
                this.mnuToIXVILIO.DropDownItems.Add(_stm1);


                // These two variables are reused, first for the GARRALIA270 lists and then for the
                // IXVILIO lists.
                SurveyListBusinessLogic sblist = null;
                List<SurveyList.SurveyList> SurveyLists = null;

                // Each stored GARRALIA270 list gets a pair of entries wired to
                // SelectList_AddToList_GARRALIA270.
                sblist = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                SurveyLists = sblist.RetrieveSurveyLists();
                for (int i = 0; i < SurveyLists.Count; i++)
                {
                    var _mnulist = new ToolStripMenuItem(SurveyLists[i].SurverListName);
                    var mnulist = new ToolStripMenuItem(SurveyLists[i].SurverListName);
                    // The tag carries the survey list ID. SelectList_AddToList_GARRALIA270 reads it
                    // back from the clicked item.
                    _mnulist.Tag = SurveyLists[i].SurverListID;
                    mnulist.Tag =  SurveyLists[i].SurverListID;
                    _mnulist.Click += SelectList_AddToList_GARRALIA270;
                    mnulist.Click += SelectList_AddToList_GARRALIA270;
                    this.mnuToGARRALIA270.DropDownItems.Add(_mnulist);
                    this.cntAddToGARRALIA270.DropDownItems.Add(mnulist);
                }

                // The IXVILIO lists follow the same pattern, with SelectList_AddToList_IXVILIO as
                // the handler.
                sblist = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                SurveyLists = sblist.RetrieveSurveyLists();
                for (int i = 0; i < SurveyLists.Count; i++)
                {
                    var _mnulist1 = new ToolStripMenuItem(SurveyLists[i].SurverListName);
                    var mnulist1 = new ToolStripMenuItem(SurveyLists[i].SurverListName);
                    // The tag carries the survey list ID. SelectList_AddToList_IXVILIO reads it
                    // back with Convert.ToInt32.
                    _mnulist1.Tag = SurveyLists[i].SurverListID;
                    mnulist1.Tag = SurveyLists[i].SurverListID;
                    _mnulist1.Click += SelectList_AddToList_IXVILIO;
                    mnulist1.Click += SelectList_AddToList_IXVILIO;
                    this.mnuToIXVILIO.DropDownItems.Add(_mnulist1);
                    this.cntAddToIXVILIO.DropDownItems.Add(mnulist1);
                }
             }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadAndCreate_AddToListMeanu()");
            }
        }

        private void operatorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Opening the operator list needs Write rights, not Read.
                if (!RentaZo.Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write)) return;

                var frm = new frmOperatorList();
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "operatorsToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        private void markAsReferenceValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The active-row check runs before the rights check, so with no row selected a
                // user is never asked about rights.
                if (this.ugMeasurementList.ActiveRow == null) return;

                if (!RentaZo.Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write)) return;

                // The business logic is built for the row's CategoryID. The reference is then
                // saved using the row's MeasurementID and SoftID.
                var ml = new MeasurementBusinessLogic(Convert.ToInt32(this.ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString()));
                if (ml.SaveMeasurementReference(Convert.ToInt32(this.ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString()),
                    this.ugMeasurementList.ActiveRow.Cells["SoftID"].Value.ToString()))
                {
                    // The measurements are reloaded only when the save reports success. Then
                    // whichever row is active after the reload is tinted LightBlue.
                    this.LoadMeasurements();
                    this.ugMeasurementList.ActiveRow.CellAppearance.BackColor = Color.LightBlue;
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "markAsReferenceValueToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        private void unMarkAsReferenceValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ugMeasurementList.ActiveRow == null) return;

                if (!RentaZo.Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write)) return;

                // The un-mark path mirrors the mark path, but only MeasurementID is needed to
                // delete the reference. On success the active row goes back to White.
                var ml = new MeasurementBusinessLogic(Convert.ToInt32(this.ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString()));
                if (ml.DeleteMeasurementReference(Convert.ToInt32(this.ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString())))
                {
                    this.LoadMeasurements();
                    this.ugMeasurementList.ActiveRow.CellAppearance.BackColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "unMarkAsReferenceValueToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        private void dettachAlarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ugAlarmList.ActiveRow == null) return;

                if (!RentaZo.Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write)) return;

                // The tree node key is read before the detach. It drives all four refreshes below,
                // which run only if DetachAlarm returns true.
                var nodeKey = Convert.ToInt32(utMainTree.ActiveNode.Key);
                var al = new AlarmBusinessLogic();
                if (al.DetachAlarm(Convert.ToInt32(this.ugAlarmList.ActiveRow.Cells["CategoryID"].Value.ToString()),
                    Convert.ToInt32(this.ugAlarmList.ActiveRow.Cells["AlarmID"].Value.ToString())))
                {
                    // The refresh order is: measurement views, alarm level, node alarm state, and
                    // then a redraw of the database tree at the same node.
                    MeasurementBusinessLogic.RefershMeasurementViews(nodeKey);
                    MeasurementBusinessLogic.RefreshAlarmLevel(nodeKey);
                    NodeBusinessLogic.RefreshAlarm(nodeKey);
                    DisplayDefaultDatabaseTree(nodeKey, false);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "dettachAlarmToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        private void updateFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This rights check sits outside the try and needs only Read rights.
            if (!RentaZo.Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Read)) return;
            try
            {
                var frm = new RentaZo.Device.Update.frmUpdate(1);
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                // Errors here skip DisplayException. They are logged at Error level, and a
                // localized message is shown with the exception text appended.
                Log.Instance.LogMsg("Unhandled firmware update exception: " + ex.Message, Log.Level.Error);
                string msg = this._ResManager.GetString("z_msgfirmwareerr", BLShared.CurrentUICulture);
                string cap = this._ResManager.GetString("z_capfirmwareerr", BLShared.CurrentUICulture);
                MessageBox.Show(msg + ex.Message, cap);
            }
        }              
     
        private void loginUsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Managing login users is the only action in this file that needs Admin rights.
                if (!RentaZo.Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Admin)) return;

                var frm = new RentaZo.Login.frmUsersList();
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "loginUsersToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        private void frequencyDomainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ugMeasurementList.ActiveRow == null) return;

                if (!RentaZo.Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Read)) return;

                // The active row's CategoryID and MeasurementID select the data. The graph is a
                // frequency-domain graph with no special FFT function applied.
                this.LoadGraph(
                    Convert.ToInt32(this.ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString()),
                    Convert.ToInt32(this.ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString()),
                    DomainGraphBusinessLogic.DomainGraphs.FreqDomain, frmDynamicTrending.SpecialFFTFunction.None);
                // frmBasic is brought to the front only if it exists after LoadGraph.
                if (this.frmBasic != null)
                {
                    this.frmBasic.Focus();
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "frequencyDomainToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        private void timeDomainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the frequency-domain handler, this one has no try/catch, so a parse error or
            // an exception from LoadGraph is not handled here.
            if (this.ugMeasurementList.ActiveRow == null) return;

            if (!RentaZo.Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Read)) return;

            this.LoadGraph(
                Convert.ToInt32(this.ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString()),
                Convert.ToInt32(this.ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString()),
                DomainGraphBusinessLogic.DomainGraphs.TimeDomain, frmDynamicTrending.SpecialFFTFunction.None);
        }

        /// <summary>
        /// Each tab shows its form's Tag as a tooltip. IsQuickView works as a one-shot flag: the
        /// next tab displayed while it is set is moved to just after the first displayed tab of its
        /// group, and then the flag is cleared.
        /// </summary>
        private void utmMidiManager_TabDisplaying(object sender, MdiTabEventArgs e)
        {
            try
            {
                if (e.Tab.Form.Tag != null)
                {
                    e.Tab.ToolTip = e.Tab.Form.Tag.ToString();
                }
                if (IsQuickView)
                {
                    if (this.utmMidiManager.TabGroups.Count > 0)
                    {
                        // The group is found again through the tab's own TabGroup.Index. The Count
                        // check keeps the indexer from running when there are no tab groups.
                        e.Tab.Reposition(this.utmMidiManager.TabGroups[e.Tab.TabGroup.Index].FirstDisplayedTab, MdiTabPosition.After);
                    }
                    IsQuickView = false;
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "utmMidiManager_TabDisplaying(object sender, Infragistics.Win.UltraWinTabbedMdi.MdiTabEventArgs e)");
            }
        }
    }
}
