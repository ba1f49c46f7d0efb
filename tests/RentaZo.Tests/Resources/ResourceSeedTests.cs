using System;
using System.Linq;
using RentaZo.BackupRestore;
using RentaZo.Base_Classes;
using RentaZo.Node;
using RentaZo.Sensor;
using RentaZo.SystemConfig;
using RentaZo.SystemReference;
using RentaZo.Tests.Login;
using Xunit;

namespace RentaZo.Tests.Resources
{
    /// <summary>
    /// The program's own set-up reads the XML seeds of Properties/Resources.resx into the program
    /// database.
    /// </summary>
    public class ResourceSeedTests
    {
        public ResourceSeedTests()
        {
            // xUnit builds a new instance for each test, so the program database is opened before
            // every test.
            ProgramDatabase.Open();
        }

        [Fact]
        public void SensorSeedHoldsTheGroupsAndSoftIDsTheCodeSwitchesOn()
        {
            SensorBusinessLogic sensors = new SensorBusinessLogic();
            // frmMeasurement splits the humidity group unit at '-' into humidity and temperature.
            Assert.Equal("%RH", sensors.RetrieveSensorGroup(SensorBusinessLogic.SensorGroups.Humidity_Temperature).SensorGroupUnit.Split('-')[0]);
            // These soft IDs must resolve to the extended groups. The code switches on these
            // groups.
            Assert.Equal(sensors.RetrieveSensorGroup(SensorBusinessLogic.SensorGroups.Accelerometer_Extended).SensorGroupID, sensors.RetrieveSensor("0x0E01").SensorGroupID);
            Assert.Equal(sensors.RetrieveSensorGroup(SensorBusinessLogic.SensorGroups.Ultrasound_Extended).SensorGroupID, sensors.RetrieveSensor("0x0301").SensorGroupID);
        }

        [Fact]
        public void SystemConfigSeedHoldsTheDefaultsReadByID()
        {
            SysConfigBusinessLogic config = new SysConfigBusinessLogic();
            // Reloading makes the read return the seeded defaults rather than values other tests
            // may have changed.
            config.ReloadDefaultSettings();
            Assert.Equal("10000", config.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.TDNumberOfPoints));
            Assert.Equal("HANNING", config.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType));
            Assert.Equal(1, Convert.ToInt32(config.RetrieveStaticTrendingGraphSetting(SysConfigBusinessLogic.StaticTrendingGraphSettings.ShowAlarms)));
        }

        [Fact]
        public void ReferenceSeedsHoldFFTLinesAndWindowCodes()
        {
            SysRefBusinessLogic references = new SysRefBusinessLogic();
            // 2048 points must map to 800 lines.
            Assert.Equal(800, references.RetrieveFFTPoint(2048).PointLines);
            Assert.Contains("HANNING", references.RetrieveWindowTypes().Select(w => w.WindowTypeCode));
        }

        [Fact]
        public void DemoRestoreBuildsTheDemoDatabase()
        {
            // The restore must both report success and leave a database under the demo name.
            Assert.True(new BacResBusinessLogic().RestoreDemodataTreeStructureBackup());
            Assert.True(new NodeBusinessLogic().IsDatabaseExists(BLShared.DemoDatabaseName));
        }
    }
}
