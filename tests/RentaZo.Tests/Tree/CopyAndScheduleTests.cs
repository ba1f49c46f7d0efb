using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using RentaZo.Base_Classes;
using RentaZo.Measurement;
using RentaZo.Node;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using RentaZo.Views.TreeView;
using Xunit;

namespace RentaZo.Tests.Tree
{
    /// <summary>Copy with data and paste (MainForm's path), frmCategoryIntervel and frmToDoList, on "Plant/Pump 1".</summary>
    [Collection("Database")]
    public class CopyAndScheduleTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own plant.
        /// </summary>
        private readonly NodeBusinessLogic Nodes = new NodeBusinessLogic();
        private readonly int PlantID = (int)ProgramDatabase.NewPlant().NodeID;
        /// <summary>
        /// PumpID stays 0 until the first Point call creates the machine.
        /// </summary>
        private int PumpID;

        [Fact]
        public void AMachineCopiedWithDataIsPastedWithItsPointAndMeasurement()
        {
            Point("Shaft", "0x0801", DateTime.Now.AddDays(-3));
            // "Copy all" on the machine (level 1, points one level deeper), "Paste" on the plant (level 0).
            DataTransfer.Instance.PrepareDataForPaste(PumpID, 2, NodeBusinessLogic.TreeNodeTypes.Category, NodeBusinessLogic.CopyTypes.Copy);
            // The copied machine may be pasted on the plant.
            Assert.True(DataTransfer.Instance.IsValidPaste(0, PlantID));
            DataTransfer.Instance.Paste(PlantID, PlantID);
            // DataTransfer.Instance is shared, so the prepared copy is cleared before later tests
            // run.
            DataTransfer.Instance.Clean();

            // The copy is the plant's other machine. It must get a name different from "Pump 1".
            NodeBase copy = Nodes.RetrieveEntireDatabase(PlantID).ChildNodes.Single(m => m.NodeID != PumpID);
            Assert.NotEqual("Pump 1", copy.NodeName);
            NodeBase copiedShaft = copy.ChildNodes.Single(p => p.NodeName == "Shaft");
            // The copied point keeps the reading of 1500.
            Assert.Equal(1500, new MeasurementBusinessLogic((int)copiedShaft.NodeID).RetrieveLastMeasurement().MeasuredPrimeValue);
        }

        [Fact]
        public void AnIntervalSetForTheSelectedPointsMakesThePointMeasuredTooLongAgoOverdue()
        {
            // With a 2-day interval, a point measured 3 days ago was due a day ago, and one
            // measured 1 day ago is due tomorrow.
            MeasurementNode late = Point("Late", "0x0801", DateTime.Now.AddDays(-3));
            MeasurementNode recent = Point("Recent", "0x0802", DateTime.Now.AddDays(-1));
            // This fills NodeBusinessLogic.TreeNodes, which IsOverdue reads below.
            Nodes.FillNodeList(PlantID);

            // Explorer bar "Set interval" on both points: every 2 days, due 2 days after the last measurement.
            CategoryDetail chosen;
            using (frmCategoryIntervel form = new frmCategoryIntervel())
            {
                form.Show();
                ((UltraNumericEditor)form.Controls.Find("txtIntervel", true)[0]).Value = 2;
                ((UltraComboEditor)form.Controls.Find("cmbIntervelType", true)[0]).Value = (int)NodeBusinessLogic.CategoryIntervels.Day;
                ((Button)form.Controls.Find("cmdSetIntervel", true)[0]).PerformClick();
                // The chosen detail is read before the form is disposed.
                chosen = form.CurrentCategoryDetail;
            }
            // The points are passed as string IDs.
            Assert.True(Nodes.UpdateCategoryIntervels(Convert.ToInt32(chosen.CategoryIntervel), chosen.IntervelType, new List<string> { "" + late.NodeID, "" + recent.NodeID }));
            Assert.Equal(2, Nodes.RetrieveCategory((int)recent.NodeID).CategoryDetail.CategoryIntervel);
            Assert.True(NodeBusinessLogic.IsOverdue((CategoryView)NodeBusinessLogic.TreeNodes[(int)late.NodeID]));
            Assert.False(NodeBusinessLogic.IsOverdue((CategoryView)NodeBusinessLogic.TreeNodes[(int)recent.NodeID]));
        }

        [Fact]
        public void TheToDoListOfTheWeekShowsThePointDueNowOnly()
        {
            DateTime measured = DateTime.Now.AddHours(-1);
            // Measured an hour ago on an hourly interval, this point is due now.
            MeasurementNode hourly = Point("Hourly", "0x0801", measured);
            Nodes.UpdateCategoryIntervels(1, NodeBusinessLogic.CategoryIntervels.Hour, new List<string> { "" + hourly.NodeID });
            // The quarterly point is due three months from now, outside the current week.
            MeasurementNode quarterly = Point("Quarterly", "0x0802", DateTime.Now);
            Nodes.UpdateCategoryIntervels(3, NodeBusinessLogic.CategoryIntervels.Month, new List<string> { "" + quarterly.NodeID });

            // List > To do, period "current week".
            using (frmToDoList form = new frmToDoList())
            {
                form.Show();
                ((UltraComboEditor)form.Controls.Find("cmbPeriods", true)[0]).Value = (int)NodeBusinessLogic.ToDOPeriods.Current_Week;
                UltraListView list = (UltraListView)form.Controls.Find("ulvCategoryAlarms", true)[0];
                Assert.Equal(hourly.NodeID.ToString(), list.Items.Single().Key);
                Assert.EndsWith("/Pump 1/Hourly", list.Items[0].Value.ToString());
                // The due column shows the last reading plus one hour in the current culture's
                // general format.
                Assert.Equal(string.Format(BLShared.CurrentCulture, "{0:g}", measured.AddHours(1)), ((ListView)list).Items[0].SubItems[2].Text);
            }
        }

        /// <summary>A point of Pump 1 with one RPM reading of 1500.</summary>
        private MeasurementNode Point(string Name, string SoftID, DateTime Measured)
        {
            // The machine is made once per test, on the first point, and later points share it.
            if (PumpID == 0)
                PumpID = (int)Nodes.SaveAndRetrieveTreeNode(PlantID, "Pump 1", "PUMP1", new List<SysImage>(), null).NodeID;
            MeasurementNode point = Nodes.SaveAndRetrieveCategory(Name, PumpID, SoftID, null, null, null, null, null);
            Assert.True(new MeasurementBusinessLogic((int)point.NodeID).SaveMeasurement(Measured, 1500, false, true, null));
            return point;
        }
    }
}
