using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text;
using System.IO; 
using System.Resources;
using System.Reflection;

using RentaZo.SurveyList;
using RentaZo.Base_Classes;

using RentaZo.IXVILIO.DLFrames;

namespace RentaZo.IXVILIO
{
    /// <summary>
    /// This class contains all functionality for data sync operations between UAS and GARRALIA-170
    /// </summary>
    class GARRALIA170Sync
    {
        #region public delegates

        
        /// <summary>
        /// Raised with the node id of each measurement category created during a download.
        /// </summary>
        public delegate void AddNewCategory(int CategoryID);

        public event AddNewCategory NewCategoryAdded;

        private void NewCategory_Added(int CategoryID)
        {
        }

        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        public DelegateSetupProgressBarSync170 m_DelegateSetupProgressBar;
        
        #endregion

        #region public members

        private ResourceManager _ResManager = new ResourceManager(
            "RentaZo.IXVILIO.GARRALIA170Strings", Assembly.GetExecutingAssembly());
        
        private Node.NodeBusinessLogic _NodeManager =
            new Node.NodeBusinessLogic();
        #endregion

        #region private members
        
        /// <summary> Array of IXVILIO Routes being downloaded or uploaded </summary>
        private ArrayList RouteList;
        
        /// <summary> Array of IXVILIO Points being downloaded or uploaded </summary>
        private ArrayList PointList;
        
        /// <summary> Array of IXVILIO Measurements being downloaded or uploaded </summary>
        private ArrayList MeasList;
        
        #endregion

        #region public enums

        /// <summary>
        /// Constant representing the possible transfer directions between DMTA and 
        /// GARRALIA-170
        /// </summary>
        public enum TransferDirection
        {
            Download = 0,
            Upload = 1
        }

        
        #endregion

        #region private variables

        

        /// <summary>
        /// Transfer direction attribute, either upload or download
        /// </summary>
        private TransferDirection m_mode;

        #endregion

        #region constructors
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="a_mode">Indicating upload or download operations</param>
        public GARRALIA170Sync(TransferDirection a_mode)
        {
            this.m_mode = a_mode;
            RouteList = new ArrayList();
            PointList = new ArrayList();
            MeasList = new ArrayList();

            // Starts with an empty handler so raising the event never hits a null delegate when
            // nothing has subscribed.
            NewCategoryAdded = new AddNewCategory(NewCategory_Added);

            // No-op defaults so scanning and saving can invoke both delegates before a form
            // supplies its own.
            m_DelegateSetupProgressBar = new DelegateSetupProgressBarSync170(SetupProgressBar);
            m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(UpdateProgressBar);
        }

        #endregion

        private void SetupProgressBar(int min, int max, int value, string textMsg)
        {
        }
        private void UpdateProgressBar(int value)
        {
         
        }

        #region public methods

        /// <summary>
        /// Property for the delegate for the progress bar in the sync form
        /// </summary>
        public DelegateSetupProgressBarSync170 p_DelegateSetupProgressBar
        {
            set
            {
                m_DelegateSetupProgressBar = value;
            }
            get
            {
                return m_DelegateSetupProgressBar;
            }
        }

        /// <summary>
        /// Property for the tansfer direction used in the syncform
        /// </summary>
        public TransferDirection p_mode
        {
            get
            {
                return m_mode;
            }
        }

        /// <summary>
        /// This function scans an entire GARRALIA-170 file and populates its respective
        /// lists with the frames that compose it.
        /// </summary>
        /// <param name="fileName">File to read from</param>
        public void ScanFile(string fileName)
        {
            // The file must already exist; FileMode.Open does not create it.
            FileStream stream = File.Open( fileName, FileMode.Open );

            m_DelegateSetupProgressBar.Invoke( 0, 0, 0, _ResManager.GetString(
                       "String67", BLShared.CurrentUICulture));
            // Emptied first so a second scan does not add to the frames of the previous file.
            RouteList.Clear();
            PointList.Clear();
            MeasList.Clear();
            
            // i counts header reads, not bytes; each frame constructor reads its own body from the
            // stream, so the length only caps the loop.
            for( int i = 0; i < stream.Length; i++ )
            {
                // Get the type of the frame being read from the frames header octec
                byte temp = (byte)stream.ReadByte();
                // A header byte of 26 ends the scan; anything after it is not read.
                if ( temp == 26 )
                    break;
                // The top two bits of the header pick the frame type, e.g. 0x47 & 0xC0 = 0x40, a
                // point frame. The full header byte is still passed to the frame.
                byte temp2 = (byte)(temp & 0xC0);
                switch ( temp2 )
                {
                    case 0x00 :
                    {
                        RouteList.Add( new RouteFrame(temp, stream) );					
                        break;
                    }
                    case 0x40 :
                    {
                        PointList.Add( new PointFrame(temp, stream) );					
                        break;
                    }
                    case (byte)0x80 :
                    {
                        MeasList.Add( new MeasureFrame(temp, stream) );					
                        break;
                    }
                    // For 0xC0 only the header byte is consumed and nothing is stored.
                    default :
                    {
                        break;
                    }
                }
            }
            stream.Close();
        }

