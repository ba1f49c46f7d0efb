using System.Collections.Generic;
using System.IO;
using System.Linq;
using Npgsql;
using RentaZo.Base_Classes;
using RentaZo.Base_Classes.XML;
using RentaZo.Database;
using RentaZo.DatabaseSetup;
using RentaZo.Node;
using RentaZo.Persistency.DAL;
using RentaZo.SystemImage;
using RentaZo.Tests.Login;
using Xunit;

namespace RentaZo.Tests.Database
{
    public class PostgreSQLSetupTests
    {
        [Fact]
        public void ProgramSetupCreatesTheSchemaThenTreeNodesRoundTrip()
        {
            // The program creates schema and tables itself, not the database; a new schema stores
            // version 0, so the first start runs every version update on it and stores the latest.
            ProgramDatabase.Open();
            BLShared.ReadCurrentVersion();
            Assert.Equal(BLShared.LatestVersion, (int)BLShared.CurrentVersion);
            Assert.False(DbSetupBusinessLogic.NewVersionUpdates());

            NodeBusinessLogic nodes = new NodeBusinessLogic();
            Assert.True(nodes.SaveDatabase("Setup plant", null));
            DatabaseNode plant = nodes.RetrieveDatabase("Setup plant");
            TreeNode pump = nodes.SaveAndRetrieveTreeNode((int)plant.NodeID, "Pump 1", "PUMP1", new List<SysImage>(), null);
            Assert.Equal("Pump 1", nodes.RetrieveTreeNode((int)pump.NodeID).NodeName);

            TreeNode fan = new TreeNode { ParentID = plant.NodeID, NodeName = "Fan 2", NodeName170 = "FAN2", NodeOrder = 2 };
            PersistenceFacade facade = PersistenceFacade.GetInstance;
            facade.Set(fan);
            facade.ClearCache(); // read from the table, not from the mapper's cache
            TreeNode back = (TreeNode)facade.Get(new TreeNode { NodeID = fan.NodeID }, TreeNode.className).Single();
            Assert.Equal("Fan 2", back.NodeName);
            Assert.Equal(plant.NodeID, back.ParentID);
        }

        [Fact]
        public void ADatabasePasswordWithAnAmpersandIsStoredWithTheSettingsAfterIt()
        {
            // As the setup's Apply stores the checked connection: each value of the file, written in turn.
            string file = Path.Combine(Path.GetTempPath(), "rentazo_appconfig.xml");
            File.Delete(file);
            DBConnection applied = new DBConnection { Provider = "PostGreSQL", ServerHost = "localhost", ServerPort = "5432", UserName = "postgres", Password = "Pa&ss<1", Database = "plant", Schema = "_default" };
            new XMLAppConfig(file).StoreDataBaseParameters(applied);
            DBConnection stored = new DBConnection();
            new XMLAppConfig(file).LoadDataBaseParameters(ref stored);
            Assert.Equal(new[] { "Pa&ss<1", "plant", "_default" }, new[] { stored.Password, stored.Database, stored.Schema });
        }

        [Fact]
        public void ATreeNodeSavedAgainAfterAFailedInsertIsStored()
        {
            // Saved before its order was given, the insert fails; saved again once corrected, it must insert.
            DatabaseNode plant = ProgramDatabase.NewPlant();
            TreeNode pump = new TreeNode { ParentID = plant.NodeID, NodeName = "Pump 3", NodeName170 = "PUMP3" };
            PersistenceFacade facade = PersistenceFacade.GetInstance;
            Assert.ThrowsAny<System.Exception>(() => facade.Set(pump));
            pump.NodeOrder = 3;
            facade.Set(pump);
            facade.ClearCache();
            Assert.NotNull(pump.NodeID);
            Assert.Equal("Pump 3", ((TreeNode)facade.Get(new TreeNode { NodeID = pump.NodeID }, TreeNode.className).Single()).NodeName);
        }

        [Fact]
        public void NoCategoryIdsGiveNoCategories()
        {
            ProgramDatabase.NewPlant();
            PersistenceFacade.GetInstance.ClearCache(); // ask the table, not the mapper's cache
            Assert.Empty(new NodeBusinessLogic().RetrieveCategories(new string[0]));
        }

        [Fact]
        public void ANewSessionOfThePoolReadsTheProgramSchema()
        {
            // Npgsql's pool opens a new physical session after pruning the idle one (or while another
            // connection holds it): that session too reads the tables of the program's schema.
            DatabaseNode plant = ProgramDatabase.NewPlant();
            DAShared.GetDatabase().CloseConnection();
            NpgsqlConnection.ClearAllPools();
            Assert.Equal(plant.NodeID, new NodeBusinessLogic().RetrieveDatabase(plant.NodeName).NodeID);
        }
    }
}
