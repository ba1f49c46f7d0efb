/*
 * Opens graph windows for measurement nodes in the main tree, decides which context-menu (cnt*)
 * and top-menu (mnuTv*) entries are enabled or visible for the selected node, and creates or edits
 * nodes through modal dialogs. LoadGraph reuses an already open graph window for the same
 * measurement or node, and otherwise builds, tags and registers a new MDI child. ShowTreeMenuItem
 * decides from the node type, its tree level and child count, whether the root is the rescue
 * database, and the licence flags. EditTreeNode passes the active node's key to EditNode, which
 * re-reads the node and picks a dialog by its type. Every method catches its exceptions and hands
 * them to DisplayException with its own name.
 */
using System;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Resources;
using System.Runtime.InteropServices;
using Infragistics.Win;
using Flac2Wav;

namespace RentaZo
{
	public partial class MainForm : Form
	{
		#region Tree Show Menu Item

		/// <summary>
		/// Shows the graph for a measurement node. An extended measurement with a GraphType other
		/// than None gets a time- or frequency-domain window built from its last wave file. A
		/// non-extended one with GraphType None gets the static trending window. Any other
		/// combination only refocuses the tree. Node types other than Category do nothing.
		/// </summary>
		private void LoadGraph(int nodeID, RentaZo.DomainGraphs.DomainGraphBusinessLogic.DomainGraphs GraphType, RentaZo.DomainGraphs.frmDynamicTrending.SpecialFFTFunction specialFFTFunction)
		{
			try
			{
				// The tree must have an active node, even though the node actually graphed is the
				// one given by nodeID.
				if (utMainTree.ActiveNode == null)
				{
					return;
				}
				IsQuickView = false;
				Node.NodeBusinessLogic oNodeBusinessLogic = new Node.NodeBusinessLogic();
				Node.NodeBase oNode = oNodeBusinessLogic.RetrieveNode(nodeID);
				// The node is cast to MeasurementNode only after its type is known to be Category.
				// If the cast fails, the property access that follows throws, and the catch
				// reports it.
				if (oNode.TreeNodeType == Node.NodeBusinessLogic.TreeNodeTypes.Category)
				{
					Node.MeasurementNode oMeasurementNode = oNode as Node.MeasurementNode;
					Measurement.MeasurementBusinessLogic oMeasurementBusinessLogic = new Measurement.MeasurementBusinessLogic(Convert.ToInt32(oMeasurementNode.NodeID));
					if (oMeasurementNode.IsExtended && GraphType != DomainGraphs.DomainGraphBusinessLogic.DomainGraphs.None)
					{
						// With the static licence flag set, wave graphs are refused silently: no
						// message is shown, and the tree is not refocused.
						if (Base_Classes.License.LicenseLogic.p_StaticLicence)
						{
							return;
						}
						// Only the last wave file of the measurement is graphed. A null result
						// leads to the "no attached wave" message, and an invalid file leads to
						// the reading-error message.
						Measurement.WaveFile oWaveFile = oMeasurementBusinessLogic.RetrieveLastMeasurementWaveFile();
						if (oWaveFile != null)
						{
							if (oWaveFile.IsValid())
							{
								if (GraphType == DomainGraphs.DomainGraphBusinessLogic.DomainGraphs.TimeDomain)
								{
									DomainGraphs.frmDynamicTrending oTimeDomainGraph = null;
									// Looks for a time-domain window already registered for this
									// category and measurement ID pair. If one exists it is
									// brought to the front, so one wave never gets two such
									// windows.
									oTimeDomainGraph = DomainGraphs.DomainGraph.FindTimeDomainGraph(Convert.ToInt32(oWaveFile.CategoryID), Convert.ToInt32(oWaveFile.MeasurementID));
									if (oTimeDomainGraph == null)
									{
										oTimeDomainGraph = new DomainGraphs.frmDynamicTrending(DomainGraphs.frmDynamicTrending.DynamicMode.TimeDomain, oWaveFile, DomainGraphs.frmDynamicTrending.DisplayMode.Graph, DomainGraphs.frmDynamicTrending.SpecialFFTFunction.None);
										Measurement.MeasurementBase oMeasurementBase;
										// The measured time comes from the accelerometer-dynamic
										// table for Accelerometer_Extended sensors, and from the
										// ultrasound-extended table for every other sensor group.
										if (oMeasurementBusinessLogic.CurrentType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
										{
											oMeasurementBase = oMeasurementBusinessLogic.RetrieveAcceleroDynamicMeasurement(Convert.ToInt32(oWaveFile.MeasurementID));
										}
										else
										{
											oMeasurementBase = oMeasurementBusinessLogic.RetrieveUltrasoundExtendedMeasurement(Convert.ToInt32(oWaveFile.MeasurementID));
										}
										DateTime currentDateTime = oMeasurementBase.MeasuredDateTime;
										// Tag is the node's full path, then "/", the wave file
										// name, "_" and the measured time as yyyy-MM-dd@hh:mm:ss
										// tt. "hh" is a 12-hour clock and "tt" adds the culture's
										// AM/PM designator, so a measurement at 14:05:09 ends in
										// "@02:05:09 PM" under an English culture.
										oTimeDomainGraph.Tag = oNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(oWaveFile.CategoryID)) + "/" + oWaveFile.WaveFileName + "_" + currentDateTime.ToString("yyyy") + "-" + currentDateTime.ToString("MM") + "-" + currentDateTime.ToString("dd") + "@" + currentDateTime.ToString("hh") + ":" + currentDateTime.ToString("mm") + ":" + currentDateTime.ToString("ss") + " " + currentDateTime.ToString("tt");
										oTimeDomainGraph.MdiParent = this;
										// The window is registered before Show so that later
										// lookups through FindTimeDomainGraph can find it.
										DomainGraphs.DomainGraph.AddTimeDomainGraph(oTimeDomainGraph);
										oTimeDomainGraph.Show();
									}
									else
									{
										oTimeDomainGraph.BringToFront();
									}
								}
								else
								{
									DomainGraphs.frmDynamicTrending oFrequencyDomainGraph = null;
									// The existing-window lookup is chosen by specialFFTFunction.
									// Plain FFT and vibration-velocity windows are searched
									// separately, so both kinds can be open for the same
									// measurement. Only None and VibrationVelocity are looked up
									// or built here.
									if (specialFFTFunction == DomainGraphs.frmDynamicTrending.SpecialFFTFunction.None)
									{
										oFrequencyDomainGraph = DomainGraphs.DomainGraph.FindFrequencyDomainGraph(Convert.ToInt32(oWaveFile.CategoryID), Convert.ToInt32(oWaveFile.MeasurementID));
									}
									else if (specialFFTFunction == DomainGraphs.frmDynamicTrending.SpecialFFTFunction.VibrationVelocity)
									{
										oFrequencyDomainGraph = DomainGraphs.DomainGraph.FindVibrationVelocityGraph(Convert.ToInt32(oWaveFile.CategoryID), Convert.ToInt32(oWaveFile.MeasurementID));
									}
									if (oFrequencyDomainGraph == null)
									{
										if (specialFFTFunction == DomainGraphs.frmDynamicTrending.SpecialFFTFunction.None)
										{
											oFrequencyDomainGraph = new DomainGraphs.frmDynamicTrending(DomainGraphs.frmDynamicTrending.DynamicMode.FrequencyDomain, oWaveFile, DomainGraphs.frmDynamicTrending.DisplayMode.Graph, DomainGraphs.frmDynamicTrending.SpecialFFTFunction.None);
										}
										else if (specialFFTFunction == DomainGraphs.frmDynamicTrending.SpecialFFTFunction.VibrationVelocity)
										{
											oFrequencyDomainGraph = new DomainGraphs.frmDynamicTrending(DomainGraphs.frmDynamicTrending.DynamicMode.FrequencyDomain, oWaveFile, DomainGraphs.frmDynamicTrending.DisplayMode.Graph, DomainGraphs.frmDynamicTrending.SpecialFFTFunction.VibrationVelocity);
										}
										// The measured time is looked up the same way as in the
										// time-domain branch, and the Tag at the next step has the
										// same format.
										Measurement.MeasurementBase oMeasurementBase;
										if (oMeasurementBusinessLogic.CurrentType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
										{
											oMeasurementBase = oMeasurementBusinessLogic.RetrieveAcceleroDynamicMeasurement(Convert.ToInt32(oWaveFile.MeasurementID));
										}
										else
										{
											oMeasurementBase = oMeasurementBusinessLogic.RetrieveUltrasoundExtendedMeasurement(Convert.ToInt32(oWaveFile.MeasurementID));
										}
										DateTime currentDateTime = oMeasurementBase.MeasuredDateTime;
										oFrequencyDomainGraph.Tag = oNodeBusinessLogic.RetrieveNodeFullPath(Convert.ToInt32(oWaveFile.CategoryID)) + "/" + oWaveFile.WaveFileName + "_" + currentDateTime.ToString("yyyy") + "-" + currentDateTime.ToString("MM") + "-" + currentDateTime.ToString("dd") + "@" + currentDateTime.ToString("hh") + ":" + currentDateTime.ToString("mm") + ":" + currentDateTime.ToString("ss") + " " + currentDateTime.ToString("tt");
										oFrequencyDomainGraph.MdiParent = this;
										DomainGraphs.DomainGraph.AddFrequencyDomainGraph(oFrequencyDomainGraph);
										oFrequencyDomainGraph.Show();
									}
									else
									{
										oFrequencyDomainGraph.BringToFront();
									}
								}
							}
							else
							{
								// The resource strings hold literal backslash-n sequences, and
								// these are turned into real line breaks before the message box
								// shows them.
								string sErrMessage = _ResManager.GetString("z_msgerrreadingwave", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
								string sErrTitle = _ResManager.GetString("z_caperrreadingwave", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
								MessageBox.Show(sErrMessage, sErrTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
								// Clears the shared treeKeyDown flag after the modal message box
								// has been dismissed.
								treeKeyDown = false;
							}
						}
						else
						{
							string sErrMessage = _ResManager.GetString("z_msgnoattachwave", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
							string sErrTitle = _ResManager.GetString("z_capnoattachwave", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
							MessageBox.Show(sErrMessage, sErrTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							treeKeyDown = false;
						}
					}
					else if (!oMeasurementNode.IsExtended && GraphType == DomainGraphs.DomainGraphBusinessLogic.DomainGraphs.None)
					{
						// The static trending window opens only when the measurement has stored
						// values. Otherwise the "no measures" message is shown.
						if (oMeasurementBusinessLogic.IsMeasurementAvailable())
						{
							Basic_Trending.frmStaticTrending oTrendingGraph = null;
							// Static trending windows are found by the node ID, not by a
							// measurement ID, because the window is built from nodeID alone.
							oTrendingGraph = Basic_Trending.TrendingGraph.FindGraph_StatTrend(nodeID);
							if (oTrendingGraph == null)
							{
								oTrendingGraph = new Basic_Trending.frmStaticTrending(nodeID);
								oTrendingGraph.MdiParent = this;

								oTrendingGraph.WindowState = FormWindowState.Maximized;
								// For static trending, Tag holds just the node's full path, with
								// no file name or time.
								oTrendingGraph.Tag = oNodeBusinessLogic.RetrieveNodeFullPath(nodeID);
								Basic_Trending.TrendingGraph.GraphList_StatTrend.Add(oTrendingGraph);
								oTrendingGraph.Show();
							}
							else
							{
								oTrendingGraph.BringToFront();
							}
						}
						else
						{
							string sErrMessage = _ResManager.GetString("z_msgnomeasures", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
							string sErrTitle = _ResManager.GetString("z_capnomeasures", Base_Classes.BLShared.CurrentUICulture).Replace("\\n", "\n");
							MessageBox.Show(sErrMessage, sErrTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							treeKeyDown = false;
						}
					}
					// Focus goes back to the tree after every Category case, including after a
					// message box and when no branch matched.
					utMainTree.Focus();
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "LoadGraph()");
			}
		}

		/// <summary>
		/// Sets the Enabled and Visible state of the tree's context-menu items and the matching
		/// top-menu items for the active node. Items that a branch leaves untouched keep whatever
		/// state an earlier call gave them.
		/// </summary>
		private void ShowTreeMenuItem()
		{
			try
			{
				if (utMainTree.ActiveNode == null)
				{
					return;
				}
				Node.NodeBusinessLogic oNodeBusinessLogic = new Node.NodeBusinessLogic();

				// Looks up the node's view in the static TreeNodes collection, using the tree key
				// converted to an integer. The cast yields null if the entry is not a
				// NodeBaseView.
				Views.TreeView.NodeBaseView oSelectedNodeBase = Node.NodeBusinessLogic.TreeNodes[Convert.ToInt32(utMainTree.ActiveNode.Key)] as Views.TreeView.NodeBaseView;
				switch (oSelectedNodeBase.TreeNodeType)
				{
					case Node.NodeBusinessLogic.TreeNodeTypes.Database:
						// The rescue database is matched by name, ignoring case. In it nothing can
						// be created, pasted or added to a list, and the IXVILIO and GARRALIA270 entries
						// are hidden.
						if (oSelectedNodeBase.NodeName.ToLower() == Base_Classes.BLShared.RescueDatabaseName.ToLower())
						{
							this.cntAddNew.Enabled = false;
							this.cntNewTreeNode.Enabled = false;
							this.cntPaste.Enabled = false;
							this.cntAddtoList.Enabled = false;
							this.cntAddToGARRALIA270.Visible = false;
							this.cntAddToIXVILIO.Visible = false;
							this.mnuTvCreateNode.Enabled = false;
							this.mnuTvNewNode.Enabled = false;
							this.mnuTvAddToList.Enabled = false;

							this.mnuToIXVILIO.Visible = false;
							this.mnuToGARRALIA270.Visible = false;
						}
						else
						{
							this.cntAddNew.Enabled = true;
							this.cntNewTreeNode.Enabled = true;
							this.cntPaste.Enabled = true;
							this.cntAddtoList.Enabled = true;
							// Any one of these licence flags shows the GARRALIA270 entry; the IXVILIO
							// entry is always hidden here.
							if (Base_Classes.License.LicenseLogic.p_DynamicLicence || Base_Classes.License.LicenseLogic.p_DealerLicence || Base_Classes.License.LicenseLogic.p_StaticLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkLicence || Base_Classes.License.LicenseLogic.p_DynamicKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticKMUSLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkKMUSLicence)
							{
								this.cntAddToGARRALIA270.Visible = true;
							}
							this.cntAddToIXVILIO.Visible = false;
							this.mnuTvCreateNode.Enabled = true;
							this.mnuTvNewNode.Enabled = true;
							this.mnuTvAddToList.Enabled = true;

							this.mnuToIXVILIO.Visible = false;
							if (Base_Classes.License.LicenseLogic.p_DynamicLicence || Base_Classes.License.LicenseLogic.p_DealerLicence || Base_Classes.License.LicenseLogic.p_StaticLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkLicence || Base_Classes.License.LicenseLogic.p_DynamicKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticKMUSLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkKMUSLicence)
							{
								this.mnuToGARRALIA270.Visible = true;
							}
						}

						// A database node can never be edited, cut, copied, deleted or have alarms
						// set, nor can measurement categories or measurements be created directly
						// under it, whatever its name.
						this.cntNewMesCat.Enabled = false;
						this.cntNewMes.Enabled = false;
						this.cntEdit.Enabled = false;
						this.cntCut.Enabled = false;
						this.cntCopy.Enabled = false;
						this.cntCopyAll.Enabled = false;
						this.cntDelete.Enabled = false;
						this.cntSetAlarm.Enabled = false;
						this.mnuTvNewMesCat.Enabled = false;
						this.mnuTvNewMes.Enabled = false;
						this.mnuTvEdit.Enabled = false;
						this.mnuTvCut.Enabled = false;
						this.mnuTvCopy.Enabled = false;
						this.mnuTvPaste.Enabled = false;
						this.mnuTvDelete.Enabled = false;
						this.mnuTvSetAlarm.Enabled = false;
						this.basicTrendingGraphToolStripMenuItem.Enabled = false;
						this.toolStripMenuItemPasteAbove.Enabled = false;
						this.eventToolStripMenuItem.Enabled = false;
						this.tsmDetachAllAlarms.Enabled = false;
						break;

					case Node.NodeBusinessLogic.TreeNodeTypes.TreeNode:
						Views.TreeView.TreeNodeView oTreeNodeView = oSelectedNodeBase as Views.TreeView.TreeNodeView;
						// Childless nodes are handled by level. At or beyond _LastMeasureNodeLevel
						// nothing can be created under them; at exactly _LastTreeNodeLevel only a
						// measurement category can; below it both a tree node and a category can.
						// For example, with _LastTreeNodeLevel 3, a childless node at level 2
						// allows both, and one at level 3 allows only a category.
						if (this.utMainTree.ActiveNode.Level >= _LastMeasureNodeLevel && this.utMainTree.ActiveNode.Nodes.Count == 0)
						{
							this.cntNewTreeNode.Enabled = false;
							this.cntNewMesCat.Enabled = false;
							this.mnuTvNewNode.Enabled = false;
							this.mnuTvNewMesCat.Enabled = false;
						}
						else if (this.utMainTree.ActiveNode.Level == _LastTreeNodeLevel && this.utMainTree.ActiveNode.Nodes.Count == 0)
						{
							this.cntNewTreeNode.Enabled = false;
							this.cntNewMesCat.Enabled = true;
							this.mnuTvNewNode.Enabled = false;
							this.mnuTvNewMesCat.Enabled = true;
						}
						else if (this.utMainTree.ActiveNode.Nodes.Count == 0)
						{
							if (this.utMainTree.ActiveNode.Level < _LastTreeNodeLevel)
							{
								this.cntNewTreeNode.Enabled = true;
								this.cntNewMesCat.Enabled = true;
								this.mnuTvNewNode.Enabled = true;
								this.mnuTvNewMesCat.Enabled = true;
							}
						}
						else
						{
							// A node that already has children accepts only more of the same kind.
							// Tree-node children allow only new tree nodes, category children
							// allow only new categories, and None allows both.
							switch (oTreeNodeView.ChildNodeType)
							{
								case Node.NodeBusinessLogic.ChildNodeTypes.TreeNode:
									this.cntNewTreeNode.Enabled = true;
									this.cntNewMesCat.Enabled = false;
									this.mnuTvNewNode.Enabled = true;
									this.mnuTvNewMesCat.Enabled = false;
									break;

								case Node.NodeBusinessLogic.ChildNodeTypes.Category:
									this.cntNewTreeNode.Enabled = false;
									this.cntNewMesCat.Enabled = true;
									this.mnuTvNewNode.Enabled = false;
									this.mnuTvNewMesCat.Enabled = true;
									break;

								case Node.NodeBusinessLogic.ChildNodeTypes.None:
									this.cntNewTreeNode.Enabled = true;
									this.cntNewMesCat.Enabled = true;
									this.mnuTvNewNode.Enabled = true;
									this.mnuTvNewMesCat.Enabled = true;
									break;
							}
						}

						// Measurements are never created directly under a tree node; that is
						// allowed only on a category node.
						this.cntNewMes.Enabled = false;
						this.mnuTvNewMes.Enabled = false;

						// The rescue database is identified by the root node's displayed text,
						// compared without case, not by looking up the node type.
						if (this.utMainTree.ActiveNode.RootNode.Text.ToLower() == Base_Classes.BLShared.RescueDatabaseName.ToLower())
						{
							// The DM, IXVILIO and GARRALIA270 branch nodes of the rescue database cannot
							// be deleted, cut or copied. Other nodes there can, but nothing in the
							// rescue database can be added, pasted or edited.
							if (oTreeNodeView.NodeName.ToLower() == Base_Classes.BLShared.DMBranchNodeName.ToLower() || oTreeNodeView.NodeName.ToLower() == Base_Classes.BLShared.GARRALIA170BranchNodeName.ToLower() || oTreeNodeView.NodeName.ToLower() == Base_Classes.BLShared.GARRALIA270BranchNodeName.ToLower())
							{
								this.cntDelete.Enabled = false;
								this.cntCut.Enabled = false;
								this.cntCopy.Enabled = false;
								this.cntCopyAll.Enabled = false;
								this.mnuTvCut.Enabled = false;
								this.mnuTvDelete.Enabled = false;
								this.mnuTvCopy.Enabled = false;
							}
							else
							{
								this.cntCut.Enabled = true;
								this.cntCopy.Enabled = true;
								this.cntCopyAll.Enabled = true;
								this.cntDelete.Enabled = true;
								this.mnuTvCut.Enabled = true;
								this.mnuTvDelete.Enabled = true;
								this.mnuTvCopy.Enabled = true;
							}

							this.cntAddNew.Enabled = false;
							this.cntPaste.Enabled = false;
							this.cntEdit.Enabled = false;
							this.cntAddtoList.Enabled = false;
							this.cntAddToGARRALIA270.Visible = false;
							this.cntAddToIXVILIO.Visible = false;
							this.mnuTvCreateNode.Enabled = false;
							this.mnuTvEdit.Enabled = false;
							this.mnuTvPaste.Enabled = false;
							this.mnuTvAddToList.Enabled = false;

							this.mnuToIXVILIO.Visible = false;
							this.mnuToGARRALIA270.Visible = false;
							this.toolStripMenuItemPasteAbove.Enabled = false;
							this.eventToolStripMenuItem.Enabled = false;
						}
						else
						{
							this.cntAddNew.Enabled = true;
							this.cntEdit.Enabled = true;
							this.cntCut.Enabled = true;
							this.cntDelete.Enabled = true;
							this.cntCopy.Enabled = true;
							this.cntCopyAll.Enabled = true;
							this.cntPaste.Enabled = true;
							this.cntAddtoList.Enabled = true;
							if (Base_Classes.License.LicenseLogic.p_DynamicLicence || Base_Classes.License.LicenseLogic.p_DealerLicence || Base_Classes.License.LicenseLogic.p_StaticLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkLicence || Base_Classes.License.LicenseLogic.p_DynamicKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticKMUSLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkKMUSLicence)
							{
								this.cntAddToGARRALIA270.Visible = true;
							}
							this.cntAddToIXVILIO.Visible = false;
							this.mnuTvCreateNode.Enabled = true;
							this.mnuTvEdit.Enabled = true;
							this.mnuTvCut.Enabled = true;
							this.mnuTvDelete.Enabled = true;
							this.mnuTvCopy.Enabled = true;
							this.mnuTvPaste.Enabled = true;
							this.mnuTvAddToList.Enabled = true;

							this.mnuToIXVILIO.Visible = false;
							if (Base_Classes.License.LicenseLogic.p_DynamicLicence || Base_Classes.License.LicenseLogic.p_DealerLicence || Base_Classes.License.LicenseLogic.p_StaticLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkLicence || Base_Classes.License.LicenseLogic.p_DynamicKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticKMUSLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkKMUSLicence)
							{
								this.mnuToGARRALIA270.Visible = true;
							}
							this.toolStripMenuItemPasteAbove.Enabled = true;
							this.eventToolStripMenuItem.Enabled = true;
						}
						// Alarm setting, basic trending and detaching all alarms are always off
						// for tree nodes.
						this.cntSetAlarm.Enabled = false;
						this.mnuTvSetAlarm.Enabled = false;
						this.basicTrendingGraphToolStripMenuItem.Enabled = false;
						this.tsmDetachAllAlarms.Enabled = false;
						break;

					// Category nodes are measurement categories. Cut, copy and delete stay
					// available even inside the rescue database, while adding, editing, pasting
					// and alarm actions are turned off there.
					case Node.NodeBusinessLogic.TreeNodeTypes.Category:
						Views.TreeView.CategoryView oCategoryView = oSelectedNodeBase as Views.TreeView.CategoryView;
						if (this.utMainTree.ActiveNode.RootNode.Text.ToLower() == Base_Classes.BLShared.RescueDatabaseName.ToLower())
						{
							this.cntAddNew.Enabled = false;
							this.cntNewMes.Enabled = false;
							this.cntEdit.Enabled = false;
							this.cntPaste.Enabled = false;
							this.cntAddtoList.Enabled = false;
							this.cntAddToGARRALIA270.Visible = false;
							this.cntAddToIXVILIO.Visible = false;
							this.cntSetAlarm.Enabled = false;
							this.mnuTvCreateNode.Enabled = false;
							this.mnuTvNewMes.Enabled = false;
							this.mnuTvEdit.Enabled = false;
							this.mnuTvPaste.Enabled = false;
							this.mnuTvSetAlarm.Enabled = false;
							this.mnuToIXVILIO.Visible = false;
							this.mnuToGARRALIA270.Visible = false;
							this.toolStripMenuItemPasteAbove.Enabled = false;
							this.tsmDetachAllAlarms.Enabled = false;
						}
						else
						{
							this.cntAddNew.Enabled = true;
							this.cntNewMes.Enabled = true;
							this.cntEdit.Enabled = true;
							this.cntPaste.Enabled = true;
							this.cntAddtoList.Enabled = true;
							if (Base_Classes.License.LicenseLogic.p_DynamicLicence || Base_Classes.License.LicenseLogic.p_DealerLicence || Base_Classes.License.LicenseLogic.p_StaticLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkLicence || Base_Classes.License.LicenseLogic.p_DynamicKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticKMUSLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkKMUSLicence)
							{
								this.cntAddToGARRALIA270.Visible = true;
							}
							this.cntAddToIXVILIO.Visible = false;
							this.cntSetAlarm.Enabled = true;
							this.mnuTvCreateNode.Enabled = true;
							this.mnuTvNewMes.Enabled = true;
							this.mnuTvEdit.Enabled = true;
							this.mnuTvPaste.Enabled = true;
							this.mnuTvSetAlarm.Enabled = true;
							this.mnuToIXVILIO.Visible = false;
							if (Base_Classes.License.LicenseLogic.p_DynamicLicence || Base_Classes.License.LicenseLogic.p_DealerLicence || Base_Classes.License.LicenseLogic.p_StaticLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkLicence || Base_Classes.License.LicenseLogic.p_DynamicKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticKMUSLicence || Base_Classes.License.LicenseLogic.p_DynamicNetworkKMUSLicence || Base_Classes.License.LicenseLogic.p_StaticNetworkKMUSLicence)
							{
								this.mnuToGARRALIA270.Visible = true;
							}
							this.toolStripMenuItemPasteAbove.Enabled = true;
							this.tsmDetachAllAlarms.Enabled = true;
						}
						// A category is a leaf for structure: no tree nodes or further categories
						// can be created under it.
						this.cntNewTreeNode.Enabled = false;
						this.cntNewMesCat.Enabled = false;
						this.cntCut.Enabled = true;
						this.cntCopy.Enabled = true;
						this.cntCopyAll.Enabled = true;
						this.cntDelete.Enabled = true;
						this.mnuTvNewNode.Enabled = false;
						this.mnuTvNewMesCat.Enabled = false;
						this.mnuTvCut.Enabled = true;
						this.mnuTvCopy.Enabled = true;
						this.mnuTvDelete.Enabled = true;
						this.eventToolStripMenuItem.Enabled = false;
						// Basic trending is offered only for non-extended categories. This matches
						// LoadGraph, which opens static trending only for a non-extended node with
						// GraphType None.
						this.basicTrendingGraphToolStripMenuItem.Enabled = !oCategoryView.IsExtended;
						break;
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "ShowTreeMenuItem()");
			}
		}
		#endregion

		#region Tree menu Items and Top menu Items and Toolbar button events

		/// <summary>
		/// Creates a child tree node under the active node through the modal frmTreeNode dialog,
		/// and then inserts it into the tree.
		/// </summary>
		private void CreateTreeNode(object sender, System.EventArgs e)
		{
			try
			{
				if (utMainTree.ActiveNode == null)
				{
					return;
				}
				// Users without Write rights are turned away before the dialog opens.
				if (!Login.LoginUserManager.AllowToProceed(Base_Classes.BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
				{
					return;
				}
				int iSelectedNodeID = Convert.ToInt32(utMainTree.ActiveNode.Key);

				Node.frmTreeNode f = new Node.frmTreeNode(Base_Classes.BLShared.UIModes.NewEntry, Convert.ToInt32(utMainTree.ActiveNode.Key));
				f.ShowDialog();

				// ShowDialog blocks until the dialog closes. Nothing changes in the tree unless
				// the dialog reports the Completted status.
				if (f.CurrentStatus == Base_Classes.BLShared.UIStatus.Completted)
				{
					// The parent's ID is recorded as a string in _ExpandedList so the parent is
					// treated as expanded. The Contains check keeps the same ID from being added
					// twice.
					if (!_ExpandedList.Contains((iSelectedNodeID).ToString()))
					{
						_ExpandedList.Add((iSelectedNodeID).ToString());
					}
					// The new node's ID comes from the dialog, and it is added under the parent
					// that was active when the dialog opened.
					AddTreeNode(iSelectedNodeID, (int)f.TreeNodeID);
					// The utIXVILIO list is refilled only when the dialog says its change affects
					// that list.
					if (f.SurveyRefershNeeded)
					{
						FillSurveyList(this.utIXVILIO);
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "CreateTreeNode(object sender, EventArgs e)");
			}
		}

		/// <summary>
		/// Edits the node with the given key string. Tree nodes open frmTreeNode, categories open
		/// frmCategory, and any other node type is ignored.
		/// </summary>
		private void EditNode(string nodeIDToEdit)
		{
			try
			{
				// The rights check runs before the empty-key check, so a user without Write rights
				// is turned away even when no node is selected.
				if (!Login.LoginUserManager.AllowToProceed(Base_Classes.BLShared.CurrentUser, Login.LoginUserManager.UserRights.Write))
				{
					return;
				}
				// A null or empty key means no node was selected, and nothing is done.
				if (nodeIDToEdit == null || nodeIDToEdit.Equals(String.Empty))
				{
					return;
				}
				int iSelectedNodeID = Convert.ToInt32(nodeIDToEdit);
				Node.NodeBusinessLogic oNodeBusinessLogic = new Node.NodeBusinessLogic();
				// The node is re-read by its ID, so the dialog and the branch chosen below follow
				// the stored node type rather than the tree's cached view.
				Node.NodeBase oSelectedNode = oNodeBusinessLogic.RetrieveNode(Convert.ToInt32(nodeIDToEdit));

				if (oSelectedNode.TreeNodeType == Node.NodeBusinessLogic.TreeNodeTypes.TreeNode)
				{
					// ParentID.Value requires the node to have a parent, which both the tree-node
					// and category branches rely on; the dialog receives the parent's ID and the
					// node's own ID.
					Node.frmTreeNode f = new Node.frmTreeNode(Base_Classes.BLShared.UIModes.EditEntry, Convert.ToInt32(oSelectedNode.ParentID.Value), Convert.ToInt32(nodeIDToEdit));

					f.ShowDialog();

					if (f.CurrentStatus == Base_Classes.BLShared.UIStatus.Completted)
					{
						// After a completed edit, the integer overload EditTreeNode refreshes that
						// node in the tree.
						EditTreeNode(iSelectedNodeID);
					}
				}
				else if (oSelectedNode.TreeNodeType == Node.NodeBusinessLogic.TreeNodeTypes.Category)
				{
					Node.frmCategory f = new Node.frmCategory(Base_Classes.BLShared.UIModes.EditEntry, Convert.ToInt32(oSelectedNode.ParentID.Value), Convert.ToInt32(nodeIDToEdit));

					f.ShowDialog();

					if (f.CurrentStatus == Base_Classes.BLShared.UIStatus.Completted)
					{
						// A completed category edit is refreshed through EditMeasurementNode
						// rather than the tree-node refresh.
						EditMeasurementNode(iSelectedNodeID);
					}
				}
			}
			catch (Exception ex)
			{
				DisplayException(ex, "EditNode()");
			}
		}
		#endregion

		/// <summary>
		/// Event-handler entry point for editing the active node. With no active node it passes an
		/// empty key, which EditNode treats as a no-op.
		/// </summary>
		public void EditTreeNode(object sender, System.EventArgs e)
		{
			try
			{
				string sKeyToEdit = string.Empty;
				if (utMainTree.ActiveNode != null)
				{
					sKeyToEdit = utMainTree.ActiveNode.Key;
				}
				EditNode(sKeyToEdit);
			}
			catch (Exception ex)
			{
				DisplayException(ex, "EditTreeNode(object sender, EventArgs e)");
			}
		}
	}
}
