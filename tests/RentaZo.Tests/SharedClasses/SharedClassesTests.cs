using System.IO;
using System.Xml;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using Xunit;

namespace RentaZo.Tests.SharedClasses
{
    public class SharedClassesTests
    {
        static XmlDocument Xml(string text) { var d = new XmlDocument(); d.LoadXml(text); return d; }

        [Fact]
        public void DeviceInfoLoadsFromDeviceXml()
        {
            string path = Path.GetTempFileName();
            // SerialNr is expected in p_PcbId and EqNr in p_DeviceNr, so the XML tag names and the
            // property names differ.
            File.WriteAllText(path, "<DeviceInformation><EqNr>12</EqNr><PcbNr>3</PcbNr><SerialNr>4567</SerialNr><PcbIssue>9</PcbIssue>"
                + "<KernelVersion>5</KernelVersion><FpgaVersion>6</FpgaVersion><FirmwareVersion>7</FirmwareVersion></DeviceInformation>");
            var info = new GARRALIA270DeviceInfo();
            Assert.True(info.LoadFromDeviceXml(path));
            Assert.Equal(12, info.p_DeviceNr);
            Assert.Equal(4567, info.p_PcbId);
            Assert.Equal(9, info.p_PcbIssue);
            File.Delete(path);
        }

        [Fact]
        public void DeviceInfoLoadsFromExtranetXml()
        {
            var info = new GARRALIA270DeviceInfo();
            // The device_type code picks the DeviceType, pcb_no fills p_PcbNr, and calibration_end
            // fills the calibration due date.
            info.LoadFromExtranetXml(Xml("<response><output><data><device equipment_no='8' id='2' assigned_company_id='5' pcb_id='77'>"
                + "<device_type code='KMUS'/><pcb pcb_no='4'/><last_calibration_key calibration_end='2030-01-02'/></device></data></output></response>"));
            Assert.Equal(DeviceType.KMUS, info.p_DeviceType);
            Assert.Equal(4, info.p_PcbNr);
            Assert.Equal(2030, info.p_CalibrationDueDate.Year);
        }

        [Fact]
        public void ContactLoadsAssignedCompanyAndRefusesMissingId()
        {
            var contact = new ExtranetContact();
            // A contact without an id is refused.
            Assert.False(contact.LoadFromExtranetXml(Xml("<response><output><data><contact/></data></output></response>")));
            const string company = " address_line1='a' address_line2='b' city='c' zipcode='z' phone='p' admin_email='e' support_email='s' company_role_id='1'";
            // When both company and assigned_company are given, Company holds the assigned one.
            Assert.True(contact.LoadFromExtranetXml(Xml("<response><output><data><contact id='3' last_name='L' first_name='F' company_id='1' email='m'>"
                + "<company id='1' name='own'" + company + "/><assigned_company id='2' name='assigned'" + company + "/>"
                + "<country name='BE'/><region name='R'/><user id='9' username='u' group_id='99'/></contact></data></output></response>")));
            Assert.Equal("assigned", contact.Company.Name);
            Assert.Equal("u", contact.User.Username);
        }

        /// <summary>
        /// Builds one level from an input level, the gain used and the measured output, in the
        /// standard band unless told otherwise.
        /// </summary>
        static VerificationData Level(float input, int gain, float output, bool standard = true)
        {
            var data = new VerificationData(false) { m_inputLevel = input, m_standardBand = standard };
            data.SetOutputValue(gain, output);
            return data;
        }

        [Fact]
        public void VerificationConformsWithinToleranceOnly()
        {
            // At tolerance 1.5, 71.5 against an input of 70 still conforms and 71.6 does not.
            Assert.True(Level(70, 30, 71.5f).IsConform(1.5f));
            var off = Level(70, 30, 71.6f);
            Assert.False(off.IsConform(1.5f));
            Assert.Contains("outside the accepted range", off.ConformValidationError);
        }

        [Fact]
        public void CollectionRetriesTenDbLevelWithLooserToleranceAndChecksVgnd()
        {
            // An output of 11 at input 10 is outside 0.5 but passes on retry with a looser
            // tolerance, leaving a warning.
            var list = new VerificationDataCollection { Level(10, 90, 11f) };
            Assert.True(list.IsConform(0.5f, 0, -1, 1.5f, 2f, 3f));
            Assert.Contains("retry OK", list.ConformValidationWarning);
            // The same level fails with a VGND_0db error when the third argument is 50 instead of
            // -1.
            Assert.False(list.IsConform(0.5f, 0, 50f, 1.5f, 2f, 3f));
            Assert.Contains("VGND_0db", list.ConformValidationError);
            // A level at 50 read as 60 makes the whole collection fail again.
            list.Add(Level(50, 50, 60f));
            Assert.False(list.IsConform(0.5f, 0, -1, 1.5f, 2f, 3f));
        }

        [Fact]
        public void FunctionalTestResultsAndReportMerge()
        {
            var test = new FunctionalTest();
            // TestResultsForReport merges results: AnalogA_2 appears as BlackLemo and US_3 as
            // RedLemo, while Teds is left out.
            test.TestResults["AnalogA_2"] = FunctionalTest.TestResult.NA;
            test.TestResults["US_3"] = FunctionalTest.TestResult.NOK;
            test.TestResults["Teds"] = FunctionalTest.TestResult.NOK;
            test.TestResults["Power"] = FunctionalTest.TestResult.OK;
            var report = test.TestResultsForReport;
            Assert.Equal(FunctionalTest.TestResult.NA, report["BlackLemo"]);
            Assert.Equal(FunctionalTest.TestResult.NOK, report["RedLemo"]);
            Assert.False(report.ContainsKey("Teds"));
            // One NOK is enough for IsOk to be false and Status 0.
            Assert.False(test.IsOk);
            Assert.Equal(0, test.Status);
            // A name with no result reads as N/A, and N/A maps to bit -1.
            Assert.Equal("N/A", test.TestResultToString(test.GetTestResult("missing")));
            Assert.Equal(-1, test.TestResultToBit(FunctionalTest.TestResult.NA));
        }
    }
}
