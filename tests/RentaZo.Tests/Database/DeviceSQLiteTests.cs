using System.Data;
using System.IO;
using RentaZo.Database;
using RentaZo.Device;
using Xunit;

namespace RentaZo.Tests.Database
{
    public class DeviceSQLiteTests
    {
        [Fact]
        public void DeviceFileIsWrittenAndReadThroughTheSQLiteProvider()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rentazo_device");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "predmain.db");
            // Removed so CreateExportObjects builds the tables in a new file, not over an earlier
            // run's.
            File.Delete(file);
            // The form DeviceBusinessLogic builds for the GARRALIA270 file.
            string connection = "Data Source=" + file + ";Version=3;New=True;Compress=True;";
            Assert.True(new DeviceDataAccess(connection, folder, folder).CreateExportObjects());

            IDatabase db = DatabaseFactory.GetDatabase("SQLite", connection);
            IDbCommand insert = db.GetCommand();
            insert.Connection = db.GetConnection();
            // LastInsertID is appended to the insert, so ExecuteScalar returns the new nar_id.
            insert.CommandText = "insert into tbl_mast_event_narratives (nar_message) values (" + db.FormatParameterName("msg") + ");" + db.LastInsertID();
            IDataParameter message = db.GetParameter();
            message.ParameterName = db.FormatParameterName("msg");
            message.Value = "Belt wear";
            insert.Parameters.Add(message);
            db.OpenConnection();
            object id = insert.ExecuteScalar();
            db.CloseConnection();

            // A second database object on its own connection reads the row back from the file.
            IDatabase reread = DatabaseFactory.GetDatabase("SQLite", connection);
            IDbCommand select = reread.GetCommand();
            select.Connection = reread.GetConnection();
            select.CommandText = "select nar_message from tbl_mast_event_narratives where nar_id=" + id;
            reread.OpenConnection();
            Assert.Equal("Belt wear", select.ExecuteScalar());
            reread.CloseConnection();
        }
    }
}
