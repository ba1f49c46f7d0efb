using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Node;
using RentaZoClasses = RentaZo.Base_Classes;
using System.ServiceProcess;
using System.Resources;
using System.Reflection;

namespace RentaZo.SurveyList
{
    /// <summary>
    /// The BL class for maintaining the list of survey devices for the GARRALIA2xx family of units
    /// </summary>
    public class SurveyListBusinessLogic
    {

        #region "Constructors"

        /// <summary>
        /// Strings are looked up with BLShared.CurrentUICulture on every call rather than cached,
        /// so a change of UI culture applies to the next message shown.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.SurveyList.SurveyStrings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// The type picks both the data access class and the name rules applied in
        /// ValidateSurveyName and ValidateListData. IXVILIO names are uppercase letters, digits and
        /// space, up to 12 characters, and not all zeros. GARRALIA270 names are printable ASCII, up to
        /// 30 characters.
        /// </summary>
        public enum SurveyListTypes
        {
            Survey_GARRALIA270,
            Survey_IXVILIO
        }

        /// <summary>
        /// The constructor
        /// </summary>
        public SurveyListBusinessLogic(SurveyListTypes Type)
        {
            // _Type and _surveyType always hold the same value here. Name cleaning and IXVILIO
            // deletion check _Type; length limits and version upgrades check _surveyType.
            _Type = Type;
            if (Type == SurveyListTypes.Survey_IXVILIO)
            {
                _surveyType = SurveyListTypes.Survey_IXVILIO;
                _DataAccess = new SurveyList170DataAccess();
            }
            else if (Type == SurveyListTypes.Survey_GARRALIA270)
            {
                _surveyType = SurveyListTypes.Survey_GARRALIA270;
                _DataAccess = new SurveyList270DataAccess();
            }

            //Set the defaults
            _CurrentMode = BLShared.UIModes.NewEntry;
            // The current database ID is copied once, when the object is built. Switching
            // databases later is not seen by this instance, so a new instance is needed for the
            // new root.
            CurrentRootID = BLShared.CurrentDatabaseID;
        }
        #endregion

        #region "Instance Variables"
        //The current selected root ID
        private int? CurrentRootID = null;

        //The Data access class
        private SurverListDataAccess _DataAccess;
        //The type of survey this business logic class is supporting
        private SurveyListTypes _surveyType;

        private RentaZo.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic _LogManager = new RentaZo.SurveyList.GARRALIA170Log.GARRALIA170LogBusinessLogic();

        private BLShared.UIModes _CurrentMode;

        private SurveyListTypes _Type;

        #endregion

        #region "Business Methods"