        /// <summary>
        /// This function prepares a file for upload to the GARRALIA-170.
        /// </summary>
        /// <param name="SurveyLists">Survey lists to write</param>
        public bool PrepareFile(List<SurveyList.SurveyList> SurveyLists)
        {
            int i = 0;
           

            // FileMode.Create replaces any earlier file at this fixed path, so each call starts
            // from an empty file.
            FileStream stream = File.Open( BLShared.GetAllUsersPublicFolder() + "\\Documents" + "\\GARRALIA\\UAS\\~IXVILIO.bin", FileMode.Create );
                
            // Prepare the Route Frames

            byte currentResetCount = 1;
            bool fileCreatedSuccessfully;

            
            try
            {
                // Route numbers are 1-based in list order; route 0 is read back on download as
                // '000' rather than looked up.
                currentResetCount = 1;

                for (i = 0; i < SurveyLists.Count; i++)
                {
                    string RouteName = SurveyLists[i].SurverListName;
                    // The item count is cut to its low byte before widening, so 300 items are
                    // announced as 44.
                    RouteFrame Route = new RouteFrame(( ushort)( byte) SurveyLists[i].SurveyListItems.Count, currentResetCount, RouteName);

                    
                    
                    Route.Write(stream);
                    currentResetCount++;
                }//write route frames

                // All route frames are written before any point frame. Numbering restarts at 1 so
                // each list's points carry the same number as its route frame from the first pass.
                currentResetCount = 1;
                for (int q = 0; q < SurveyLists.Count; q++)
                {
                    string RouteName = SurveyLists[q].SurverListName;

                    for (i = 0; i < SurveyLists[q].SurveyListItems.Count; i++)
                    {
                        SurveyListItem ListItem = SurveyLists[q].SurveyListItems[i];


                        // Points are numbered from 1 within each route by list position, cut to a
                        // byte like the route's item count.
                        PointFrame Point = new PointFrame(( ushort )( byte ) ( 1 +  i) , currentResetCount , ListItem.TreeNodeName );

                        Point.Write(stream);
                    }//write each point frame

                    currentResetCount++;
                }//for each route
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error while preparing upload file for IXVILIO: " + ex.Message, Log.Level.Error);
                stream.SetLength(0);
            }
            finally
            {
                // Success only means at least one byte reached the file; with no survey lists or
                // a failed write it stays empty and the result is false.
                if (stream.Length > 0)
                    fileCreatedSuccessfully = true;
                else
                    fileCreatedSuccessfully = false;
               

                stream.Close();
            }
            return fileCreatedSuccessfully;

        }

