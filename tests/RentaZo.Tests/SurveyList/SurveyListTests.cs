using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Node;
using RentaZo.SurveyList;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using Xunit;
using TreeNode = RentaZo.Node.TreeNode;

namespace RentaZo.Tests.SurveyLists
{
    [Collection("Database")]
    public class SurveyListTests
    {
        [Fact]
        public void AListCreatedInTheDialogTakesThePointsAndIsRenamedInTheDialog()
        {
            TreeNode pump = NewMachine();
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            MeasurementNode driveEnd = nodes.SaveAndRetrieveCategory("Drive end", (int)pump.NodeID, "0x0201", null, null, null, null, null);
            MeasurementNode freeEnd = nodes.SaveAndRetrieveCategory("Free end", (int)pump.NodeID, "0x0202", null, null, null, null, null); // one point per sensor

            // Explorer bar "attach to new list": the dialog saves the list, the caller adds the points to LastSavedListID.
            int listID = SaveInDialog(new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270), null, "Route A");
            SurveyListBusinessLogic lists = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270);
            Assert.True(lists.SaveSurveyListItemsForSurvey270(listID, new[] { driveEnd.NodeID.ToString(), freeEnd.NodeID.ToString() }));

            List<SurveyListItem> items = lists.RetrieveSurveyListItems(listID);
            Assert.Equal(new[] { "Drive end", "Free end" }, items.Select(i => i.TreeNodeName));
            Assert.Equal(new[] { driveEnd.NodeID, freeEnd.NodeID }, items.Select(i => i.TreeNodeID));

            // List menu "edit": the dialog shows the stored name and saves the new one under the same ID.
            Assert.Equal(listID, SaveInDialog(new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270, BLShared.UIModes.EditEntry, listID), "Route A", "Route B"));
            Assert.Equal(new[] { "Route B" }, lists.RetrieveSurveyLists().Select(l => l.SurverListName));
            Assert.Equal(2, lists.RetrieveSurveyListItems(listID).Count);
        }

        [Fact]
        public void AnIxvilioSurveyIsStoredInCapitalsAndTakesTheMachine()
        {
            TreeNode pump = NewMachine();

            int surveyID = SaveInDialog(new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO), null, "route 7");
            SurveyListBusinessLogic surveys = new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO);
            Assert.Equal("ROUTE 7", surveys.RetrieveSurveyList(surveyID).SurverListName);

            // IXVILIO surveys hold machines, named by their GARRALIA170 name.
            Assert.True(surveys.SaveSurveyListItemsForSurvey170(surveyID, new[] { pump.NodeID.ToString() }));
            Assert.Equal("PUMP1", surveys.RetrieveSurveyListItems(surveyID).Single().TreeNodeName);
        }

        [Fact]
        public void ALetterTheDeviceCannotShowIsDroppedFromTheSurveyName()
        {
            NewMachine();

            // A Hangul letter (above U+7FFF) is stripped like any other letter outside A-Z, 0-9 and space.
            int surveyID = SaveInDialog(new frmSurveyList(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO), null, "route 8\uD55C");
            Assert.Equal("ROUTE 8", new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO).RetrieveSurveyList(surveyID).SurverListName);
        }

        [Fact]
        public void NoListIDsGiveNoLists()
        {
            ProgramDatabase.Open();
            Assert.Empty(new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_GARRALIA270).RetrieveSurveyLists(new string[0]));
            Assert.Empty(new SurveyListBusinessLogic(SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO).RetrieveSurveyLists(new string[0]));
        }

        /// <summary>
        /// Types the name into the dialog and presses Save, as the user does; returns LastSavedListID.
        /// </summary>
        private static int SaveInDialog(frmSurveyList Dialog, string ShownName, string NewName)
        {
            using (Dialog)
            {
                Dialog.Show();
                TextBox name = (TextBox)Dialog.Controls.Find("txtListName", true).Single();
                if (ShownName != null)
                    Assert.Equal(ShownName, name.Text);
                name.Text = NewName;
                ((Button)Dialog.Controls.Find("cmdSave", true).Single()).PerformClick();
                Assert.Equal(BLShared.UIStatus.Completted, Dialog.CurrentStatus);
                return (int)Dialog.LastSavedListID;
            }
        }

        /// <summary>
        /// A plant of its own in the program database, opened as the current database, with one machine.
        /// </summary>
        private static TreeNode NewMachine()
        {
            DatabaseNode plant = ProgramDatabase.NewPlant(); // lists belong to the open database
            return new NodeBusinessLogic().SaveAndRetrieveTreeNode((int)plant.NodeID, "Pump 1", "PUMP1", new List<SysImage>(), null);
        }
    }
}
