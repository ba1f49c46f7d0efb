using System.Collections.Generic;
using System.Linq;
using Npgsql;
using RentaZo.Base_Classes;
using RentaZo.DatabaseSetup;
using RentaZo.Node;
using RentaZo.Persistency.DAL;
using RentaZo.SystemImage;
using Xunit;

namespace RentaZo.Tests.Database
{
    public class PostgreSQLSetupTests
    {
        [Fact]
        public void ProgramSetupCreatesTheSchemaThenTreeNodesRoundTrip()
        {
            // A fresh database each run; the program creates schema and tables itself, not the database.
            using (NpgsqlConnection admin = new NpgsqlConnection("Host=localhost;Username=postgres;Password=postgres;Database=postgres"))
            {
                admin.Open();
                new NpgsqlCommand("DROP DATABASE IF EXISTS rentazo_tests WITH (FORCE)", admin).ExecuteNonQuery();
                new NpgsqlCommand("CREATE DATABASE rentazo_tests", admin).ExecuteNonQuery();
            }

            DbSetupBusinessLogic setup = new DbSetupBusinessLogic(DbSetupBusinessLogic.SetupTypes.InitDatabase,
                "PostGreSQL", "localhost", "5432", "rentazo_tests", "rentazo", "postgres", "postgres");
            PersistenceFacade facade = PersistenceFacade.GetInstance;
            facade.Type = PersistenceLayerFactory.PersistenceLayerType.PostGreSQL; // mappers on the database just set up
            Assert.True(setup.InitializeDatabase(true));
            // A new schema stores version 0, so the first start runs every version update on it.
            BLShared.ReadCurrentVersion();
            Assert.True(DbSetupBusinessLogic.NewVersionUpdates());

            NodeBusinessLogic nodes = new NodeBusinessLogic();
            Assert.True(nodes.SaveDatabase("Plant", null));
            DatabaseNode plant = nodes.RetrieveDatabase("Plant");
            TreeNode pump = nodes.SaveAndRetrieveTreeNode((int)plant.NodeID, "Pump 1", "PUMP1", new List<SysImage>(), null);
            Assert.Equal("Pump 1", nodes.RetrieveTreeNode((int)pump.NodeID).NodeName);

            TreeNode fan = new TreeNode { ParentID = plant.NodeID, NodeName = "Fan 2", NodeName170 = "FAN2", NodeOrder = 2 };
            facade.Set(fan);
            facade.ClearCache(); // read from the table, not from the mapper's cache
            TreeNode back = (TreeNode)facade.Get(new TreeNode { NodeID = fan.NodeID }, TreeNode.className).Single();
            Assert.Equal("Fan 2", back.NodeName);
            Assert.Equal(plant.NodeID, back.ParentID);
        }
    }
}