        /// <summary>
        /// Read files from measurement nodes and store them locally
        /// </summary>
        /// <param name="serialNumber">Serial number of the instrument</param>
       public string SaveDownloadedData(int serialNumber)
        {
           // Works on the frames loaded by ScanFile; with no prior scan MeasList is empty and
           // nothing is saved.
           int? loggerSerial = serialNumber; 
            List<string> rescuedNodes = new  List <string> ();
            // an object for rescue nodes was created this time
            string toRet = string.Empty; 

            IDbTransaction tran = null;
            DataManagerBusinessLogic dataManager = new DataManagerBusinessLogic();

            // All nodes and measurements are created under one transaction, committed only after
            // every measurement has been handled.
            RentaZo.Database.DAShared.GetDatabase().BeginTransaction();

            tran = RentaZo.Database.DAShared.GetDatabase().CurrentTransaction;
            //entering transaction

            try
            {
                m_DelegateSetupProgressBar.Invoke( 0 , MeasList.Count , 0 , _ResManager.GetString(
                        "String68", BLShared.CurrentUICulture) );
                
                for (int i = 0; i < MeasList.Count; i++)
                {
                    MeasureFrame meas = ( MeasureFrame ) MeasList[i];
                    string RouteName =  GetRouteName( meas.p_routeNumber );
                    string PointName = GetPointName( meas.p_routeNumber , meas.p_memoryNumber );

                    bool CreateTree = true;
                    SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic logicInstance = new SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic();
                    
                    // Finds the tree node recorded for this instrument serial, route name and
                    // point name.
                    int? UploadTreeNodeID = logicInstance.RetrieveUploadNodeID(loggerSerial.Value, RouteName, PointName);

                    if (UploadTreeNodeID.HasValue)
                    {
                        List<object> objectTreeNode = Persistency.DAL.PersistenceFacade.GetInstance.Get(new Node.TreeNode() { NodeID = UploadTreeNodeID }, Node.TreeNode.className);
                        Node.TreeNode treeNode = null;
                        
                        // The reading is attached there only when exactly one node comes back and
                        // its children are not tree nodes (a category cannot sit beside them);
                        // every other case goes to the rescue tree.
                        if (objectTreeNode.Count == 1)
                        {
                            treeNode = (Node.TreeNode)objectTreeNode[0];
                            Node.NodeBusinessLogic treeLogic = new Node.NodeBusinessLogic();
                            Node.TreeNode existingRelatedTreeNode = treeLogic.RetrieveTreeNode(treeNode.NodeID.Value);

                            if(existingRelatedTreeNode.ChildNodeType != Node.NodeBusinessLogic.ChildNodeTypes.TreeNode)
                            {
                                RentaZo.Node.MeasurementNode mNode = dataManager.CreateCategory(meas.p_sensorType, meas.p_contactType.ToString(),
                                                        meas.p_MFLType.ToString(), UploadTreeNodeID.Value, tran);


                                if (mNode != null)
                                {
                                    dataManager.CreateMeasurement(meas.p_measure, meas.p_dateMeas, mNode, loggerSerial);
                                    NewCategoryAdded(Convert.ToInt32(mNode.NodeID));
                                }
                                
                                
                                // Set even when CreateCategory returns null, so such a reading is
                                // neither stored nor rescued.
                                CreateTree = false;
                            }//end if childnodetype != node.treebusiness.tree.measuremen
                        }//end if objectTreeNode.count ==1
                    } // end if UploadTreeNodeID.HasValue
                    // Rescue path. Each route name is recorded once for the summary, however many
                    // of its readings land here.
                    if (CreateTree)
                    {
                        // add the node name for showing later
                        if (rescuedNodes.IndexOf (RouteName ) == -1)
                            rescuedNodes.Add(RouteName);

                        // Rescued readings go under rescue root, GARRALIA-170 branch, download tag,
                        // route, point, then category. Without a rescue root the reading is only
                        // logged and dropped.
                        int? RescueRootID = _NodeManager.RetrieveRescueNodeID();
                        if (RescueRootID.HasValue)
                        {
                            //create the store branch
                            int? BranchID = dataManager.CreateNode(BLShared.GARRALIA170BranchNodeName, string.Empty,  RescueRootID.Value, tran);
                            // A null id at any level drops only this reading; the loop goes on
                            // with the next one.
                            if (!BranchID.HasValue)
                            {
                                Log.Instance.LogMsg("Error while rescue node creation, during download from IXVILIO.", Log.Level.Error);
                            }
                            else
                            {
                                // create the tag branch
                                int? TagNodeID = dataManager.CreateNode("Download @ " + string.Format(BLShared.PCCulture,"{0:d}",DateTime.Now) + " - " + loggerSerial.Value,
                                                                 string.Empty, BranchID.Value, tran);
                                // The tag is named from the PC culture's short date and the
                                // serial, as in 'Download @ <short date> - 1234'.
                                if (!TagNodeID.HasValue)
                                {
                                    Log.Instance.LogMsg("Error while rescue node creation, during download from IXVILIO.", Log.Level.Error);
                                }
                                else
                                {
                                    //create route name node
                                    int? RouteNodeID = dataManager.CreateNode( RouteName , string.Empty , TagNodeID.Value, tran);
                                    if (!RouteNodeID.HasValue)
                                    {
                                        Log.Instance.LogMsg("Error while rescue node creation, during download from IXVILIO.", Log.Level.Error);
                                    }
                                    else
                                    {
                                        //create point name node
                                        int? LoocationNodeID = dataManager.CreateNode(PointName, string.Empty, RouteNodeID.Value, tran);
                                        if (!LoocationNodeID.HasValue)
                                        {
                                            Log.Instance.LogMsg("Error while rescue node creation, during download from IXVILIO.", Log.Level.Error);
                                        }
                                        else
                                        {
                                            RentaZo.Node.MeasurementNode mNode = dataManager.CreateCategory(meas.p_sensorType, meas.p_contactType.ToString(),
                                                                       meas.p_MFLType.ToString(), LoocationNodeID.Value, tran);


                                            if (mNode != null)
                                            {
                                                dataManager.CreateMeasurement(meas.p_measure, meas.p_dateMeas, mNode, loggerSerial);
                                                NewCategoryAdded(Convert.ToInt32(mNode.NodeID));
                                                
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            
                            Log.Instance.LogMsg("No structure actually loaded, could not create RESCUE nodes." , Log.Level.Error);
                        }

                    }
                    // update progress bar
                    m_DelegateUpdateProgressBar.Invoke(i + 1);
                    
                }//for each measurement
                          // Reached only if no exception left the loop; the catch below rolls
                          // back and rethrows without committing.
                          RentaZo.Database.DAShared.GetDatabase().CommitTransaction();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error while saving data downloaded from IXVILIO: " + ex.Message, Log.Level.Error);
                RentaZo.Database.DAShared.GetDatabase().RollBackTransaction();
                throw;

            }
            finally
            {
                // Built in finally so the rescued routes are returned even if the loop stopped
                // early; an empty string means nothing was rescued.
                if (rescuedNodes.Count > 0)
                {
                    // Literal \n sequences in the resource text become line breaks. Routes A and B
                    // give the header followed by 'A;\nB', with no separator after the last.
                    toRet = _ResManager.GetString("String69", BLShared.CurrentUICulture).Replace( @"\n" , "\n" );
                    for (int i = 0; i < rescuedNodes.Count; i++)
                    {
                        toRet = toRet + rescuedNodes[i];
                        if (i != rescuedNodes.Count - 1)
                            toRet = toRet + ";" + "\n";
                    }
                }




            }
            return toRet; 

        }


        /// <summary>
        /// This private function gets the route name specified by the input parameter (ID).
        /// </summary>
        /// <param name="routeID">Route Identifier</param>
        private string GetRouteName( int routeID )
        {
            string name = string.Empty;

            // Route 0 is never looked up and reads as '000'; otherwise the first matching route
            // frame wins, and an unknown number gives an empty string.
            if( routeID == 0 )
            { 		
                // This is screened aging in the IXVILIO Log forum to ensure that
                // no name is added in the database as '000'  
                name = "000";
            }
            else
            {
                for( int i = 0; i < RouteList.Count; i++ )
                {
                    RouteFrame temp = ( RouteFrame ) RouteList[i];
                    if( temp.p_fRouteN == routeID )
                    {
                        name = temp.p_fName;
                        break;
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// This private function gets the Point name specified by the input parameters.
        /// </summary>
        /// <param name="routeID">Route Identifier</param>
        /// <param name="pointID">Point Identifier</param>
        private string GetPointName( int routeID, int pointID )
        {
            // Route 0 gives 'POINT ' plus the point number, e.g. 'POINT 7'; otherwise route and
            // memory numbers must both match, and no match gives an empty string.
            string name = string.Empty;

            // This is screened along in the IXVILIO Log forum to ensure that
            // no name is added in the database as 'POINT '  
            if( routeID == 0 )
                name = "POINT " + pointID;
            else
            {
                for( int i = 0; i < PointList.Count; i++ )
                {
                    PointFrame temp = ( PointFrame ) PointList[i];
                    if( ( temp.p_fRouteN == routeID ) && ( temp.p_fMemN == pointID ) )
                    {
                        name = temp.p_fName;
                        break;
                    }
                }
            }
            return name;
        }

        /// <summary>
        /// Auxiliary function for debugging purposes
        /// </summary>
        public void printListsToDebug()
        {
            for( int i = 0; i < RouteList.Count; i++ )
            {
            }
            
            for( int i = 0; i < PointList.Count; i++ )
            {
            }
            
            for( int i = 0; i < MeasList.Count; i++ )
            {
            }
        }
	
        /// <summary>
        /// Retrieves a list of supported GARRALIA-170 sensors
        /// </summary>
        /// <returns></returns>
        public List<string> GetSensor170List()
        {
            return new List<string>() 
            { "0x0219", "0x0229", "0x0239", "0x0209", "0x0A03", "0x0A01", "0x0A02", 
              "0x0A04","0x0A05","0x0A00","0x020A","0x020B","0x0203","0x0202","0x0204",
              "0x0205","0x0201","0x0209","0x0901","0x0601","0x0801","0x0901"};
        }

        #endregion
    }
}
