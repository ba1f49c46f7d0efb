using System;
using System.Collections.Generic;
using RentaZo.Database;
using static RentaZo.Base_Classes.BLShared;
using System.Data;

namespace RentaZo.SurveyList
{
    /// <summary>
    /// Abstract storage contract for survey lists and their items. Callers hold this type, and a
    /// subclass supplies the database work.
    /// </summary>
    public abstract class SurverListDataAccess: DataAccess
    {
        /// <summary>
        /// Creates database objects.
        /// </summary>
        /// <returns></returns>
        public abstract bool CreateDatabaseObjects();
        /// <summary>
        /// Versions the update.
        /// </summary>
        /// <param name="CurrentVersion">The current version.</param>
        /// <returns></returns>
        public abstract bool VersionUpdate(UASVersions CurrentVersion);
        /// <summary>
        /// Saves the survey list.
        /// </summary>
        /// <param name="CurrentList">The current list.</param>
        /// <returns></returns>
        public abstract bool SaveSurveyList(SurveyList CurrentList);
        /// <summary>
        /// Saves the and retrive survey list.
        /// </summary>
        /// <param name="CurrentList">The current list.</param>
        /// <returns></returns>
        public abstract SurveyList SaveAndRetriveSurveyList(SurveyList CurrentList);
        /// <summary>
        /// Updates the survey list.
        /// </summary>
        /// <param name="CurrentList">The current list.</param>
        /// <returns></returns>
        public abstract bool UpdateSurveyList(SurveyList CurrentList);
        /// <summary>
        /// Deletes the survey list.
        /// </summary>
        /// <param name="CurrentListID">The current list ID.</param>
        /// <returns></returns>
        public abstract bool DeleteSurveyList(int CurrentListID);
        /// <summary>
        /// Saves the survey list item.
        /// </summary>
        /// <param name="CurrentListItem">The current list item.</param>
        /// <returns></returns>
        public abstract bool SaveSurveyListItem(SurveyListItem CurrentListItem);
        /// <summary>
        /// Saves the survey list items.
        /// </summary>
        /// <param name="CurrentListItems">The current list items.</param>
        /// <returns></returns>
        public abstract bool SaveSurveyListItems(List<SurveyListItem> CurrentListItems);
        /// <summary>
        /// Saves the survey list items.
        /// </summary>
        /// <param name="CurrentListID">The current list ID.</param>
        /// <param name="CurrentListItems">The current list items.</param>
        /// <param name="Trans">The trans.</param>
        /// <returns></returns>
        public abstract bool SaveSurveyListItems(int CurrentListID, List<SurveyListItem> CurrentListItems, IDbTransaction Trans);
        /// <summary>
        /// Updates the survey list item.
        /// </summary>
        /// <param name="CurrentListItem">The current list item.</param>
        /// <returns></returns>
        public abstract bool UpdateSurveyListItem(SurveyListItem CurrentListItem);
        /// <summary>
        /// Updates the survey list items.
        /// </summary>
        /// <param name="CurrentListID">The current list ID.</param>
        /// <param name="CurrentListItems">The current list items.</param>
        /// <param name="Trans">The trans.</param>
        /// <returns></returns>
        public abstract bool UpdateSurveyListItems(int CurrentListID, List<SurveyListItem> CurrentListItems, IDbTransaction Trans);
        /// <summary>
        /// Deletes the survey list item.
        /// </summary>
        /// <param name="CurrentListItemID">The current list item ID.</param>
        /// <returns></returns>
        public abstract bool DeleteSurveyListItem(int CurrentListItemID);
        /// <summary>
        /// Saves the entire survey list.
        /// </summary>
        /// <param name="CurrentList">The current list.</param>
        /// <returns></returns>
        public abstract bool SaveEntireSurveyList(SurveyList CurrentList);
        /// <summary>
        /// Updates the entire survey list.
        /// </summary>
        /// <param name="CurrentList">The current list.</param>
        /// <returns></returns>
        public abstract bool UpdateEntireSurveyList(SurveyList CurrentList);
        /// <summary>
        /// Saves the entire survey list.
        /// </summary>
        /// <param name="CurrentList">The current list.</param>
        /// <param name="Trans">The trans.</param>
        /// <returns></returns>
        public abstract bool SaveEntireSurveyList(SurveyList CurrentList, IDbTransaction Trans);
        /// <summary>
        /// Updates the entire survey list.
        /// </summary>
        /// <param name="CurrentList">The current list.</param>
        /// <param name="Trans">The trans.</param>
        /// <returns></returns>
        public abstract bool UpdateEntireSurveyList(SurveyList CurrentList, IDbTransaction Trans);
        /// <summary>
        /// Retrieves the entire survey.
        /// </summary>
        /// <param name="CurrentRootID">The current root ID.</param>
        /// <param name="usingNodeName170">if set to <c>true</c> [using node name170].</param>
        /// <returns></returns>
        public abstract List<SurveyList> RetrieveEntireSurvey(int CurrentRootID, bool usingNodeName170);
        /// <summary>
        /// Retrieves the survey lists.
        /// </summary>
        /// <param name="CurrentRootID">The current root ID.</param>
        /// <returns></returns>
        public abstract List<SurveyList> RetrieveSurveyLists(int CurrentRootID);
        /// <summary>
        /// Retrieves the survey lists.
        /// </summary>
        /// <param name="ListIDs">The list IDs.</param>
        /// <returns></returns>
        public abstract List<SurveyList> RetrieveSurveyLists(String[] ListIDs);
        /// <summary>
        /// Retrieves the survey lists by list items.
        /// </summary>
        /// <param name="ListItemIDs">The list item IDs.</param>
        /// <returns></returns>
        public abstract List<SurveyList> RetrieveSurveyListsByListItems(String[] ListItemIDs);
        /// <summary>
        /// Retrieves the survey list.
        /// </summary>
        /// <param name="CurrentListID">The current list ID.</param>
        /// <returns></returns>
        public abstract SurveyList RetrieveSurveyList(int CurrentListID);
        /// <summary>
        /// Retrieves the survey list.
        /// </summary>
        /// <param name="SurveyListName">Name of the survey list.</param>
        /// <param name="CurrentRootID">The current root ID.</param>
        /// <returns></returns>
        public abstract SurveyList RetrieveSurveyList(String SurveyListName, int CurrentRootID);
        /// <summary>
        /// Retrieves the survey list item.
        /// </summary>
        /// <param name="CurrentListItemID">The current list item ID.</param>
        /// <returns></returns>
        public abstract SurveyListItem RetrieveSurveyListItem(int CurrentListItemID);
        /// <summary>
        /// Retrieves the survey list items.
        /// </summary>
        /// <param name="CurrentListID">The current list ID.</param>
        /// <param name="usingNodeNamde170">if set to <c>true</c> [using node namde170].</param>
        /// <returns></returns>
        public abstract List<SurveyListItem> RetrieveSurveyListItems(int CurrentListID, bool usingNodeNamde170);
        /// <summary>
        /// Retrieves the survey list items by node I ds.
        /// </summary>
        /// <param name="NodeIDs">The node I ds.</param>
        /// <returns></returns>
        public abstract List<SurveyListItem> RetrieveSurveyListItemsByNodeIDs(List<String> NodeIDs);
        /// <summary>
        /// Retrieves the survey list items.
        /// </summary>
        /// <returns></returns>
        public abstract List<SurveyListItem> RetrieveSurveyListItems();
        /// <summary>
        /// Surveys the name of the list exsits.
        /// </summary>
        /// <param name="CurrentList">The current list.</param>
        /// <param name="CurrentMode">The current mode.</param>
        /// <returns></returns>
        public abstract Boolean SurverListNameExsits(SurveyList CurrentList, UIModes CurrentMode);
        /// <summary>
        /// Surveys the list item exsits.
        /// </summary>
        /// <param name="CurrentListItem">The current list item.</param>
        /// <returns></returns>
        public abstract Boolean SurveyListItemExsits(SurveyListItem CurrentListItem);
        /// <summary>
        /// Surveys the list items exsits.
        /// </summary>
        /// <param name="CurrentListID">The current list ID.</param>
        /// <param name="ListItemIDs">The list item I ds.</param>
        /// <returns></returns>
        public abstract Boolean SurveyListItemsExsits(int CurrentListID, String[] ListItemIDs);
        /// <summary>
        /// Gets the next survey list order.
        /// </summary>
        /// <param name="CurrentRootID">The current root ID.</param>
        /// <returns></returns>
        public abstract Nullable<int> GetNextSurveyListOrder(int CurrentRootID);
        /// <summary>
        /// Gets the next survey list item order.
        /// </summary>
        /// <param name="CurrentListID">The current list ID.</param>
        /// <returns></returns>
        public abstract Nullable<int> GetNextSurveyListItemOrder(int CurrentListID);
        /// <summary>
        /// Updates the survey list order.
        /// </summary>
        /// <param name="CurrentLists">The current lists.</param>
        /// <returns></returns>
        public abstract Boolean UpdateSurveyListOrder(List<SurveyList> CurrentLists);
        /// <summary>
        /// Updates the survey list item order.
        /// </summary>
        /// <param name="CurrentListItems">The current list items.</param>
        /// <returns></returns>
        public abstract Boolean UpdateSurveyListItemOrder(List<SurveyListItem> CurrentListItems);
        /// <summary>
        /// Updates the survey list item order.
        /// </summary>
        /// <param name="surveyListItem">The survey list item.</param>
        /// <returns></returns>
        public abstract Boolean UpdateSurveyListItemOrder(SurveyListItem surveyListItem);
        /// <summary>
        /// Retreives the corresponding static survey item.
        /// </summary>
        /// <param name="surveyListId">The survey list id.</param>
        /// <param name="nodeParentID">The node parent ID.</param>
        /// <param name="staticSoftID">The static soft ID.</param>
        /// <returns></returns>
        public abstract SurveyListItem RetreiveCorrespondingStaticSurveyItem(Int32 surveyListId, Int32 nodeParentID, String staticSoftID);

    }
}