        /// <summary>
        /// To create the surver list DB objects if they aren't already created
        /// </summary>
        /// <returns>If the creation of the objects is successful</returns>
        public bool InitializeSurveyList()
        {
            try
            {
                // This returns true or throws. It never returns false.
                _DataAccess.CreateDatabaseObjects();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Updates from a previous version of Software 

        #region To 2009Sep15

        /// <summary>
        /// Validates survey names for the IXVILIO devices
        /// </summary>
        private bool Validate_Survey_Names_2009Sept15()
        {
            // This runs across every database, not just CurrentRootID, because it is a one-time
            // upgrade of stored names.
            try
            {
                NodeBusinessLogic NodeManager = new NodeBusinessLogic();

                //Get all the databases
                List<DatabaseNode> Databases = NodeManager.RetrieveDatabases(false);

                List<string> _RenamedSurveyList = new List<string>();

                //Get all the surveys in each DB
                for (int CurrentDB = 0; CurrentDB < Databases.Count; CurrentDB++)
                {
                    //Retrieve all the measurement surveys in the database
                    List<SurveyList> Lists = _DataAccess.RetrieveSurveyLists(Convert.ToInt32(Databases[CurrentDB].NodeID));

                    //Validate the survey names
                    for (int CurrentList = 0; CurrentList < Lists.Count; CurrentList++)
                    { 
                        // The original name is kept because ValidateSurveyName rewrites
                        // SurverListName in place, and the report needs both names.
                        string _OrgListName=Lists[CurrentList].SurverListName;
                        //For each check if its valid, change the invalid characters
                        if (this.ValidateSurveyName(Lists[CurrentList]))
                        {
                            //Check to see that the resulting name after the character removal doesnt exist in the survey list
                            if (!_DataAccess.SurverListNameExsits(Lists[CurrentList], BLShared.UIModes.EditEntry))
                            {
                                // The cleaned name is saved only when it does not clash with
                                // another list. On a clash the stored row keeps its old name. The
                                // report below then pairs the original name with the cleaned name
                                // that clashed.
                                _DataAccess.UpdateSurveyList(Lists[CurrentList]);
                            }
                            else
                            {
                                // The database heading is added only before the first clash in
                                // that database, so each database shows up once in the report.
                                // Resource text holds literal "\n" sequences, which are turned
                                // into real line breaks here.
                                if (!_RenamedSurveyList.Contains(_ResManager.GetString("String10", BLShared.CurrentUICulture).Replace("\\n","\n") + Databases[CurrentDB].NodeName))
                                    _RenamedSurveyList.Add(_ResManager.GetString("String10", BLShared.CurrentUICulture).Replace("\\n", "\n") + Databases[CurrentDB].NodeName);
                                _RenamedSurveyList.Add(_OrgListName + " -> " + Lists[CurrentList].SurverListName);
                            }
                        }
                    }
                }
                //Generate the message box list
                if (_RenamedSurveyList.Count > 0)
                {
                    // The header goes at index 0 after the loop, so it sits above all the
                    // per-database groups.
                    string _Header = _ResManager.GetString("String11", BLShared.CurrentUICulture).Replace("\\n", "\n");
                    _RenamedSurveyList.Insert(0, _Header);

                    string _Message = String.Join("\n", _RenamedSurveyList.ToArray());
                    // The report is logged before the blocking dialog so that it is recorded even
                    // if the dialog is never dismissed.
                    Log.Instance.LogMsg(_Message, Log.Level.Error);
                    MessageBox.Show(_Message, _ResManager.GetString("String12", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SurveyListBusinessLogic", "Validate_Survey_Names_2009Sept15()");
            }
        }

        #endregion

        //To January 17 2012 - ReOrder Survey items for full frame detect
        private bool ReOrder_Survey_Items()
        {
            try
            {
                // This call takes no list ID, and every item it returns is checked. A null result
                // means there is nothing to reorder.
                List<SurveyListItem> survey_ListItems = _DataAccess.RetrieveSurveyListItems();
                if (survey_ListItems == null)
                {
                    return true;
                }
                for (int i = 0; i < survey_ListItems.Count; i++)
                {
                    SurveyListItem newItem = survey_ListItems[i];
                    // ReOrderSurveyItem already saves the partner item it swapped with. Only the
                    // item being walked still needs its new order written.
                    if (ReOrderSurveyItem(newItem))
                        _DataAccess.UpdateSurveyListItemOrder(newItem);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SurveyListBusinessLogic", "ReOrder_Survey_Items()");
            }
        }

        /// <summary>
        /// To Update Managers Database Version
        /// </summary>
        /// <param name="CurrentVersion">The UltraVersion To convert To</param>
        /// <returns>If the conversion was sucessful</returns>
       public bool VersionUpdate(BLShared.UASVersions CurrentVersion)
        {
           try
           {
               // Only these two upgrade steps are handled here. Every other version is passed
               // straight to the data access layer.
               switch (CurrentVersion)
               {
                   case BLShared.UASVersions.Validate_Survey_Names_2009Sept15:
                       Validate_Survey_Names_2009Sept15();
                       break;
                   case BLShared.UASVersions.Add_and_Change_Columns_for_Accelero_Temp_Humidity_US_CategoryDetail_2012January17:
                       // For IXVILIO this version does nothing. It is not forwarded to the data
                       // access layer either.
                       if (this._surveyType == SurveyListTypes.Survey_GARRALIA270)
                           ReOrder_Survey_Items();
                       break;
                   default: _DataAccess.VersionUpdate(CurrentVersion); break;
               }
               return true;
           }
           catch (Exception ex)
           {
               throw new GARRALIAException(ex.Message, "SurveyListBusinessLogic", "VersionUpdate(Base_Classes.BLShared.UASVersions CurrentVersion)");
           }
        }
        #endregion

        #region "Validations"

        #region List Validations

        /// <summary>
        /// To validate the various fileds for the Survey List object
        /// </summary>
        /// <param name="CurrentList">The survey list to validate</param>
        /// <returns>if the validation was successful</returns>
        private bool ValidateListData(SurveyList CurrentList)
        {
            // ValidateSurveyName runs first and rewrites the name in place. The emptiness, length
            // and duplicate checks therefore all see the cleaned name, and that cleaned name is
            // what the caller saves. Its return value is ignored here because cleaning is silent
            // during normal entry.
            bool Valid = true;

            //Strip out invalid charactes
            ValidateSurveyName(CurrentList);

                //Check if the survey list name has been with all valid characters
            if (CurrentList.SurverListName == string.Empty)
            {
                // A name made only of characters that were stripped ends up empty and is rejected
                // here.
                MessageBox.Show(_ResManager.GetString("String13", BLShared.CurrentUICulture), _ResManager.GetString("String14", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Valid = false;
            }
            //Check if the survey is for a IXVILIO and has more then 12 characters then
           else if ((_surveyType == SurveyListTypes.Survey_IXVILIO) && ((CurrentList.SurverListName.Length > 12)))
            {
                // The checks form an else-if chain, so only the first failing rule is shown to the
                // user.
                MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture), _ResManager.GetString("String16", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Valid = false;
            }
            else if((_surveyType == SurveyListTypes.Survey_GARRALIA270) && (CurrentList.SurverListName.Length > 30))
            {  
                MessageBox.Show(_ResManager.GetString("String17", BLShared.CurrentUICulture), _ResManager.GetString("String18", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Valid = false;
            }
            //Check if a list exsits with the same name
            else if (_DataAccess.SurverListNameExsits(CurrentList, _CurrentMode))
            {
               // The duplicate check uses _CurrentMode, so callers must set NewEntry or EditEntry
               // before calling this method.
               MessageBox.Show(_ResManager.GetString("String19", BLShared.CurrentUICulture), _ResManager.GetString("String20", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Valid = false;
            }

            //Check if the survey is for a IXVILIO and its name is not only zeros
            if (_surveyType == SurveyListTypes.Survey_IXVILIO)
            {
                // The all-zeros rule runs only when the earlier checks passed, so the name is
                // never empty here. "000" is rejected. "0 0" and "010" are accepted because any
                // character other than '0' ends the check.
                if (Valid)
                {
                    bool OnlyDigits = true;
                    for (int i = 0; i < CurrentList.SurverListName.Length; i++)
                    {
                        //Check if any character is not a zero and break out of loop
                        if (CurrentList.SurverListName[i] != '0')
                        {
                            OnlyDigits = false;
                            break;
                        }
                    }
                    if (OnlyDigits)
                    {
                        MessageBox.Show(_ResManager.GetString("String21", BLShared.CurrentUICulture), _ResManager.GetString("String22", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Valid = false;
                    }
                }
            }
            return Valid;
        }

        #endregion

        #region List Items Validation

        /// <summary>
        /// To validate the various fields of the Surve lylist Item
        /// </summary>
        /// <param name="CurrentListItem">The item To Validate</param>
        /// <returns>If the validation was successful</returns>
        private bool ValidateListItemData(SurveyListItem CurrentListItem)
        {
            bool Valid = true;
            //Check if a item exsits with the same name
            if (_DataAccess.SurveyListItemExsits(CurrentListItem))
            {
                // An empty item name gets the generic duplicate message. Otherwise the name is
                // placed between two resource strings.
                if (CurrentListItem.TreeNodeName == string.Empty)
                    MessageBox.Show(_ResManager.GetString("String23", BLShared.CurrentUICulture), _ResManager.GetString("String24", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(_ResManager.GetString("String25", BLShared.CurrentUICulture) + CurrentListItem.TreeNodeName + _ResManager.GetString("String26", BLShared.CurrentUICulture), _ResManager.GetString("String24", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Valid = false;
            }

            return Valid;
        }

        /// <summary>
        /// To validate the various fields of the Surve lylist Item
        /// </summary>
        /// <param name="CurrentListItem">The item To Validate</param>
        /// <returns>If the validation was successful</returns>
        private bool ValidateListItemsData(int CurrentListID, string[] ListItemIDs)
        {
            // One message covers the whole batch. Any clash rejects every item in it, and nothing
            // is saved.
            bool Valid = true;
            //Check if a item exsits with the same name
            if (_DataAccess.SurveyListItemsExsits(CurrentListID, ListItemIDs))
            {
                MessageBox.Show(_ResManager.GetString("String23", BLShared.CurrentUICulture), _ResManager.GetString("String24", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Valid = false;
            }

            return Valid;
        }

        #endregion

        #endregion

        #region "Retrieval Methods"

        /// <summary>
        /// To retrive the entire survey including all measurement nodes for it
        /// </summary>
        /// <returns>The list of surveys</returns>
        public List<SurveyList> RetriveEntireSurveyList()
        {
            // Convert.ToInt32 on a null int? gets a boxed null and returns 0. A null root
            // therefore queries ID 0.
            return _DataAccess.RetrieveEntireSurvey(Convert.ToInt32(CurrentRootID), true);
        }

        /// <summary>
        /// To retrive the entire survey including all measurement nodes for it
        /// </summary>
        /// <returns>The list of surveys</returns>
        public List<SurveyList> RetriveEntireSurveyList(int DatabaseID)
        {
            return _DataAccess.RetrieveEntireSurvey(DatabaseID, true);
        }

        /// <summary>
        /// To retrieve a group of survey lists
        /// </summary>
        /// <param name="ListIDs">The list ids to retrieve</param>
        /// <returns>The list of survey lists</returns>
        public List<SurveyList> RetrieveSurveyLists(string[] ListIDs)
        {
            return _DataAccess.RetrieveSurveyLists(ListIDs);
        }

        /// <summary>
        /// To retrieve a group of survey lists by there item ids
        /// </summary>
        /// <param name="ListIDs">The list ids to retrieve</param>
        /// <returns>The list of survey lists</returns>
        public List<SurveyList> RetrieveSurveyListsByItems(string[] ListItemIDs)
        {
            return _DataAccess.RetrieveSurveyListsByListItems(ListItemIDs);
        }

        public List<SurveyListItem> RetrieveSurveyListsItemsByNodeIDs(List<string> IDs)
        {
            return _DataAccess.RetrieveSurveyListItemsByNodeIDs(IDs);
        }

        /// <summary>
        /// To retrieve the survey lists of the current node
        /// </summary>
        /// <returns>The list of survey lists</returns>
        public List<SurveyList> RetrieveSurveyLists()
        {
            return _DataAccess.RetrieveSurveyLists(Convert.ToInt32(CurrentRootID));
        }

        /// <summary>
        /// To retrieve a thrid of the current set of survey lists
        /// </summary>
        /// <param name="CurrentListID">The ID of the row to retrieve</param>
        /// <returns>The row of the list</returns>
        public SurveyList RetrieveSurveyList(int CurrentListID)
        {
            return _DataAccess.RetrieveSurveyList(CurrentListID);
        }

        /// <summary>
        /// To retrieve a specified list item
        /// </summary>
        /// <param name="CurrentListItemID">The ID of the survey list item</param>
        /// <returns>The survey list item</returns>
        public SurveyListItem RetrieveSurveyListItem(int CurrentListItemID)
        {
            return _DataAccess.RetrieveSurveyListItem(CurrentListItemID);
        }

        /// <summary>
        /// To return the items of a suvey lsit
        /// </summary>
        /// <param name="CurrentListID">The list to retrive the items for</param>
        /// <returns>The list of survey items</returns>
        public List<SurveyListItem> RetrieveSurveyListItems(int CurrentListID)
        {
            return _DataAccess.RetrieveSurveyListItems(CurrentListID, true);
        }

        #endregion

        #region "Save Methods"

        /// <summary>
        /// To save a new survey list
        /// </summary>
        /// <param name="SurveyListName">The survey list name to save</param>
        /// <returns>If the save was successfull</returns>
        public bool SaveSurveyList(string SurveyListName)
        {
            //Set the current mode to new
            _CurrentMode = BLShared.UIModes.NewEntry;

            //Create the survey data row
            SurveyList list = new SurveyList();
            // The list is tied to the database captured in the constructor, not the current one.
            list.RootID = CurrentRootID;
            list.SurverListName = SurveyListName;
            //Get the next List order
            list.ListOrder = _DataAccess.GetNextSurveyListOrder(Convert.ToInt32(CurrentRootID));

            //Validate it and save
            if (this.ValidateListData(list))
                return _DataAccess.SaveSurveyList(list);
            else
                return false;
        }

        /// <summary>
        /// To save a survey list item
        /// </summary>
        /// <param name="AttachedListID">The list ID this item belongs too</param>
        /// <param name="NodeID">The measurement node ID used for this list</param>
        /// <param name="CurrentListItemName">The surver list item name</param>
        /// <returns></returns>
        public bool SaveSurveyListItem(int AttachedListID, int NodeID, string CurrentListItemName)
        {
            SurveyListItem list_item = new SurveyListItem();
            list_item.SureveyListID = AttachedListID;
            list_item.TreeNodeID = NodeID;
            list_item.TreeNodeName = CurrentListItemName;
            //Get the next List item order
            list_item.ListItemOrder = _DataAccess.GetNextSurveyListItemOrder(AttachedListID);

            if (ValidateListItemData(list_item))
            {
                //full frame detect 2011 July 19
                if(_Type==SurveyListTypes.Survey_GARRALIA270)
                    ReOrderSurveyItem(list_item);
                return _DataAccess.SaveSurveyListItem(list_item);
            }
            else
                return false;
        }

        /// <summary>
        /// An extended measurement is moved ahead of its static counterpart in the same survey
        /// list. The counterpart is found under the same parent node using the mapped soft ID. It
        /// returns true only when a swap happened. The partner is saved here, but newItem is
        /// changed only in memory, so the caller must persist its order. It returns false when the
        /// node is not a MeasurementNode, the sensor is not extended, the soft ID is not in the
        /// table, or no partner exists.
        /// </summary>
        public bool ReOrderSurveyItem(SurveyListItem newItem)
        {
            bool wasUpdated = false;
            NodeBusinessLogic NodeManager = new NodeBusinessLogic();
            MeasurementNode node = NodeManager.RetrieveNode((int)newItem.TreeNodeID) as MeasurementNode;
            if (node == null)
                return false;
            // Only extended sensors are moved. Static items never trigger a swap themselves.
            if (!node.CategoryDetail.CategorySensor.IsExtended)
                return false;

            string oldSoftID;
            //Find the soft ID of the corresponding static measurement
            switch (node.CategoryDetail.CategorySensor.SoftID)
            {
                // Each extended soft ID on the left maps to the static soft ID it pairs with. Soft
                // IDs are compared as exact strings, so casing and the "0x" prefix must match
                // exactly.
                case "0x030A":
                case "0x040A":
                    oldSoftID = "0x020A";
                    break;
                case "0x0308":
                case "0x0408":
                    oldSoftID = "0x0208";
                    break;
                case "0x030B":
                    oldSoftID = "0x020B";
                    break;
                case "0x0311":
                case "0x0411":
                    oldSoftID = "0x0211";
                    break;
                case "0x0303":
                case "0x0403":
                    oldSoftID = "0x0203";
                    break;
                case "0x0302":
                case "0x0402":
                    oldSoftID = "0x0202";
                    break;
                case "0x0304":
                case "0x0404":
                    oldSoftID = "0x0204";
                    break;
                case "0x0305":
                case "0x0405":
                    oldSoftID = "0x0205";
                    break;
                case "0x0301":
                case "0x0401":
                    oldSoftID = "0x0201";
                    break;
                case "0x030C":
                case "0x040C":
                    oldSoftID = "0x020C";
                    break;
                case "0x030E":
                case "0x040E":
                    oldSoftID = "0x020E";
                    break;
                case "0x030F":
                case "0x040F":
                    oldSoftID = "0x020F";
                    break;
                case "0x0310":
                case "0x0410":
                    oldSoftID = "0x0210";
                    break;
                case "0x030D":
                case "0x040D":
                    oldSoftID = "0x020D";
                    break;
                case "0x0E01":
                    oldSoftID = "0x0C01";
                    break;
                case "0x0E02":
                    oldSoftID = "0x0C02";
                    break;
                default:
                    // An empty result means no static counterpart, and the item keeps its order.
                    oldSoftID = string.Empty;
                    break;
            }
            if (oldSoftID != string.Empty)
            {
                // SureveyListID and node.ParentID must have values here, because .Value throws
                // InvalidOperationException on null.
                SurveyListItem item = _DataAccess.RetreiveCorrespondingStaticSurveyItem(newItem.SureveyListID.Value, node.ParentID.Value, oldSoftID);
                if (item != null)
                {
                    // The comparison uses nullable ints, so if either order is null it is false
                    // and no swap happens. The swap happens only when the partner is earlier.
                    // Example: static at 3 and extended at 7 become extended at 3 and static at 7.
                    // An extended item already ahead is left alone.
                    if (item.ListItemOrder < newItem.ListItemOrder)
                    {
                        int temp = newItem.ListItemOrder.Value;
                        newItem.ListItemOrder = item.ListItemOrder;
                        wasUpdated = true;
                        item.ListItemOrder = temp;
                        _DataAccess.UpdateSurveyListItem(item);
                    }
                }
            }
            return wasUpdated;
        }

        /// <summary>
        /// To save a list of survey list items at a time
        /// </summary>
        /// <param name="AttachedListID">The list ID this item belongs too</param>
        /// <param name="NodeID">The measurement node ID used for this list</param>
        /// <param name="CurrentListItemName">The surver list item name</param>
        /// <returns></returns>
        public bool SaveSurveyListItemsForSurvey270(int AttachedListID, string[] ListItemIDs)
        {
            NodeBusinessLogic NodeManager = new NodeBusinessLogic();

            List<SurveyListItem> survey_ListItems = new List<SurveyListItem>();

            //Get the next List item order
            int? ListItemOrder = _DataAccess.GetNextSurveyListItemOrder(Convert.ToInt32(AttachedListID));

            for (int i = 0; i < ListItemIDs.Length; i++)
            {
                SurveyListItem list_item = new SurveyListItem();
                // Each ID must parse as an integer, or Convert.ToInt32 throws FormatException
                // before anything is validated or saved.
                NodeBase Node = NodeManager.RetrieveNode(Convert.ToInt32(ListItemIDs[i]));
                list_item.SureveyListID = AttachedListID;
                list_item.TreeNodeID = Node.NodeID;
                // The GARRALIA270 list uses NodeName, while the IXVILIO method uses NodeName170.
                list_item.TreeNodeName = Node.NodeName;
                list_item.ListItemOrder = ListItemOrder + i;
                survey_ListItems.Add(list_item);
            }

            if (ValidateListItemsData(AttachedListID, ListItemIDs))
            {
                // Reordering runs only after the whole batch has been saved. A swap can then touch
                // items from this batch or ones already in the list.
                if (_DataAccess.SaveSurveyListItems(survey_ListItems))
                {
                    //full frame detect 2011 July 19
                    for (int i = 0; i < survey_ListItems.Count; i++)
                    {
                        // This method applies the reorder without checking _Type, so callers
                        // choose it by instrument family.
                        if (ReOrderSurveyItem(survey_ListItems[i]))
                            _DataAccess.UpdateSurveyListItemOrder(survey_ListItems[i]);
                    }
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// To save a list of survey list items at a time
        /// </summary>
        /// <param name="AttachedListID">The list ID this item belongs too</param>
        /// <param name="NodeID">The measurement node ID used for this list</param>
        /// <param name="CurrentListItemName">The surver list item name</param>
        /// <returns></returns>
        public bool SaveSurveyListItemsForSurvey170(int AttachedListID, string[] ListItemIDs)
        {
            NodeBusinessLogic NodeManager = new NodeBusinessLogic();

            List<SurveyListItem> survey_ListItems = new List<SurveyListItem>();

            //Get the next List item order
            int? ListItemOrder = _DataAccess.GetNextSurveyListItemOrder(Convert.ToInt32(AttachedListID));

            for (int i = 0; i < ListItemIDs.Length; i++)
            {
                SurveyListItem list_item = new SurveyListItem();
                NodeBase Node = NodeManager.RetrieveNode(Convert.ToInt32(ListItemIDs[i]));
                list_item.SureveyListID = AttachedListID;
                list_item.TreeNodeID = Node.NodeID;
                list_item.TreeNodeName = Node.NodeName170;
                list_item.ListItemOrder = ListItemOrder + i;
                survey_ListItems.Add(list_item);
            }
         
            if (ValidateListItemsData(AttachedListID, ListItemIDs))
            {
                // No reorder is done for IXVILIO lists.
                return (_DataAccess.SaveSurveyListItems(survey_ListItems));
            }
            else
                return false;
        }

        /// <summary>
        /// To save a new survey list and return the saved entity
        /// </summary>
        /// <param name="SurveyListName">The survey list name to save</param>
        /// <returns>If the save was successfull</returns>
        public SurveyList SaveAndRetriveSurveyList(string SurveyListName)
        {
            //Set the current mode to new
            _CurrentMode = BLShared.UIModes.NewEntry;

            //Create the survey data row
            SurveyList list = new SurveyList();
            list.RootID = CurrentRootID;
            list.SurverListName = SurveyListName;
            //Get the next List order
            list.ListOrder = _DataAccess.GetNextSurveyListOrder(Convert.ToInt32(CurrentRootID));

            //Validate it and save
            if (this.ValidateListData(list))
                return _DataAccess.SaveAndRetriveSurveyList(list);
            else
                return null;
        }

        /// <summary>
        /// To update a survey list
        /// </summary>
        /// <param name="CurrentListID">The ID of the survey list</param>
        /// <param name="SurveyListName">The name of the surver list</param>
        /// <param name="ListOrder">The order of the survey list within a group of lists</param>
        /// <returns>If the update was successful</returns>
        public bool UpdateSurveyList(int CurrentListID, string SurveyListName, int ListOrder)
        {
            bool _UpdateSuccessful = false;
            //Set the current mode to edit
            _CurrentMode = BLShared.UIModes.EditEntry;

            SurveyList list = new SurveyList();
            list.SurverListID = CurrentListID;
            list.RootID = CurrentRootID;
            list.SurverListName = SurveyListName;
            list.ListOrder = ListOrder;

            //Validate it and save
            if (this.ValidateListData(list))
                _UpdateSuccessful = _DataAccess.UpdateSurveyList(list);

            return _UpdateSuccessful;
        }

        /// <summary>
        /// To update a survey list order
        /// </summary>
        /// <param name="surveylist">The lists to save</param>
        /// <returns>if the save was succesful</returns>
        public bool UpdateSurveyListOrder(List<SurveyList> CurrentLists)
        {
            return _DataAccess.UpdateSurveyListOrder(CurrentLists);
        }

        /// <summary>
        /// To update a survey list item order
        /// </summary>
        /// <param name="surveylist">The lists to save</param>
        /// <returns>if the save was succesful</returns>
        public bool UpdateSurveyListItemOrder(int CurrentListID, List<SurveyListItem> CurrentListItems)
        {
            bool _UpdateSuccessful = false;
 
                _UpdateSuccessful = _DataAccess.UpdateSurveyListItemOrder(CurrentListItems);

            return _UpdateSuccessful;
        }

  
        /// <summary>
        /// To update a survey list item
        /// </summary>
        /// <param name="CurrentListItemID">The ID of the survey list item</param>
        /// <param name="AttachedListID">The survey list it belongs to</param>
        /// <param name="NodeID">The ID of the measurement node</param>
        /// <param name="CurrentListItemName">The name of the list item</param>
        /// <returns>If the save was successful</returns>
        public bool UpdateSurveyListItem(int CurrentListItemID, int AttachedListID, int NodeID, string CurrentListItemName, int ListItemOrder)
        {
            SurveyListItem list_item = new SurveyListItem();
            list_item.SurveyListItemID = CurrentListItemID;
            list_item.SureveyListID = AttachedListID;
            list_item.TreeNodeID = NodeID;
            list_item.TreeNodeName = CurrentListItemName;
            list_item.ListItemOrder = ListItemOrder;
            if (ValidateListItemData(list_item))
            {
                return _DataAccess.UpdateSurveyListItem(list_item);
            }
            else
                return false;
        }

        /// <summary>
        /// To save a complete survey list, including its survey items
        /// </summary>
        /// <param name="CurrentSurvey">The survey list to save</param>
        /// <returns> If the save was successful</returns>
        public bool SaveEntireSurveyList(SurveyList CurrentSurvey)
        {
            // This skips name cleaning and validation, unlike SaveSurveyList.
            return _DataAccess.SaveEntireSurveyList(CurrentSurvey);
        }

        /// <summary>
        /// To restore an entire list
        /// </summary>
        /// <param name="SurveyLists">The list of lists to restore</param>
        /// <returns>If the save was successful</returns>
        public bool RestoreSurveyLists(List<SurveyList> SurveyLists, System.Data.IDbTransaction Trans, RentaZoClasses.Statistics Counter, bool UpdateIfExists)
        {
            //Restore all of the lists
            for (int i = 0; i < SurveyLists.Count; i++)
            {
                //Check if the list already exists
                if (_DataAccess.SurverListNameExsits(SurveyLists[i], BLShared.UIModes.NewEntry))
                {
                    //retrieve the existing list
                    SurveyList _ExistingSurvey = _DataAccess.RetrieveSurveyList(SurveyLists[i].SurverListName, Convert.ToInt32(SurveyLists[i].RootID));
                    //Set the new survey ID
                    SurveyLists[i].SurverListID = _ExistingSurvey.SurverListID;
                    //Update it, if desired
                    if (UpdateIfExists)
                        _DataAccess.UpdateEntireSurveyList(SurveyLists[i], Trans);
                }
                else
                {
                    _DataAccess.SaveEntireSurveyList(SurveyLists[i], Trans);
                    // Only newly inserted lists are counted. Lists that matched an existing one
                    // are not counted, even when they were updated.
                    Counter.NewSurveys++;
                }
            }

            // This always returns true. Failures from the data access layer show up only as
            // exceptions, so the caller can roll back Trans.
            return true;
        }

            #region "Delete Methods"

        /// <summary>
        /// To delete a survey list
        /// </summary>
        ///<param name="ListIDs">The survey list id to delete</param>
        /// <returns>If the deletion was successfull</returns>
        public bool DeleteSurveyLists(List<int> ListIDs)
        {
            bool _UpdateSucessful = false;

            // One confirmation covers the whole set. Answering No deletes nothing and returns
            // false. The return value is the result of the last DeleteSurveyList call in the loop.
            if ((MessageBox.Show(_ResManager.GetString("String27", BLShared.CurrentUICulture), _ResManager.GetString("String28", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                for (int i = 0; i < ListIDs.Count; i++)
                    _UpdateSucessful = _DataAccess.DeleteSurveyList(ListIDs[i]);
            }
            return _UpdateSucessful;
        }

        /// <summary>
        /// To delete a survey list
        /// </summary>
        ///<param name="CurrentListID">The survey list id to delete</param>
        /// <returns>If the deletion was successfull</returns>
        public bool DeleteSurveyList(int CurrentListID)
        {
            bool _UpdateSucessful = false;

            // Answering No deletes nothing and returns false.
            if ((MessageBox.Show(_ResManager.GetString("String29", BLShared.CurrentUICulture), _ResManager.GetString("String30", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                if (_Type == SurveyListTypes.Survey_IXVILIO)
                {
                    if (_LogManager.IsLogRecordExists(CurrentListID))
                        _UpdateSucessful = _DataAccess.DeleteSurveyList(CurrentListID);
                    else
                        _UpdateSucessful = _DataAccess.DeleteSurveyList(CurrentListID);
                }
                else
                    _UpdateSucessful = _DataAccess.DeleteSurveyList(CurrentListID);
            }
            return _UpdateSucessful;
        }

        /// <summary>
        /// To pass a list of survey items to delete
        /// </summary>
        /// <param name="CurrentListItemIDs">The survey item ids to delete</param>
        /// <returns></returns>
        public bool DeleteSurveyListItem(List<int> CurrentListItemIDs)
        {
            bool _UpdateSucessful = false;

            // An empty ID list returns false without asking.
            if ((CurrentListItemIDs.Count > 0) && (MessageBox.Show(_ResManager.GetString("String31", BLShared.CurrentUICulture), _ResManager.GetString("String30", BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                if (_Type == SurveyListTypes.Survey_IXVILIO)
                {
                    for (int x = 0; x < CurrentListItemIDs.Count; x++)
                    {
                        if (_LogManager.IsLogItemRecordExists(CurrentListItemIDs[x]))
                        {
                            // OR-ing the results makes the method return true if at least one item
                            // was deleted.
                            _UpdateSucessful = _UpdateSucessful | _DataAccess.DeleteSurveyListItem(CurrentListItemIDs[x]);
                        }
                        else
                            _UpdateSucessful = _UpdateSucessful | _DataAccess.DeleteSurveyListItem(CurrentListItemIDs[x]);
                    }
                }
                else
                {
                    for (int x = 0; x < CurrentListItemIDs.Count; x++)
                        _UpdateSucessful = _UpdateSucessful | _DataAccess.DeleteSurveyListItem(CurrentListItemIDs[x]);
                }
            }
            return _UpdateSucessful;
        }
        #endregion

            #region "Copy\Cut\Paste Methods"

        /// <summary>
        /// To paste a survey list item
        /// </summary>
        /// <param name="ListItemID">The survey list item to paste</param>
        /// <param name="AttachedListID">The survey list to attach it too</param>
        /// <param name="CopyType">The copy\cut type</param>
        /// <returns></returns>
        public bool PasteSurveyListItem(int ListItemID, int AttachedListID, NodeBusinessLogic.CopyTypes CopyType)
        {
            bool _UpdateSucessful = false;

            // Any copy type other than Cut or Copy returns false and changes nothing.
            if (CopyType.Equals(NodeBusinessLogic.CopyTypes.Cut))
            {
                _UpdateSucessful = CutPasteSurveyListItem(ListItemID, AttachedListID);
            }
            else if (CopyType.Equals(NodeBusinessLogic.CopyTypes.Copy))
            {
                _UpdateSucessful = CopyPasteSurveyListItem(ListItemID, AttachedListID);
            }

            return _UpdateSucessful;
        }

        /// <summary>
        /// To copying passing a survey list item
        /// </summary>
        /// <param name="ListItemID">The survey list item to paste</param>
        /// <param name="AttachedListID">The survey list to attach it too</param>
        /// <returns></returns>
        private bool CopyPasteSurveyListItem(int ListItemID, int AttachedListID)
        {
            bool CopyIsSuccessful = false;

            SurveyListItem list_item = _DataAccess.RetrieveSurveyListItem(ListItemID);

            // The item keeps its node and name and is appended at the end of the target list. No
            // GARRALIA270 reorder is applied on paste.
            list_item.SureveyListID = AttachedListID;
            list_item.ListItemOrder = _DataAccess.GetNextSurveyListItemOrder(AttachedListID);

            if (this.ValidateListItemData(list_item))
            {
                CopyIsSuccessful = _DataAccess.SaveSurveyListItem(list_item);
            }

            return CopyIsSuccessful;

        }

      /// <summary>
        /// To Cuting passing a survey list item
        /// </summary>
        /// <param name="ListItemID">The survey list item to paste</param>
        /// <param name="AttachedListID">The survey list to attach it too</param>
        /// <returns></returns>
        private bool CutPasteSurveyListItem(int ListItemID, int AttachedListID)
        {
            bool CutIsSucessful = false;

            SurveyListItem list_item = _DataAccess.RetrieveSurveyListItem(ListItemID);

            //Check if the operation is simply a cut and paste to itself and exit if it is true
            int Old_SurverListID = Convert.ToInt32(list_item.SureveyListID);
            // Cutting onto the same list returns true and keeps the current order, instead of
            // moving the item to the end.
            if (Old_SurverListID == AttachedListID)
                return true;

            // The existing row is moved through an update, so its item ID stays the same. The new
            // order is the end of the target list.
            list_item.SureveyListID = AttachedListID;
            list_item.ListItemOrder = _DataAccess.GetNextSurveyListItemOrder(AttachedListID);

            if (this.ValidateListItemData(list_item))
            {
                CutIsSucessful = _DataAccess.UpdateSurveyListItem(list_item);
            }

            return CutIsSucessful;

        }

        #endregion
        #endregion

        #region BulkCheck

        /// <summary>
        /// Method to clean the invalid characters from the survey list names
        /// </summary>
        /// <param name="List"> What are all the lists</param>
        public void ValidateSurveyName(List<SurveyList> Lists)
        {
            try
            {
                // Names are cleaned in place on the objects passed in. The changed flags are
                // discarded.
                for (int i = 0; i < Lists.Count; i++)
                {
                    ValidateSurveyName(Lists[i]);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SurveyListBusinessLogic", "ValidateSurveyName(List<SurveyList> List)");
            }
        }

        /// <summary>
        /// Method to clean the invalid characters from a survey list name
        /// </summary>
        /// <param name="List"> The list to check</param>
        public bool ValidateSurveyName(SurveyList List)
        {
            try
            {
                // A null list returns false, the same as "unchanged".
                if (List == null)
                    return false;

                bool HasBadCharacters = false;
                bool _IsChanged = false;
                string _CleanSurveyListName = string.Empty;
                char[] ListNameChars = List.SurverListName.ToCharArray();
                for (int i = 0; i < ListNameChars.Length; i++)
                {
                    // The full code point of each character is used, so any character outside
                    // the allowed range is stripped.
                    int _CleanSurveyListNameCharasInt = Convert.ToInt32(ListNameChars[i]);

                    if (_Type == SurveyListTypes.Survey_GARRALIA270)
                    {
                        //- for GARRALIA 270/GARRALIA155, valid chars 0x20 - 0x7E
                        if ((_CleanSurveyListNameCharasInt >= 32 && _CleanSurveyListNameCharasInt <= 126))
                            _CleanSurveyListName += ListNameChars[i].ToString();
                        else
                            _IsChanged = true;
                    }
                    else if (_Type == SurveyListTypes.Survey_IXVILIO)
                    {
                        //Changing lower case letters to upper case
                        if (_CleanSurveyListNameCharasInt >= 97 && _CleanSurveyListNameCharasInt <= 122)
                        {
                            // Lowercase ASCII is shifted to uppercase by 32, so 'a' (97) becomes
                            // 'A' (65). A case change alone counts as a change.
                            _CleanSurveyListNameCharasInt -= 32;
                            ListNameChars[i] = Convert.ToChar(_CleanSurveyListNameCharasInt);
                            _IsChanged = true;
                        }

                        //- for GARRALIA 170, valid chars 'A' - 'Z', '0' - '9',and space.
                        if ((_CleanSurveyListNameCharasInt >= 65 && _CleanSurveyListNameCharasInt <= 90) ||
                               (_CleanSurveyListNameCharasInt >= 48 && _CleanSurveyListNameCharasInt <= 57) ||
                               (_CleanSurveyListNameCharasInt == 32))
                            _CleanSurveyListName += ListNameChars[i].ToString();
                        else
                            _IsChanged = true;
                    }
                }

                if (_IsChanged)
                {
                    // The log records the name before cleaning, because SurverListName is
                    // overwritten only after this line.
                    Log.Instance.LogMsg("Invalid character removed from list id=" + List.SurverListID.ToString() + " and list name =" + List.SurverListName + " and new list name=" + _CleanSurveyListName, Log.Level.Warning);
                    HasBadCharacters = true;
                }

                // The name is always reassigned, even when nothing changed.
                List.SurverListName = _CleanSurveyListName;
                return HasBadCharacters;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SurveyListBusinessLogic", "ValidateSurveyName(List<SurveyList> List)");
            }
        }

        /// <summary>
        /// Method to check what are the dupplicate surveylist names
        /// </summary>
        /// <param name="List"> What are all the lists</param>
        public List<string> CheckDupplicateItems(List<SurveyList> Lists)
        {
            try
            {
                List<string> _IdsOfDupplicateNames = new List<string>();

                for (int i = 0; i < Lists.Count; i++)
                {
                    // Duplicates are checked within each list only. The same item name in two
                    // different lists is not reported.
                    CheckDupplicateItems(Lists[i].SurveyListItems, ref _IdsOfDupplicateNames);
                }
                return _IdsOfDupplicateNames;
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SurveyListBusinessLogic", "CheckDupplicateItems(List<SurveyList> Lists)");
            }
        }

        /// <summary>
        /// Method to check what are the dupplicate surveyitem names
        /// </summary>
        /// <param name="List"> What are all the lists</param>
        public void CheckDupplicateItems(List<SurveyListItem> ListItems, ref List<string> _IdsOfDupplicateNames)
        {
            try
            {
                for (int i = 0; i < ListItems.Count; i++)
                {
                    for (int j = 0; j < ListItems.Count; j++)
                    {
                        // Names are compared with ordinal, case-sensitive ==, and empty names
                        // match each other. Each item's ID is added once for every other item that
                        // shares its name. Example: two "A" items give 2 entries, and three give
                        // 6, with each ID appearing twice.
                        if ((ListItems[i].TreeNodeName == ListItems[j].TreeNodeName) && (i != j))
                            _IdsOfDupplicateNames.Add(ListItems[i].SurveyListItemID.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "SurveyListBusinessLogic", "CheckDupplicateItems(List<SurveyList> Lists)");
            }
        }

        #endregion
    }
        #endregion
}
