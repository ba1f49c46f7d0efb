#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RentaZo
{
    public partial class MainForm
    {
        #region Survey List menu

        private void CutList()
        {
            try
            {
                if (!(RentaZo.Login.LoginUserManager.AllowToProceed(RentaZo.Base_Classes.BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write))) {
                    return;
                }
                if (!RentaZo.Base_Classes.BLShared.CurrentDatabaseID.HasValue || (_ActiveSurveyList == null)) {
                    return;
                }
                if (_ActiveSurveyList.SelectedNodes.Count == 0) {
                    return;
                }
                this._SourceListItemIDs.Clear();
                _CopyType = RentaZo.Node.NodeBusinessLogic.CopyTypes.Cut;
                for (int i = 0; i < _ActiveSurveyList.SelectedNodes.Count; i++)
                {
                    _SourceListItemIDs.Add(Convert.ToInt32(_ActiveSurveyList.SelectedNodes[i].Tag.ToString()));
                    _ActiveSurveyList.SelectedNodes[i].Visible = false;
                }
                _ActiveSurveyList.SelectedNodes.Clear();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "CutList()");
            }
        }

        private void CutListItem(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < _ActiveSurveyList.Nodes.Count; i++)
                {
                    for (int k = 0; k < _ActiveSurveyList.Nodes[i].Nodes.Count; k++)
                    {
                        if (_SourceListItemIDs.Contains(Convert.ToInt32(_ActiveSurveyList.Nodes[i].Nodes[k].Tag.ToString())))
                        {
                            _ActiveSurveyList.Nodes[i].Nodes[k].Visible = true;
                        }
                    }
                }
                this.CutList();
            }
            catch (Exception ex) {
                DisplayException(ex, "CutListItem(object sender, EventArgs e)");
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void CopyList()
        {
            try
            {
                if (!(RentaZo.Login.LoginUserManager.AllowToProceed(RentaZo.Base_Classes.BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write)))
                {
                    return;
                }
                if (!RentaZo.Base_Classes.BLShared.CurrentDatabaseID.HasValue || (_ActiveSurveyList == null)) {
                    return;
                }

                if (_ActiveSurveyList.SelectedNodes.Count == 0) {
                    return;
                }
                this._SourceListItemIDs.Clear();
                _CopyType = RentaZo.Node.NodeBusinessLogic.CopyTypes.Copy;
                for (int i = 0; i < _ActiveSurveyList.SelectedNodes.Count; i++)
                {
                    _SourceListItemIDs.Add(Convert.ToInt32(_ActiveSurveyList.SelectedNodes[i].Tag.ToString()));
                }
                _ActiveSurveyList.SelectedNodes.Clear();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "CopyList()");
            }
        }

        private void CopyListItem(object sender, EventArgs e)
        {
            try
            {
                this.CopyList();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "CopyListItem(object sender, EventArgs e)");
            }
        }

        private void PasteList()
        {
            try
            {
                if (!(RentaZo.Login.LoginUserManager.AllowToProceed(RentaZo.Base_Classes.BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write)))
                {
                    return;
                }
                if (!RentaZo.Base_Classes.BLShared.CurrentDatabaseID.HasValue || (_ActiveSurveyList == null)) {
                    return;
                }
                if (_ActiveSurveyList.ActiveNode == null) {
                    return;
                }

                RentaZo.SurveyList.SurveyListBusinessLogic surveyListBusinessLogic = null;

                
                if (_ActiveSurveyList.Tag.ToString() == "GARRALIA270") 
                {
                    surveyListBusinessLogic = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                }
                else if (_ActiveSurveyList.Tag.ToString() == "IXVILIO")
                {
                    surveyListBusinessLogic = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                }                

                bool isPasted = false;

                for (int i = 0; i < _SourceListItemIDs.Count; i++)
                {
                    isPasted = surveyListBusinessLogic.PasteSurveyListItem(_SourceListItemIDs[i], Convert.ToInt32(_ActiveSurveyList.ActiveNode.Key), this._CopyType);
                }
                if (isPasted) {
                    this.FillSurveyList(_ActiveSurveyList);
                    if (_CopyType == RentaZo.Node.NodeBusinessLogic.CopyTypes.Cut)
                    {
                        _CopyType = RentaZo.Node.NodeBusinessLogic.CopyTypes.None;
                        _SourceListItemIDs.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "PasteList()");
            }
        }

        private void PasteListItem(object sender, EventArgs e)
        {
            try
            {
                this.PasteList();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "PasteListItem(object sender, EventArgs e)");
            }
        }

        private void ExpandList(object sender, EventArgs e) {
            try
            {
                this.ExpandCollapse(true);
            }
            catch (Exception ex) {
                DisplayException(ex, "ExpandList(object sender, EventArgs e)");
            }
        }
        private void CollapseList(object sender, EventArgs e) {
            try
            {
                this.ExpandCollapse(false);
            }
            catch (Exception ex) {
                DisplayException(ex, "CollapseList(object sender, EventArgs e)");
            }
        }
        private void ExpandCollapse(bool expand) {
            try
            {
                if (!RentaZo.Base_Classes.BLShared.CurrentDatabaseID.HasValue || (_ActiveSurveyList == null)) {
                    return;
                }
                if (expand)
                {
                    _ActiveSurveyList.ExpandAll();
                }
                else {
                    _ActiveSurveyList.CollapseAll();
                }
            }
            catch (Exception ex) {
                Log.Instance.LogMsg("Error source - ExpandCollapse(bool expand). Error - " + ex.ToString(), Log.Level.Error);
                throw ex;
            }
        }
        #endregion

        private void mnuExit_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }
        #region FillSurveyList(UltraTree List)
        public void FillSurveyList(Infragistics.Win.UltraWinTree.UltraTree List)
        {
            try
            {
                List.Nodes.Clear();
                
                if (!RentaZo.Base_Classes.BLShared.CurrentDatabaseID.HasValue) {
                    return;
                }
                RentaZo.SurveyList.SurveyListBusinessLogic surveyListBusinessLogic = null;
                
                if (List.Tag.ToString() == "GARRALIA270")
                {
                    surveyListBusinessLogic = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
                }
                else if (List.Tag.ToString() == "IXVILIO")
                {
                    surveyListBusinessLogic = new RentaZo.SurveyList.SurveyListBusinessLogic(RentaZo.SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
                }

                List<RentaZo.SurveyList.SurveyList> surverlist = surveyListBusinessLogic.RetriveEntireSurveyList();


                List<string> dupplicateItems = null;
                if (List.Tag.ToString() == "IXVILIO")
                {
                    dupplicateItems = surveyListBusinessLogic.CheckDupplicateItems(surverlist);
                }

                for (int i = 0; i < surverlist.Count; i++)
                {
                    bool isExpanded = false;
                    Infragistics.Win.UltraWinTree.UltraTreeNode surveyListNode = null ;

                    if (List.Tag.ToString() == "IXVILIO")
                        {
                            surveyListNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(surverlist[i].SurverListID.ToString(), surverlist[i].SurverListName.ToUpper());

                            if (_170ExpandedList.Contains(surverlist[i].SurverListID.ToString())) {
                                isExpanded = true;
                            }

                        }
                    else{
                        surveyListNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(surverlist[i].SurverListID.ToString(), surverlist[i].SurverListName);
                        if (_270ExpandedList.Contains(surverlist[i].SurverListID.ToString())) {
                            isExpanded = true;
                        }
                    }

                    for (int k = 0; k < surverlist[i].SurveyListItems.Count; k++)
                    {
                        Infragistics.Win.UltraWinTree.UltraTreeNode childNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();

                        if (List.Tag.ToString() == "IXVILIO")
                        {
                            if (tsbViewMode.Checked)
                            {
                                 childNode.Text = surverlist[i].SurveyListItems[k].TreeNodeName.ToUpper();
                            }
                            else
                            {
                                if (this.utMainTree.GetNodeByKey(surverlist[i].SurveyListItems[k].TreeNodeID.ToString()) != null )
                                {
                           
                                    childNode.Text = utMainTree.GetNodeByKey(surverlist[i].SurveyListItems[k].TreeNodeID.ToString()).FullPath.ToUpper();
                                }
                            }
                            if (dupplicateItems.Contains(surverlist[i].SurveyListItems[k].SurveyListItemID.ToString()))
                            {
                                childNode.Override.NodeAppearance.ForeColor = Color.Red;
                            }
                        }
                        else if (this.utMainTree.GetNodeByKey(surverlist[i].SurveyListItems[k].TreeNodeID.ToString()) != null )
                        {
                            childNode.Text = this.utMainTree.GetNodeByKey(surverlist[i].SurveyListItems[k].TreeNodeID.ToString()).FullPath;
                        }

                        childNode.Tag = surverlist[i].SurveyListItems[k].SurveyListItemID.ToString();
                        surveyListNode.Nodes.Add(childNode);
                    }
                    if (isExpanded) {
                        surveyListNode.Expanded = true;
                    }
                    List.Nodes.Add(surveyListNode);
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "FillSurveyList(UltraTree List)");
            }
        }
        #endregion

        #region LoadMainTree(Hashtable TreeNodes, bool LoadRescueDB)
        private void LoadMainTree(System.Collections.Hashtable TreeNodes, bool LoadRescueDB)
        {
            try
            {
                if (!RentaZo.Base_Classes.BLShared.CurrentDatabaseID.HasValue) {
                    return;
                }
                Infragistics.Win.UltraWinTree.UltraTreeNode oldRescueDBNode = null;

                if (!LoadRescueDB) 
                {
                    //Take the previous rescue DB Node
                    if (RentaZo.Base_Classes.BLShared.RescueDatabaseID.HasValue) {
                        
                        oldRescueDBNode = utMainTree.GetNodeByKey(RentaZo.Base_Classes.BLShared.RescueDatabaseID.ToString());
                    }
                }
                utMainTree.Nodes.Clear();
                RentaZo.Node.NodeBusinessLogic.CategoryViews.Clear();

                ///Set tree node icons size
                utMainTree.LeftImagesSize = RentaZo.Base_Classes.BLShared.TreeNodeIconSize;
                utMainTree.RightImagesSize = RentaZo.Base_Classes.BLShared.TreeNodeIconSize;

                RentaZo.Views.TreeView.DatabaseView rootView = TreeNodes[RentaZo.Base_Classes.BLShared.CurrentDatabaseID] as RentaZo.Views.TreeView.DatabaseView;

                Infragistics.Win.UltraWinTree.UltraTreeNode rootNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(rootView.NodeID.ToString(), rootView.NodeName);

                if (rootView.DatabaseIcon != null) {
                    rootNode.LeftImages.Add(rootView.DatabaseIcon.SystemImage);
                }
                DateTime tempOld = DateTime.Now;
                this.LoadChildNodes(rootNode, rootView.ChildNodes, TreeNodes, true);
                System.Diagnostics.Debug.WriteLine("Category loading end time  - " + Convert.ToString((DateTime.Now.Subtract(tempOld)).TotalSeconds));

                if(_ExpandedList.Contains(rootNode.Key)){
                    rootNode.Expanded = true;
                }
                utMainTree.Nodes.Add(rootNode);

                this.LoadRescueTree(TreeNodes, LoadRescueDB, oldRescueDBNode);
                //Sets focus to tree view
                utMainTree.Select();

                if (utMainTree.ActiveNode != null)
                {
                    _ActiveNodeKey = Convert.ToInt32(utMainTree.ActiveNode.Key);
                }
                RentaZo.Node.NodeBusinessLogic.TreeNodeListChanged = false;
            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadMainTree(Hashtable TreeNodes)");
            }
        }
        #endregion

        #region LoadRescueTree(Hashtable TreeNodes, bool ReloadDB, Infragistics.Win.UltraWinTree.UltraTreeNode oldRescueDBNode)
        private void LoadRescueTree(System.Collections.Hashtable TreeNodes, bool ReloadDB, Infragistics.Win.UltraWinTree.UltraTreeNode OldRescueDB)
        {
            try
            {
                if (!RentaZo.Base_Classes.BLShared.RescueDatabaseID.HasValue) {
                    return;
                }
                RentaZo.Views.TreeView.DatabaseView rootView = TreeNodes[RentaZo.Base_Classes.BLShared.RescueDatabaseID] as RentaZo.Views.TreeView.DatabaseView;
                bool isVisible = false;
                for (int i = 0; i < rootView.ChildNodes.Count; i++)
                {
                    RentaZo.Views.TreeView.NodeBaseView baseView = TreeNodes[rootView.ChildNodes[i]] as RentaZo.Views.TreeView.NodeBaseView;
                    if (baseView.ChildNodes.Count > 0)
                    {
                        isVisible = true;
                    }
                }
                if (isVisible)
                {
                    if (ReloadDB)
                    {
                        Infragistics.Win.UltraWinTree.UltraTreeNode rootNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(rootView.NodeID.ToString(), rootView.NodeName);
                        if (rootView.DatabaseIcon != null) {
                            rootNode.LeftImages.Add(rootView.DatabaseIcon.SystemImage);
                        }
                        DateTime tempOld = DateTime.Now;
                        this.LoadChildNodes(rootNode, rootView.ChildNodes, TreeNodes, true);
                        System.Diagnostics.Debug.WriteLine("Category loading end time  - " + Convert.ToString((DateTime.Now.Subtract(tempOld)).TotalSeconds));
                        if (_ExpandedList.Contains(rootNode.Key))
                        {
                            rootNode.Expanded = true;
                        }
                        utMainTree.Nodes.Add(rootNode);

                    }
                    else if (OldRescueDB != null)
                    {
                        utMainTree.Nodes.Add(OldRescueDB);
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadRescueTree(Hashtable TreeNodes)");
            }
        }
        #endregion

        #region LoadChildNodes(TreeNode TreeNode, int[] ChildNodes, Hashtable TreeNodes)
        //Sorts the list by node order
        private static int CompareTreeNodes(RentaZo.Views.TreeView.NodeBaseView Source, RentaZo.Views.TreeView.NodeBaseView Target)
        {
            int sourceOrder = Convert.ToInt32(Source.NodeOrder);
            int targetOrder = Convert.ToInt32(Target.NodeOrder);
            return (sourceOrder.CompareTo(targetOrder));
        }

        private void LoadChildNodes(int NodeID)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode rootNode = this.utMainTree.GetNodeByKey(NodeID.ToString());
            if (rootNode != null) {
                this.LoadChildNodes(rootNode);
            }
        }

        private void LoadChildNodes(Infragistics.Win.UltraWinTree.UltraTreeNode UltraTreeNode)
        {
            RentaZo.Views.TreeView.NodeBaseView view = RentaZo.Node.NodeBusinessLogic.TreeNodes[Convert.ToInt32(UltraTreeNode.Key)] as RentaZo.Views.TreeView.NodeBaseView;
            if (view != null) {
                this.LoadChildNodes(UltraTreeNode, view.ChildNodes, RentaZo.Node.NodeBusinessLogic.TreeNodes, true);
            }
        }

        private void LoadChildNodes(Infragistics.Win.UltraWinTree.UltraTreeNode UltraTreeNode, System.Collections.Generic.List<int> ChildNodes, System.Collections.Hashtable TreeNodes, bool FillCategories)
        {
            try
            {
                System.Collections.Generic.List<RentaZo.Views.TreeView.NodeBaseView> childList = new System.Collections.Generic.List<RentaZo.Views.TreeView.NodeBaseView>();
                for (int i = 0; i < ChildNodes.Count; i++)
                {
                    childList.Add(TreeNodes[ChildNodes[i]] as RentaZo.Views.TreeView.NodeBaseView);
                }
                
                childList.Sort(CompareTreeNodes);

                for (int k = 0; k < childList.Count; k++)
                {
                    RentaZo.Views.TreeView.NodeBaseView baseView = childList[k] as RentaZo.Views.TreeView.NodeBaseView;
                    if (baseView != null)
                    {
                        if (baseView.TreeNodeType == RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.TreeNode)
                        {
                            RentaZo.Views.TreeView.TreeNodeView _TreeView = baseView as RentaZo.Views.TreeView.TreeNodeView;

                            Infragistics.Win.UltraWinTree.UltraTreeNode childUltraTreeNode = this.utMainTree.GetNodeByKey(baseView.NodeID.ToString());
                            if (childUltraTreeNode != null) {
                                childUltraTreeNode.Remove();
                            }
                            childUltraTreeNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(_TreeView.NodeID.ToString(), _TreeView.NodeName);

                            UltraTreeNode.Nodes.Add(childUltraTreeNode);
                            for (int g = 0; g < _TreeView.NodeIcons.Count; g++)
                            {
                                childUltraTreeNode.LeftImages.Add(_TreeView.NodeIcons[g].SystemImage);
                            }
                            if (_TreeView.AlarmLevel != null)
                            {
                                childUltraTreeNode.LeftImages.Add(_TreeView.AlarmLevel.LevelColor.ColorIcon.SystemImage);
                            }

                            if (_ExpandedList.Contains(childUltraTreeNode.Key)) {
                                childUltraTreeNode.Expanded = true;
                            }
                            this.LoadChildNodes(childUltraTreeNode, _TreeView.ChildNodes, TreeNodes, FillCategories);
                        }

                        else if (baseView.TreeNodeType == RentaZo.Node.NodeBusinessLogic.TreeNodeTypes.Category)
                        {
                            RentaZo.Views.TreeView.CategoryView _CtView = baseView as RentaZo.Views.TreeView.CategoryView;
                            Infragistics.Win.UltraWinTree.UltraTreeNode childUltraTreeNode = this.utMainTree.GetNodeByKey(baseView.NodeID.ToString());
                            if (childUltraTreeNode != null) {
                                childUltraTreeNode.Remove();
                            }

                            //Fill category Views
                            if (FillCategories)
                            {
                                RentaZo.Views.TreeView.CategoryView catView = RentaZo.Node.NodeBusinessLogic.CategoryViews.Find(view => _CtView.NodeID == view.NodeID);
                                if (catView == null)
                                {
                                    RentaZo.Node.NodeBusinessLogic.CategoryViews.Add(_CtView);
                                }
                            }

                            childUltraTreeNode = new Infragistics.Win.UltraWinTree.UltraTreeNode(_CtView.NodeID.ToString(), _CtView.NodeName);

                            UltraTreeNode.Nodes.Add(childUltraTreeNode);

                            if (_CtView.AlarmLevel != null)
                            {
                                childUltraTreeNode.LeftImages.Add(_CtView.AlarmLevel.LevelColor.ColorIcon.SystemImage);
                            }

                            RentaZo.Measurement.MeasurementBusinessLogic MeasurementBusinessLogic = new RentaZo.Measurement.MeasurementBusinessLogic(Convert.ToInt32(_CtView.NodeID), _CtView.CategorySensor.SensorGroupType);

                            if (!MeasurementBusinessLogic.IsMeasurementAvailable())
                            {
                                childUltraTreeNode.RightImages.Add(RentaZo.SystemImage.ImageBusinessLogic.EmptyMeasureIcon.SystemImage);
                            }
                            else if (RentaZo.Node.NodeBusinessLogic.IsOverdue(_CtView))
                            {
                                childUltraTreeNode.RightImages.Add(RentaZo.SystemImage.ImageBusinessLogic.OverdueMeasureIcon.SystemImage);
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadChildNodes(UltraTreeNode UltraTreeNode, List<int> ChildNodes)");
            }
        }
        #endregion

        #region MeasureEdit
        private void MeasureEdit()
        {
            try
            {
                if (ugMeasurementList.ActiveRow == null) {
                    return;
                }

                if (!(RentaZo.Login.LoginUserManager.AllowToProceed(RentaZo.Base_Classes.BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write)))
                {
                    return;
                }
                //Takes the current tree node key to fire the tree seclection changed event
                int currenTreeNodekey = Convert.ToInt32(utMainTree.ActiveNode.Key);
                //Store the current Category ID
                int currentCategoryID = Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString());
                //Store the current Measurement ID
                int currentMeasurementID = Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString());

                RentaZo.Measurement.frmMeasurement frmMeasurement = new RentaZo.Measurement.frmMeasurement(
                    RentaZo.Base_Classes.BLShared.UIModes.EditEntry, Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString()),
                    Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["MeasurementID"].Value.ToString()));

                //Reload the edited measurement graphs
                frmMeasurement.ShowDialog();
                if (frmMeasurement.CurrentStatus == RentaZo.Base_Classes.BLShared.UIStatus.Completted)
                {
                    RefreshGraphsForEditMeasurement(currentCategoryID, currentMeasurementID);

                    RentaZo.Views.TreeView.CategoryView categoryView = RentaZo.Node.NodeBusinessLogic.TreeNodes[currentCategoryID] as RentaZo.Views.TreeView.CategoryView;
                    if (categoryView.AlarmLevel != null)
                    {
                        RentaZo.Node.NodeBusinessLogic.RefreshAlarm(currentCategoryID);
                        DisplayDefaultDatabaseTree(currenTreeNodekey, true, false);
                    }
                    else
                    {
                        LoadMeasurements();
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "MeasureEdit()");
            }
        }
        private void cntMeasureEdit_Click(object sender, EventArgs e)
        {
            try
            {
                MeasureEdit();
            }
            catch (Exception ex) {
                DisplayException(ex, "cntMeasureEdit_Click(object sender, EventArgs e)");
            }
        }
        #endregion

        #region MeasureDelete
        private void MeasureDelete()
        {
            try
            {
                if (ugMeasurementList.ActiveRow == null) {
                    return;
                }
                if (!(RentaZo.Login.LoginUserManager.AllowToProceed(RentaZo.Base_Classes.BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write))) 
                {
                    return;
                }
                int currenTreeNodekey = Convert.ToInt32(utMainTree.ActiveNode.Key);
                int currentCategoryID = Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString());
                RentaZo.Measurement.MeasurementBusinessLogic MeasurementBusinessLogic = new RentaZo.Measurement.MeasurementBusinessLogic(
                    Convert.ToInt32(ugMeasurementList.ActiveRow.Cells["CategoryID"].Value.ToString()));

                bool isSucessfullyDelted = false;
                System.Collections.Generic.List<string> measurementList = new System.Collections.Generic.List<string>();
                if (ugMeasurementList.Selected.Rows.Count == 1)
                {
                    measurementList.Add(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()) + "," + Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["MeasurementID"].Value.ToString()));
                    isSucessfullyDelted = MeasurementBusinessLogic.DeleteMeasurement(Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["MeasurementID"].Value.ToString()),
                        Convert.ToInt32(ugMeasurementList.Selected.Rows[0].Cells["CategoryID"].Value.ToString()));

                }
                else
                {
                    string message = _ResManager.GetString("z_msgdeletemeasure", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    string caption = _ResManager.GetString("z_capdeletemeasure", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    if (System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        for (int i = 0; i < ugMeasurementList.Selected.Rows.Count; i++)
                        {
                            measurementList.Add(Convert.ToInt32(ugMeasurementList.Selected.Rows[i].Cells["CategoryID"].Value.ToString()) + "," + Convert.ToInt32(ugMeasurementList.Selected.Rows[i].Cells["MeasurementID"].Value.ToString()));

                            if (MeasurementBusinessLogic.DeleteMeasurementWithoutConfirmation(Convert.ToInt32(ugMeasurementList.Selected.Rows[i].Cells["MeasurementID"].Value.ToString()),
                                Convert.ToInt32(ugMeasurementList.Selected.Rows[i].Cells["CategoryID"].Value.ToString())))
                            {
                                isSucessfullyDelted = true;
                            }
                        }
                    }
                }
                if (isSucessfullyDelted)
                {
                    RemoveDynamicGraphsForDeleteMeasurements(measurementList);


                    //Refreshes the Alarm levels of all Categories if it exceeds the Alarm limits
                    char[] splitChars = { ',' };
                    bool isAlarmChange = false;

                    System.Collections.Generic.List<int> Categories = new System.Collections.Generic.List<int>();
                    System.Collections.Generic.List<RentaZo.Views.TreeView.CategoryView> categoryViewList = new System.Collections.Generic.List<RentaZo.Views.TreeView.CategoryView>();

                    //Code added for refreshing graphs is done seperately, since the graphs for
                    //all will not load together. Graphs will load separatly
                    for (int j = 0; j < measurementList.Count; j++)
                    {
                        string[] values = measurementList[j].Split(splitChars);

                        int categoryid = Convert.ToInt32(values[0]);
                        if (!Categories.Contains(categoryid))
                        {
                            Categories.Add(categoryid);
                            RefreshStaticGraphsForDeleteMeasurements(categoryid);
                            RentaZo.Measurement.MeasurementBusinessLogic.RefershMeasurementViews(categoryid);

                            RentaZo.Views.TreeView.CategoryView categoryView = RentaZo.Node.NodeBusinessLogic.TreeNodes[categoryid] as RentaZo.Views.TreeView.CategoryView;
                            categoryViewList.Add(categoryView);

                            if (categoryView.AlarmLevel != null)
                            {
                                RentaZo.Node.NodeBusinessLogic.RefreshAlarm(categoryid);
                                isAlarmChange = true;
                            }
                        }
                    }
                    if (isAlarmChange)
                    {
                        DisplayDefaultDatabaseTree(currenTreeNodekey, false);
                    }
                    else
                    {
                        for (int t = 0; t < categoryViewList.Count; t++)
                        {
                            Infragistics.Win.UltraWinTree.UltraTreeNode childUltraTreeNode = utMainTree.GetNodeByKey(categoryViewList[t].NodeID.ToString());
                            if (childUltraTreeNode != null)
                            {
                                RentaZo.Measurement.MeasurementBusinessLogic measurementBusinessLogic = new RentaZo.Measurement.MeasurementBusinessLogic(Convert.ToInt32(categoryViewList[t].NodeID), categoryViewList[t].CategorySensor.SensorGroupType);
                                if (!measurementBusinessLogic.IsMeasurementAvailable())
                                {
                                    childUltraTreeNode.RightImages.Add(RentaZo.SystemImage.ImageBusinessLogic.EmptyMeasureIcon.SystemImage);
                                }
                                else if (RentaZo.Node.NodeBusinessLogic.IsOverdue(categoryViewList[t]))
                                {
                                    childUltraTreeNode.RightImages.Add(RentaZo.SystemImage.ImageBusinessLogic.OverdueMeasureIcon.SystemImage);
                                }
                            }
                        }
                        LoadMeasurements();
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "MeasureDelete()");
            }
        }

        private void cntMeasureDelete_Click(object sender, EventArgs e)
        {
            try
            {
                MeasureDelete();
            }
            catch (Exception ex) {
                DisplayException(ex, "cntMeasureDelete_Click(object sender, EventArgs e)");
            }
        }
        #endregion

        private void mnuULNodeIcons_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(RentaZo.Login.LoginUserManager.AllowToProceed(RentaZo.Base_Classes.BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write)))
                {
                    return;
                }

                RentaZo.SystemImage.frmImages frmImageMode = new RentaZo.SystemImage.frmImages(
                    RentaZo.SystemImage.ImageBusinessLogic.ImageTypes.NodeImage, RentaZo.SystemImage.ImageBusinessLogic.ControlMode.ManageImage);
                frmImageMode.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "mnuULNodeIcons_Click(object sender, EventArgs e)");
            }
        }

        private void mnuULNavigationImages_Click(object sender, EventArgs e)
        {
            try
            {
                if (!(RentaZo.Login.LoginUserManager.AllowToProceed(RentaZo.Base_Classes.BLShared.CurrentUser, RentaZo.Login.LoginUserManager.UserRights.Write)))
                {
                    return;
                }

                RentaZo.SystemImage.frmImages frmImageMode = new RentaZo.SystemImage.frmImages(
                    RentaZo.SystemImage.ImageBusinessLogic.ImageTypes.NavigationImage, RentaZo.SystemImage.ImageBusinessLogic.ControlMode.ManageImage);
                frmImageMode.ShowDialog();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "mnuULNavigationImages_Click(object sender, EventArgs e)");
            }
        }
    }
}
