using Npgsql;
using RentaZo.DatabaseSetup;
using RentaZo.Persistency.DAL;
using Xunit;

namespace RentaZo.Tests.Login
{
    /// <summary>
    /// A fresh PostgreSQL database, set up by the program's own database setup (tables, system user, settings).
    /// </summary>
    internal static class ProgramDatabase
    {
        public static void Create(string name)
        {
            using (NpgsqlConnection admin = new NpgsqlConnection("Host=localhost;Username=postgres;Password=postgres;Database=postgres"))
            {
                admin.Open();
                new NpgsqlCommand("DROP DATABASE IF EXISTS " + name + " WITH (FORCE)", admin).ExecuteNonQuery();
                new NpgsqlCommand("CREATE DATABASE " + name, admin).ExecuteNonQuery();
            }
            DbSetupBusinessLogic setup = new DbSetupBusinessLogic(DbSetupBusinessLogic.SetupTypes.InitDatabase,
                "PostGreSQL", "localhost", "5432", name, "rentazo", "postgres", "postgres");
            PersistenceFacade.GetInstance.Type = PersistenceLayerFactory.PersistenceLayerType.PostGreSQL;
            Assert.True(setup.InitializeDatabase(true));
        }
    }
}
