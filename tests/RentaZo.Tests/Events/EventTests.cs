using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using RentaZo.Base_Classes;
using RentaZo.Event;
using RentaZo.Node;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using RentaZo.Views.Event;
using Xunit;

namespace RentaZo.Tests.Events
{
    /// <summary>
    /// Runs in the shared database collection, never in parallel with the other database tests.
    /// </summary>
    [Collection("Database")]
    public class EventTests
    {
        [Fact]
        public void AnEventAddedToAMachineIsListedInTheEventGrid()
        {
            int plantID = (int)ProgramDatabase.NewPlant().NodeID;
            int pumpID = (int)new NodeBusinessLogic().SaveAndRetrieveTreeNode(plantID, "Pump 1", "PUMP1", new List<SysImage>(), null).NodeID;
            DateTime when = new DateTime(2024, 4, 2, 14, 30, 0);

            // Tree context menu "Event" on the machine: date and text entered, saved.
            using (frmEvent form = new frmEvent(BLShared.UIModes.NewEntry, pumpID))
            {
                form.Show();
                ((UltraDateTimeEditor)form.Controls.Find("dtpEventDate", true).Single()).Value = when;
                // The spaces around the text are entered on purpose; the listed description is
                // expected without them.
                form.Controls.Find("txtDescription", true).Single().Text = "  Bearing greased  ";
                ((Button)form.Controls.Find("cmdSave", true).Single()).PerformClick();
                Assert.Equal(BLShared.UIStatus.Completted, form.CurrentStatus);
            }

            // MainForm.LoadEvents for the machine.
            EventView listed = new EventBusinessLogic().RetrieveEventViews(pumpID).Single();
            Assert.Equal("Bearing greased", listed.EventDescription);
            // The listed date is the short date in the PC culture, with the time left out; the
            // full value is checked through RetrieveEvent.
            Assert.Equal(string.Format(BLShared.PCCulture, "{0:d}", when), listed.EventDateTime);
            Assert.Equal(when, new EventBusinessLogic().RetrieveEvent((int)listed.EventID).EventDateTime);
        }

        [Fact]
        public void AnEventAddedAndEditedInItsFormKeepsTheSecondsOfItsTime()
        {
            int plantID = (int)ProgramDatabase.NewPlant().NodeID;
            int pumpID = (int)new NodeBusinessLogic().SaveAndRetrieveTreeNode(plantID, "Pump 1", "PUMP1", new List<SysImage>(), null).NodeID;

            // Tree context menu "Event": a new event defaults to the current time, seconds included.
            DateTime added = new DateTime(2024, 4, 2, 14, 30, 25);
            SaveInEventForm(new frmEvent(BLShared.UIModes.NewEntry, pumpID), added, "Bearing greased");
            int eventID = (int)new EventBusinessLogic().RetrieveEventViews(pumpID).Single().EventID;
            Assert.Equal(added, new EventBusinessLogic().RetrieveEvent(eventID).EventDateTime);

            // Event grid "Edit": the time changed and saved again.
            DateTime edited = new DateTime(2024, 4, 3, 9, 15, 40);
            // Edit mode takes the event's ID; the new time again has seconds (40).
            SaveInEventForm(new frmEvent(BLShared.UIModes.EditEntry, pumpID, eventID), edited, "Bearing greased again");
            Assert.Equal(edited, new EventBusinessLogic().RetrieveEvent(eventID).EventDateTime);
        }

        private static void SaveInEventForm(frmEvent Form, DateTime When, string Description)
        {
            // The form passed in is disposed here; callers pass a new form and do not use it
            // afterwards.
            using (Form)
            {
                Form.Show();
                ((UltraDateTimeEditor)Form.Controls.Find("dtpEventDate", true).Single()).Value = When;
                Form.Controls.Find("txtDescription", true).Single().Text = Description;
                ((Button)Form.Controls.Find("cmdSave", true).Single()).PerformClick();
                Assert.Equal(BLShared.UIStatus.Completted, Form.CurrentStatus);
            }
        }
    }
}
