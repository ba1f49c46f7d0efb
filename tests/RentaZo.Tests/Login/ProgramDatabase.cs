using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Npgsql;
using RentaZo.Base_Classes;
using RentaZo.Database;
using RentaZo.DatabaseSetup;
using RentaZo.Node;
using RentaZo.Persistency.DAL;
using RentaZo.SystemConfig;
using Xunit;

namespace RentaZo.Tests.Login
{
    /// <summary>
    /// The program database of the test run: the cultures Main sets, then a fresh PostgreSQL database set
    /// up once by the program's own database setup (tables, system user, settings) and brought to the
    /// current version as the main window's first start does. The program keeps the database it opened
    /// (and what it read from it) in static members until it is restarted, so every test works in this
    /// one database, on nodes of its own.
    /// </summary>
    internal static class ProgramDatabase
    {
        private static bool _Opened;
        private static int _Plants;

        public static void Open()
        {
            if (_Opened)
                return;
            // As Main starts: the PC's culture kept, the UI culture "no" (the neutral resources).
            BLShared.PCCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            BLShared.CurrentCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            BLShared.CurrentUICulture = new CultureInfo("no");
            using (NpgsqlConnection admin = new NpgsqlConnection("Host=localhost;Username=postgres;Password=postgres;Database=postgres"))
            {
                admin.Open();
                new NpgsqlCommand("DROP DATABASE IF EXISTS rentazo_tests WITH (FORCE)", admin).ExecuteNonQuery();
                new NpgsqlCommand("CREATE DATABASE rentazo_tests", admin).ExecuteNonQuery();
            }
            DbSetupBusinessLogic setup = new DbSetupBusinessLogic(DbSetupBusinessLogic.SetupTypes.InitDatabase,
                "PostGreSQL", "localhost", "5432", "rentazo_tests", "rentazo", "postgres", "postgres");
            PersistenceFacade.GetInstance.Type = PersistenceLayerFactory.PersistenceLayerType.PostGreSQL;
            Assert.True(setup.InitializeDatabase(true));
            // The next start reads the settings of the new database (not those a test read before
            // from the last run's one); its main window runs the version updates.
            new SysConfigBusinessLogic().ReloadDefaultSettings();
            BLShared.ReadCurrentVersion();
            Assert.True(DbSetupBusinessLogic.NewVersionUpdates());
            // Each later start reads the settings with the version the updates stored.
            new SysConfigBusinessLogic().ReloadDefaultSettings();
            BLShared.ReadCurrentVersion();
            _Opened = true;
        }

        /// <summary>
        /// The main window of a trial start on the program database (no tree loaded before), shown and handed to Test.
        /// </summary>
        public static void InTrialMainWindow(Action<MainForm> Test)
        {
            Open();
            BLShared.IsTrialMode = true;
            NodeBusinessLogic.IsRescueDBLoaded = false;
            try
            {
                using (MainForm main = new MainForm())
                {
                    main.Show();
                    Application.DoEvents();
                    Test(main);
                }
            }
            finally
            {
                BLShared.IsTrialMode = false;
            }
        }

        /// <summary>
        /// A database (tree root) of the calling test's own in the program database, opened as the current
        /// one as the main window opens the one chosen in frmNodeList.
        /// </summary>
        public static DatabaseNode NewPlant()
        {
            Open();
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            DatabaseNode plant = nodes.SaveAndRetrieveDatabase("Plant " + ++_Plants, null);
            Assert.True(nodes.SetDefaultDatabase((int)plant.NodeID, DAShared.ConnectionSettings.Schema));
            return plant;
        }
    }
}
