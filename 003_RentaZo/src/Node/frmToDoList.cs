/*
 * Shows to-do entries for a period the user picks and lets them add selected rows to survey lists
 * of two kinds through a right-click menu. Load fills the period combo and builds the menu.
 * Picking a period fills the list view. Each add handler saves every selected row, using the row's
 * key as the record ID and its main text as the reason. The "new" handlers first open
 * frmSurveyList, then rebuild the menu so the new list shows up. UpdateSurvey, which starts false,
 * becomes true once any row is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using System.Resources;
using RentaZo.Base_Classes;
using RentaZo.SurveyList;

namespace RentaZo.Node
{
    public class frmToDoList : Form
    {
        /// <summary>
        /// Every lookup passes BLShared.CurrentUICulture, so the labels follow the application's UI
        /// culture rather than the thread's culture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        /// <summary>
        /// Public, so the code that shows this form can read it after the form closes. Load resets
        /// it to false, and only a saved row sets it to true.
        /// </summary>
        public bool UpdateSurvey;

        private IContainer components;
        private UltraListView ulvCategoryAlarms;
        private UltraGroupBox ultraGroupBox1;
        private UltraLabel ultraLabel1;
        private UltraComboEditor cmbPeriods;
        private ContextMenuStrip cntAddSurvey;
        private ToolStripMenuItem garraLia270ToolStripMenuItem;
        private ToolStripMenuItem garraLia170ToolStripMenuItem;
        private ToolStripMenuItem newSurveyToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem newSurveyToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;

        public frmToDoList()
        {
            InitializeComponent();
        }

        private void frmToDoList_Load(object sender, EventArgs e)
        {
            cmbPeriods.Items.Add((int)NodeBusinessLogic.ToDOPeriods.Current_Week, _ResManager.GetString("String37", BLShared.CurrentUICulture));
            cmbPeriods.Items.Add((int)NodeBusinessLogic.ToDOPeriods.Next_Week, _ResManager.GetString("String38", BLShared.CurrentUICulture));
            cmbPeriods.Items.Add((int)NodeBusinessLogic.ToDOPeriods.Current_Month, _ResManager.GetString("String39", BLShared.CurrentUICulture));
            cmbPeriods.Items.Add((int)NodeBusinessLogic.ToDOPeriods.Next_Month, _ResManager.GetString("String40", BLShared.CurrentUICulture)); 

            // Nothing is selected at first, so the list stays empty until the user picks a period.
            cmbPeriods.SelectedIndex = -1;
            FillSurveyList();
            UpdateSurvey = false;
        }

        /// <summary>
        /// Rebuilds the list from scratch for the chosen period. Each entry becomes one row:
        /// CategoryPath is the main text, LastDate and NextDate are the subitems, and CategoryID is
        /// the key.
        /// </summary>
        private void cmbPeriods_ValueChanged(object sender, EventArgs e)
        {
            ulvCategoryAlarms.Items.Clear();
            // Value holds the int stored at load. It goes through ToString and Convert.ToInt32 to
            // get back to the enum.
            List<Views.Node.ToDoListView> toDoList = NodeBusinessLogic.RetrieveToDoList((NodeBusinessLogic.ToDOPeriods)Convert.ToInt32(cmbPeriods.Value.ToString()));

            for (int iPos = 0; iPos < toDoList.Count; iPos++)
            {
                UltraListViewSubItem subItem1 = new UltraListViewSubItem();
                subItem1.Value = toDoList[iPos].LastDate;

                UltraListViewSubItem subItem2 = new UltraListViewSubItem();
                subItem2.Value = toDoList[iPos].NextDate;

                // The order must match SubItemColumns, kLastDate then kNextDate, or the dates
                // would land under the wrong headers.
                UltraListViewSubItem[] subItems = { subItem1, subItem2 };
                UltraListViewItem item = new UltraListViewItem(toDoList[iPos].CategoryPath, subItems);
                // The add handlers parse this key back into the record ID they save.
                item.Key = toDoList[iPos].CategoryID.ToString();

                ulvCategoryAlarms.Items.Add(item);
            }

            ulvCategoryAlarms.Select();
        }

        private void frmToDoList_Resize(object sender, EventArgs e)
        {
            // Gives the path column whatever width the two date columns and a 32-pixel margin
            // leave. For example, a form 632 wide gives 632 - (110 + 110 + 32) = 380, the
            // designer's starting width.
            ulvCategoryAlarms.MainColumn.Width = this.Width - (ulvCategoryAlarms.SubItemColumns["kLastDate"].Width + ulvCategoryAlarms.SubItemColumns["kNextDate"].Width + 32);
        }

        /// <summary>
        /// Rebuilds both submenus of cntAddSurvey. Each gets a "new" entry, a separator, then one
        /// entry per existing list of its type. The IXVILIO entries go under
        /// garraLia170ToolStripMenuItem.
        /// </summary>
        private void FillSurveyList()
        {
            try
            {
                // Clearing first lets the method run again after a list is created without
                // duplicating entries. It also removes the designer's "new" item and separator,
                // which the lines below replace.
                garraLia270ToolStripMenuItem.DropDownItems.Clear();
                garraLia170ToolStripMenuItem.DropDownItems.Clear();

                ToolStripMenuItem newItem_GARRALIA270 = new ToolStripMenuItem(_ResManager.GetString("String41", BLShared.CurrentUICulture));
                // Wired to the same handler as the designer's item, so the rebuilt entry behaves
                // the same way.
                newItem_GARRALIA270.Click += new EventHandler(newSurveyToolStripMenuItem_Click);
                garraLia270ToolStripMenuItem.DropDownItems.Add(newItem_GARRALIA270);

                ToolStripMenuItem newItem_IXVILIO = new ToolStripMenuItem(_ResManager.GetString("String41", BLShared.CurrentUICulture));
                newItem_IXVILIO.Click += new EventHandler(newSurveyToolStripMenuItem1_Click);
                garraLia170ToolStripMenuItem.DropDownItems.Add(newItem_IXVILIO);

                ToolStripSeparator seperator1 = new ToolStripSeparator();
                ToolStripSeparator seperator2 = new ToolStripSeparator();

                garraLia270ToolStripMenuItem.DropDownItems.Add(seperator1);
                garraLia170ToolStripMenuItem.DropDownItems.Add(seperator2);

                SurveyListBusinessLogic surveyList = null;
                List<SurveyList.SurveyList> lstSurveyList = null;

                //SurveyLists GARRALIA270
                surveyList = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                lstSurveyList = surveyList.RetrieveSurveyLists();

                for (int iPos = 0; iPos < lstSurveyList.Count; iPos++)
                {
                    ToolStripMenuItem newItem = new ToolStripMenuItem(lstSurveyList[iPos].SurverListName);
                    // The list ID travels in Tag. The click handler reads it back through ToString
                    // and Convert.ToInt32.
                    newItem.Tag = lstSurveyList[iPos].SurverListID;
                    newItem.Click += new EventHandler(SelectList_AddToList_GARRALIA270);
                    garraLia270ToolStripMenuItem.DropDownItems.Add(newItem);
                }

                //SurveyLists IXVILIO
                surveyList = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                lstSurveyList = surveyList.RetrieveSurveyLists();

                for (int iPos = 0; iPos < lstSurveyList.Count; iPos++)
                {
                    ToolStripMenuItem newItem = new ToolStripMenuItem(lstSurveyList[iPos].SurverListName);
                    newItem.Tag = lstSurveyList[iPos].SurverListID;
                    newItem.Click += new EventHandler(SelectList_AddToList_IXVILIO);
                    garraLia170ToolStripMenuItem.DropDownItems.Add(newItem);
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as GARRALIAException, carrying only the original message
                // plus the form and method names.
                throw new GARRALIAException(ex.Message, "frmToDoList", "FillSurveyList()");
            }
        }

        /// <summary>
        /// Adds every selected row to the existing GARRALIA270 list whose menu entry was clicked.
        /// </summary>
        private void SelectList_AddToList_GARRALIA270(object sender, EventArgs e)
        {
            try
            {
                // A user without the Write right leaves here, before any row is read or saved.
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                {
                    return;
                }

                int? recordID = null;
                string alarmReason = string.Empty;
                ToolStripMenuItem selectedItem = (ToolStripMenuItem)sender;
                // sender is the clicked entry that FillSurveyList created, so its Tag is the
                // target list's ID.
                int surveyListID = Convert.ToInt32(selectedItem.Tag.ToString());
                SurveyListBusinessLogic listManager = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);

                for (int iPos = 0; iPos < ulvCategoryAlarms.SelectedItems.Count; iPos++)
                {
                    // Key is the CategoryID string set in cmbPeriods_ValueChanged.
                    recordID = Convert.ToInt32(ulvCategoryAlarms.SelectedItems[iPos].Key);
                    // The item's value is the category path given when the row was built, and it
                    // is saved as the reason.
                    alarmReason = ulvCategoryAlarms.SelectedItems[iPos].Value.ToString();
                    listManager.SaveSurveyListItem(surveyListID, (int)recordID, alarmReason);
                    // Set inside the loop, so with no row selected the flag keeps its earlier
                    // value.
                    UpdateSurvey = true;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmToDoList", "SelectList_AddToList_GARRALIA270(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Same as the GARRALIA270 handler, but saves into the chosen IXVILIO list.
        /// </summary>
        private void SelectList_AddToList_IXVILIO(object sender, EventArgs e)
        {
            try
            {
                // Same Write check as the GARRALIA270 handler, which also comes before reading the
                // Tag.
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                {
                    return;
                }

                int? recordID = null;
                string alarmReason = string.Empty;
                ToolStripMenuItem selectedItem = (ToolStripMenuItem)sender;
                int surveyListID = Convert.ToInt32(selectedItem.Tag.ToString());
                SurveyListBusinessLogic listManager = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);

                for (int iPos = 0; iPos < ulvCategoryAlarms.SelectedItems.Count; iPos++)
                {
                    recordID = Convert.ToInt32(ulvCategoryAlarms.SelectedItems[iPos].Key);
                    alarmReason = ulvCategoryAlarms.SelectedItems[iPos].Value.ToString();
                    listManager.SaveSurveyListItem(surveyListID, (int)recordID, alarmReason);
                    UpdateSurvey = true;
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmToDoList", "SelectList_AddToList_IXVILIO(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// The menu opens only on a right click while at least one row is selected, so the add
        /// handlers normally have rows to save.
        /// </summary>
        private void ulvCategoryAlarms_MouseClick(object sender, MouseEventArgs e)
        {
            if (ulvCategoryAlarms.SelectedItems.Count == 0)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                // e.Location is relative to the list view, so the menu appears at the cursor.
                cntAddSurvey.Show(ulvCategoryAlarms, e.Location);
            }
        }

        /// <summary>
        /// Lets the user create a GARRALIA270 list and then saves the selected rows into the list
        /// that dialog last saved.
        /// </summary>
        private void newSurveyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                {
                    return;
                }

                int? recordID = null;
                string alarmReason = string.Empty;

                // Modal. Rows are saved only if the dialog ends with CurrentStatus Completted, and
                // they go into the list ID it reports as LastSavedListID.
                frmSurveyList surveyFrm = new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                surveyFrm.ShowDialog();

                if (surveyFrm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    SurveyList.SurveyListBusinessLogic listManager = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);

                    for (int iPos = 0; iPos < ulvCategoryAlarms.SelectedItems.Count; iPos++)
                    {
                        recordID = Convert.ToInt32(ulvCategoryAlarms.SelectedItems[iPos].Key);
                        alarmReason = ulvCategoryAlarms.SelectedItems[iPos].Value.ToString();
                        listManager.SaveSurveyListItem(Convert.ToInt32(surveyFrm.LastSavedListID), (int)recordID, alarmReason);
                        UpdateSurvey = true;
                    }

                    // Rebuilds the menu so the newly created list is offered on the next right
                    // click.
                    FillSurveyList();
                }

                // Forms shown with ShowDialog are not disposed when they close, so this releases
                // the dialog explicitly.
                surveyFrm.Dispose();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmToDoList", "newSurveyToolStripMenuItem_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Same as the GARRALIA270 "new" handler, but for IXVILIO.
        /// </summary>
        private void newSurveyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Login.LoginUserManager.AllowToProceed(BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
                {
                    return;
                }

                int? recordID = null;
                string alarmReason = string.Empty;

                // Same flow as the GARRALIA270 "new" handler, using the IXVILIO list type for both
                // the dialog and the saves.
                frmSurveyList surveyFrm = new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                surveyFrm.ShowDialog();

                if (surveyFrm.CurrentStatus == BLShared.UIStatus.Completted)
                {
                    SurveyList.SurveyListBusinessLogic listManager = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);

                    for (int iPos = 0; iPos < ulvCategoryAlarms.SelectedItems.Count; iPos++)
                    {
                        recordID = Convert.ToInt32(ulvCategoryAlarms.SelectedItems[iPos].Key);
                        alarmReason = ulvCategoryAlarms.SelectedItems[iPos].Value.ToString();
                        listManager.SaveSurveyListItem(Convert.ToInt32(surveyFrm.LastSavedListID), (int)recordID, alarmReason);
                        UpdateSurvey = true;
                    }

                    // Rebuilds the menu so the new IXVILIO list appears under
                    // garraLia170ToolStripMenuItem.
                    FillSurveyList();
                }

                surveyFrm.Dispose();
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmToDoList", "newSurveyToolStripMenuItem1_Click(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape reaches the form even while the list
        /// or the combo has focus.
        /// </summary>
        private void frmToDoList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmToDoList", "frmToDoList_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        /// <summary>
        /// components owns cntAddSurvey, because the menu is created with this container, so
        /// disposing it releases the menu as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies text and layout from the form's resources. The column
        /// keys kLastDate and kNextDate set here are the ones the resize handler looks up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmToDoList));
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("kLastDate");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("kNextDate");
            this.ulvCategoryAlarms = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cmbPeriods = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.cntAddSurvey = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.garraLia270ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSurveyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.garraLia170ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSurveyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.ulvCategoryAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriods)).BeginInit();
            this.cntAddSurvey.SuspendLayout();
            this.SuspendLayout();
            // 
            // ulvCategoryAlarms
            // 
            resources.ApplyResources(this.ulvCategoryAlarms, "ulvCategoryAlarms");
            this.ulvCategoryAlarms.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.ulvCategoryAlarms.ItemSettings.SubItemsVisibleInToolTipByDefault = true;
            this.ulvCategoryAlarms.MainColumn.Key = "kPath";
            this.ulvCategoryAlarms.MainColumn.Text = resources.GetString("ulvCategoryAlarms.MainColumn.Text");
            this.ulvCategoryAlarms.MainColumn.Width = 380;
            this.ulvCategoryAlarms.Name = "ulvCategoryAlarms";
            ultraListViewSubItemColumn1.Key = "kLastDate";
            resources.ApplyResources(ultraListViewSubItemColumn1, "ultraListViewSubItemColumn1");
            ultraListViewSubItemColumn1.Width = 110;
            ultraListViewSubItemColumn2.Key = "kNextDate";
            resources.ApplyResources(ultraListViewSubItemColumn2, "ultraListViewSubItemColumn2");
            ultraListViewSubItemColumn2.Width = 110;
            this.ulvCategoryAlarms.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1,
            ultraListViewSubItemColumn2});
            this.ulvCategoryAlarms.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.ulvCategoryAlarms.ViewSettingsDetails.ColumnHeaderImageSize = new System.Drawing.Size(0, 0);
            this.ulvCategoryAlarms.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.WindowsVista;
            this.ulvCategoryAlarms.ViewSettingsDetails.ImageSize = new System.Drawing.Size(0, 0);
            this.ulvCategoryAlarms.ViewSettingsIcons.ImageSize = new System.Drawing.Size(0, 0);
            this.ulvCategoryAlarms.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ulvCategoryAlarms_MouseClick);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.cmbPeriods);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // cmbPeriods
            // 
            this.cmbPeriods.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbPeriods.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbPeriods, "cmbPeriods");
            this.cmbPeriods.Name = "cmbPeriods";
            this.cmbPeriods.ValueChanged += new System.EventHandler(this.cmbPeriods_ValueChanged);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // cntAddSurvey
            // 
            this.cntAddSurvey.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.garraLia270ToolStripMenuItem,
            this.garraLia170ToolStripMenuItem});
            this.cntAddSurvey.Name = "cntAddSurvey";
            resources.ApplyResources(this.cntAddSurvey, "cntAddSurvey");
            // 
            // garraLia270ToolStripMenuItem
            // 
            this.garraLia270ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSurveyToolStripMenuItem,
            this.toolStripMenuItem1});
            this.garraLia270ToolStripMenuItem.Name = "garraLia270ToolStripMenuItem";
            resources.ApplyResources(this.garraLia270ToolStripMenuItem, "garraLia270ToolStripMenuItem");
            // 
            // newSurveyToolStripMenuItem
            // 
            this.newSurveyToolStripMenuItem.Name = "newSurveyToolStripMenuItem";
            resources.ApplyResources(this.newSurveyToolStripMenuItem, "newSurveyToolStripMenuItem");
            this.newSurveyToolStripMenuItem.Click += new System.EventHandler(this.newSurveyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // garraLia170ToolStripMenuItem
            // 
            this.garraLia170ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSurveyToolStripMenuItem1,
            this.toolStripMenuItem2});
            this.garraLia170ToolStripMenuItem.Name = "garraLia170ToolStripMenuItem";
            resources.ApplyResources(this.garraLia170ToolStripMenuItem, "garraLia170ToolStripMenuItem");
            // 
            // newSurveyToolStripMenuItem1
            // 
            this.newSurveyToolStripMenuItem1.Name = "newSurveyToolStripMenuItem1";
            resources.ApplyResources(this.newSurveyToolStripMenuItem1, "newSurveyToolStripMenuItem1");
            this.newSurveyToolStripMenuItem1.Click += new System.EventHandler(this.newSurveyToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // frmToDoList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.ulvCategoryAlarms);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmToDoList";
            this.Load += new System.EventHandler(this.frmToDoList_Load);
            this.Resize += new System.EventHandler(this.frmToDoList_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmToDoList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ulvCategoryAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPeriods)).EndInit();
            this.cntAddSurvey.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
