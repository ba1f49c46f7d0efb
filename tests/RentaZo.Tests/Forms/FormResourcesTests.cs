using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RentaZo.Tests.Login;
using Xunit;

namespace RentaZo.Tests.Forms
{
    public class FormResourcesTests
    {
        // Every form whose InitializeComponent reads its layout and captions from the form's .resx, made as
        // its callers make it (a measurement point's forms on a point of the test's own).
        private static int PointID;

        /// <summary>
        /// These are factories, not forms. Each form is made inside the loop's try, so a
        /// constructor that throws is recorded and the remaining forms still run.
        /// </summary>
        private static readonly Func<Form>[] LocalizableForms =
        {
            () => new AboutSystem(),
            () => new Basic_Trending.GraphOprions(new Node.MeasurementNode(), new List<Node.MeasurementNode>()),
            () => new MainForm(),
            () => new Reports.MeasurePara(),
            () => new ProgressDialog(),
            () => new Base_Forms.SplashForm(),
            () => UASUpdate.UpdateForm.GetInstance(),
            () => new Alarm.frmAlarm(),
            () => new Listings.frmAlarmList(),
            () => new SystemConfig.frmBasicTrendingDefaults(),
            () => new Node.frmCategory(),
            () => new Node.frmCategoryAlarm(),
            () => new Node.frmCategoryIntervel(),
            () => new DatabaseSetup.frmDbSetup(),
            () => new SystemConfig.frmDefaultSettings(),
            () => new DomainGraphs.frmDynamicTrending(DomainGraphs.frmDynamicTrending.DynamicMode.TimeDomain,
                new Measurement.WaveFile(), DomainGraphs.frmDynamicTrending.DisplayMode.Graph,
                DomainGraphs.frmDynamicTrending.SpecialFFTFunction.None),
            () => new BackupRestore.frmEntDatabase(),
            () => new Event.frmEvent(),
            () => new Device.frmExport(),
            () => new Measurement.frmExportWavefiles(),
            () => new IXVILIO.frmGARRALIA170Download(),
            () => new IXVILIO.frmGARRALIA170Upload(),
            () => new SystemImage.frmImages(SystemImage.ImageBusinessLogic.ImageTypes.NodeImage, SystemImage.ImageBusinessLogic.ControlMode.SelectImage),
            () => new Device.frmImport(),
            () => new IXVILIO.frmImportDMData(),
            () => new Measurement.frmMeasurement(Base_Classes.BLShared.UIModes.NewEntry, PointID),
            () => new MeasurementParameter.frmMesParameter(),
            () => new Listings.frmMissedMeasure(),
            () => new Node.frmSchema("1234567", "default"),
            () => new Node.frmSchemaInfo("default"),
            () => new Basic_Trending.frmStaticTrending(PointID),
            () => new SurveyList.frmSurveyLists(),
            () => new Listings.frmSurveys(SurveyList.SurveyListBusinessLogic.SurveyListTypes.Survey_IXVILIO),
            () => new Node.frmToDoList(),
            () => new Node.frmTreeNode(),
            () => new Listings.frmTreeStructure(),
            () => new FFT.frmYValues(DomainGraphs.frmDynamicTrending.DynamicMode.TimeDomain),
        };

        [Fact]
        public void EachLocalizableFormOpensWithItsResources()
        {
            // A fresh plant on every run, so the point below belongs to this test.
            int plantID = (int)ProgramDatabase.NewPlant().NodeID;
            Node.NodeBusinessLogic nodes = new Node.NodeBusinessLogic();
            Node.TreeNode pump = nodes.SaveAndRetrieveTreeNode(plantID, "Pump 1", "PUMP1", new List<SystemImage.SysImage>(), null);
            // The measurement form and the static trending form are given this category's id.
            PointID = (int)nodes.SaveAndRetrieveCategory("Drive end", (int)pump.NodeID, "0x0801", null, null, null, null, null).NodeID;
            List<string> failures = new List<string>();
            foreach (Func<Form> create in LocalizableForms)
            {
                try
                {
                    // The using disposes the form even when Show or Close throws.
                    using (Form form = create())
                    {
                        form.Show();
                        // Lets the form's pending messages, such as painting, run before it
                        // closes.
                        Application.DoEvents();
                        // Closed otherwise, the update window asks whether to stop its download.
                        if (form is UASUpdate.UpdateForm)
                            ((Button)form.Controls.Find("btn_Cancel", true)[0]).PerformClick();
                        else
                            form.Close();
                    }
                }
                catch (Exception error)
                {
                    // ToString keeps the exception type and stack trace, so the failing form can
                    // be identified from the assertion message.
                    failures.Add(error.ToString());
                }
            }
            // All failures are collected and asserted once, so a single run lists every form that
            // fails, not just the first.
            Assert.Empty(failures);
        }

        [Fact]
        public void TheDatabaseRestoreFormShowsItsFileBoxAndCloseButton()
        {
            ProgramDatabase.Open();
            // Utilities > Database > Restore > Database: Load shrinks the form to the restore box.
            using (Form form = new BackupRestore.frmEntDatabase(BackupRestore.BacResBusinessLogic.OperationModes.Restore))
            {
                form.Show();
                Application.DoEvents();
                foreach (string name in new[] { "gbRestore", "cmdClose" })
                    Assert.True(form.ClientRectangle.Contains(form.Controls.Find(name, false)[0].Bounds), name);
                form.Close();
            }
        }

        [Fact]
        public void TheWholeDatabaseBackupIsCompletedWhenItsFormCloses()
        {
            ProgramDatabase.Open();
            // pg_dump linked beside the program as the README says.
            string tools = Path.Combine(Application.StartupPath, "Resources", "BacRec");
            Directory.CreateDirectory(tools);
            // symlink does not replace an existing path, so any earlier link is deleted first.
            File.Delete(Path.Combine(tools, "pg_dump.exe"));
            Mono.Unix.Native.Syscall.symlink("/usr/lib/postgresql/15/bin/pg_dump", Path.Combine(tools, "pg_dump.exe"));
            // A GUID in the name keeps runs from reading each other's backup.
            string file = Path.Combine(Path.GetTempPath(), "rentazo-" + Guid.NewGuid().ToString("N") + ".backup");
            // Utilities > Database > Back up > Database, the whole database to a file.
            using (BackupRestore.frmEntDatabase form = new BackupRestore.frmEntDatabase(BackupRestore.BacResBusinessLogic.OperationModes.Backup))
            {
                form.Show();
                Application.DoEvents();
                form.Controls.Find("txtBackupFilePath", true)[0].Text = file;
                ((Button)form.Controls.Find("cmdBackup", true)[0]).PerformClick();
                // The form's events only run while this loop pumps messages. After 30 seconds the
                // loop gives up, and the assert below reports it.
                for (DateTime end = DateTime.Now.AddSeconds(30); form.Visible && DateTime.Now < end; )
                    Application.DoEvents();
                Assert.False(form.Visible);
                Assert.Equal(Base_Classes.BLShared.UIStatus.Completted, form.GetCurrentStatus);
            }
            // A non-empty file shows that the dump actually wrote something.
            Assert.True(new FileInfo(file).Length > 0);
            File.Delete(file);
        }
    }
}
