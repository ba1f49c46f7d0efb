/*
 * Lists the current database's non-extended measurement categories as checkable rows, and on
 * request collects every measurement of each checked category into a flat list of MeasureDetails
 * rows. It then either shows those rows in a report window or writes them to an XML file.
 * CreateMeasurementList is the step both buttons share: it refills _MesDetails, and for each
 * category it picks the retrieval call, units and value slots by sensor group type, optionally
 * limited by the date range editors. Loading the form fills the list view, sets the date editors
 * to the PC culture and starts a worker thread that binds the report to the same list. Both
 * buttons stop when CreateMeasurementList returns false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Reflection;
using RentaZo.Base_Classes;
using System.Xml.Serialization;
using System.Threading;
using System.Data;
using System.Globalization;

using RentaZo.Node;
using RentaZo.Measurement;
using RentaZo.Sensor;

namespace RentaZo.Reports
{
    public partial class MeasurePara : Form
    {
        #region Resources
        /// <summary>
        /// Source of the localized messages, captions and report labels; every lookup in this form
        /// passes BLShared.CurrentUICulture.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("RentaZo.Reports.ReportStrings", Assembly.GetExecutingAssembly());
        #endregion
        #region Business logic
        /// <summary>
        /// Null until the first list is built. CreateMeasurementList replaces it for every category
        /// because the constructor takes the node ID and the retrieval calls take none.
        /// </summary>
        MeasurementBusinessLogic _MeasureManager;
        NodeBusinessLogic _NodeManager = new NodeBusinessLogic();
        SensorBusinessLogic _SensorManager = new SensorBusinessLogic();
        #endregion

        /// <summary>
        /// The one list instance that the report, the worker thread and the XML export all use.
        /// CreateMeasurementList clears and refills this same object instead of assigning a new
        /// one, so anything already bound to it sees the new rows.
        /// </summary>
        List<MeasureDetails> _MesDetails = new List<MeasureDetails>();
        string NodeIds = string.Empty;
        /// <summary>
        /// One report object for the life of the form; each ShowReport binds it again and sets its
        /// parameters again, and every viewer window opened gets this same object.
        /// </summary>
        repMeasureDetails Rep = new repMeasureDetails();

        public MeasurePara()
        {
            InitializeComponent();
        }
        /// <summary>
        /// View button: the report is shown only when the list was built, which fails when no row
        /// is checked or any step throws.
        /// </summary>
        private void cmdView_Click(object sender, EventArgs e)
        {
            if (CreateMeasurementList())
            {
                ShowReport();
            }

        }
        private void ShowReport()
        {
           // The database node is fetched only for its name, which goes into the DbName header
           // parameter after a localized caption.
           DatabaseNode Dbnode = _NodeManager.RetrieveDatabase(Convert.ToInt32(BLShared.CurrentDatabaseID));
            // Binding again after the list has been rebuilt, so the report reads the current
            // contents of _MesDetails.
            Rep.SetDataSource(_MesDetails);
            
            // Header parameters: a fixed company string, the database caption, the signed-in
            // user's name and today's date in the PC culture's short date pattern ("{0:d}").
            Rep.SetParameterValue("CompanyName", "Example Company");
            Rep.SetParameterValue("DbName", _ResManager.GetString("String22", BLShared.CurrentUICulture) + Dbnode.NodeName);
            Rep.SetParameterValue("UserName", BLShared.CurrentUser.UserName);
            Rep.SetParameterValue("PrintDate", string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now));
             
            // The remaining parameters are column and section captions, each read from the
            // resources in the UI culture; the parameter name strings must match the parameters
            // defined in the report.
            Rep.SetParameterValue("reptitle",_ResManager.GetString("String3", BLShared.CurrentUICulture));
            Rep.SetParameterValue("repdate",_ResManager.GetString("String4", BLShared.CurrentUICulture));
            Rep.SetParameterValue("alarmlevel", _ResManager.GetString("String5", BLShared.CurrentUICulture));
            Rep.SetParameterValue("date", _ResManager.GetString("String6", BLShared.CurrentUICulture));
            Rep.SetParameterValue("time", _ResManager.GetString("String7", BLShared.CurrentUICulture));
            Rep.SetParameterValue("unit", _ResManager.GetString("String8", BLShared.CurrentUICulture));
            Rep.SetParameterValue("rms", _ResManager.GetString("String9", BLShared.CurrentUICulture));
            Rep.SetParameterValue("Temperature", _ResManager.GetString("String10", BLShared.CurrentUICulture));
            Rep.SetParameterValue("Rotation", _ResManager.GetString("String29", BLShared.CurrentUICulture));
            Rep.SetParameterValue("MassFlow", _ResManager.GetString("String30", BLShared.CurrentUICulture));
            Rep.SetParameterValue("peak", _ResManager.GetString("String11", BLShared.CurrentUICulture));
            Rep.SetParameterValue("USMaxRMS", _ResManager.GetString("String23", BLShared.CurrentUICulture));
            Rep.SetParameterValue("USCrestFactor", _ResManager.GetString("String24", BLShared.CurrentUICulture));
            Rep.SetParameterValue("humidity", _ResManager.GetString("String18", BLShared.CurrentUICulture));
            Rep.SetParameterValue("TemperatureDry", _ResManager.GetString("String19", BLShared.CurrentUICulture));
            Rep.SetParameterValue("rmsAcc", _ResManager.GetString("String25", BLShared.CurrentUICulture));
            Rep.SetParameterValue("peakAcc", _ResManager.GetString("String26", BLShared.CurrentUICulture));
            Rep.SetParameterValue("crestAcc", _ResManager.GetString("String27", BLShared.CurrentUICulture));
            Rep.SetParameterValue("rmsVelo", _ResManager.GetString("String28", BLShared.CurrentUICulture));
            Rep.SetParameterValue("sensorname", _ResManager.GetString("String12", BLShared.CurrentUICulture));
            Rep.SetParameterValue("senserial", _ResManager.GetString("String13", BLShared.CurrentUICulture));
            Rep.SetParameterValue("garralia170serial", _ResManager.GetString("String14", BLShared.CurrentUICulture));

            // A new modeless viewer opens on each click, so the form stays usable and several
            // viewers can hold the same report object at once.
            frmReportViewer frmRep = new frmReportViewer();
            frmRep.ReportViewer.ReportSource = Rep;
            frmRep.Show();
        }
        /// <summary>
        /// Returns true once every checked category has been processed, even when no measurement
        /// was found and the list is empty. It returns false when nothing is checked or when
        /// anything throws; on an exception the rows added before the failure stay in _MesDetails.
        /// </summary>
        private bool CreateMeasurementList()
        {
            try
            {
                // The IDs are the Tag strings set in MeasurePara_Load, one per checked row.
                List<string> NodeIDs = new List<string>();
                // Cleared first so that repeated clicks do not pile up rows from earlier runs.
                _MesDetails.Clear();

                for (int i = 0; i < listView1.Items.Count; i++)
                {

                    if (listView1.Items[i].Checked == true)
                    {
                        NodeIDs.Add(listView1.Items[i].Tag.ToString());

                    }
                }
                // With no checked row, a message is shown and nothing is retrieved.
                if (NodeIDs.Count == 0)
                {
                    MessageBox.Show(_ResManager.GetString("String15", BLShared.CurrentUICulture), _ResManager.GetString("String16", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;

                }
                // Rows come out in the order of the returned node list, not the order of the list
                // view.
                List<MeasurementNode> listnode = _NodeManager.RetrieveCategories(NodeIDs.ToArray());
                for (int i = 0; i < listnode.Count; i++)
                {
                    _MeasureManager = new MeasurementBusinessLogic(Convert.ToInt32(listnode[i].NodeID));
                    // The group record supplies unit text for the ultrasound, acoustic, humidity
                    // and mass flow cases; the temperature case also checks its type.
                    SensorGroup sensorgroup = _SensorManager.RetrieveSensorGroup(Convert.ToInt32(listnode[i].CategoryDetail.CategorySensor.SensorGroupID));
                    // The category's own alarm level name is copied into every row of this
                    // category, and stays empty when the category has none.
                    string AlarmLvl = string.Empty;
                    if (listnode[i].AlarmLevel != null)
                    {
                        AlarmLvl = listnode[i].AlarmLevel.LevelName.ToString();
                    }

                    // The case is chosen by the sensor type stored on the category; a group type
                    // without a case here adds no rows and raises no message.
                    switch (listnode[i].CategoryDetail.CategorySensor.SensorGroupType)
                    {
                        #region Basic

                        // Ultrasound rows fill four slots: prime from MeasuredPrimeValue, second
                        // from MeasuredPeakValue, third from RealPeakValue and fourth from
                        // CrestFactor. The first three share the group unit and the fourth has
                        // none.
                        case SensorBusinessLogic.SensorGroups.Ultrasound_Basic://Ultrasonic
                            List<BasicMeasurement> mesmid = null;
                            if (chkDateRange.Checked)
                            {
                                // The editors' time of day is dropped from both bounds, and the
                                // upper bound is the midnight after the to-date. MMM gives the
                                // invariant-culture month abbreviation. Only this
                                // case and the accelerometer case add an ordering clause. The
                                // other groups keep the order the retrieval returns.
                                mesmid = _MeasureManager.RetrieveUltrasoundBasicMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '"
                                + Convert.ToDateTime(dtpToDate.Value.ToString()).Date.AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' order by mes_datetime");
                            }
                            else
                            {
                                // Without the range, the parameterless call is used and no date
                                // filter text is sent.
                                mesmid = _MeasureManager.RetrieveUltrasoundBasicMeasurements();
                            }
                            // One MeasureDetails row is made per measurement; a category with no
                            // measurements adds nothing.
                            for (int j = 0; j < mesmid.Count; j++)
                            {

                                MeasureDetails mesdet = new MeasureDetails();
                                // The full path is looked up again for every row, always with the
                                // same node ID.
                                mesdet.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(listnode[i].NodeID));
                                mesdet.CategoryAlarmLevel = AlarmLvl;
                                mesdet.SensorName = listnode[i].CategoryDetail.CategorySensor.SensorName;
                                mesdet.MeasurementPrimeUnit = sensorgroup.SensorGroupUnit;
                                mesdet.MeasurementSecondUnit = sensorgroup.SensorGroupUnit;
                                mesdet.MeasurementThirdUnit = sensorgroup.SensorGroupUnit;
                                mesdet.MeasurementFourthUnit = "";

                                // A null value leaves its slot unassigned; a present value is
                                // rounded to two decimals and formatted in the current culture, so
                                // 12.3456 gives "12.35", or "12,35" where the comma is the decimal
                                // separator.
                                if (mesmid[j].MeasuredPrimeValue.HasValue)
                                {
                                    mesdet.PrimeValue = Math.Round((double)mesmid[j].MeasuredPrimeValue, 2).ToString(BLShared.CurrentCulture);
                                }
                                if (mesmid[j].MeasuredPeakValue.HasValue)
                                {
                                    mesdet.SecondValue = Math.Round((double)mesmid[j].MeasuredPeakValue, 2).ToString(BLShared.CurrentCulture);
                                }
                                if (mesmid[j].RealPeakValue.HasValue)
                                {
                                    mesdet.ThirdValue = Math.Round((double)mesmid[j].RealPeakValue, 2).ToString(BLShared.CurrentCulture);
                                }
                                if (mesmid[j].CrestFactor.HasValue)
                                {
                                    mesdet.FourthValue = Math.Round((double)mesmid[j].CrestFactor, 2).ToString(BLShared.CurrentCulture);
                                }

                                // Acoustic rows use the same Group value as ultrasound rows.
                                mesdet.Group = "BasicFull";
                                // A row gets the measurement's own alarm level name only when its
                                // category has an alarm level; otherwise the row's AlarmLevel is
                                // left unassigned.
                                if (listnode[i].AlarmLevel != null)
                                {
                                    mesdet.AlarmLevel = mesmid[j].MeasurementAlarmLevel.LevelName;
                                }
                                // Date and time are formatted separately in the PC culture:
                                // "{0:d}" is the short date pattern and "{0:t}" the short time
                                // pattern, so in en-US a reading at 14:30 shows "2:30 PM".
                                mesdet.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", mesmid[j].MeasuredDateTime);
                                mesdet.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", mesmid[j].MeasuredDateTime);
                                // Sensor and instrument serials are copied as text only when
                                // present.
                                if (mesmid[j].SensorSerial != null)
                                {
                                    mesdet.SensorSerial = mesmid[j].SensorSerial.ToString();
                                }
                                if (mesmid[j].InstrumentSerial != null)
                                {
                                    mesdet.GARRALIA270Serial = mesmid[j].InstrumentSerial.ToString();
                                }
                                _MesDetails.Add(mesdet);
                            }



                            break;



                        // Accelerometer rows fill prime with MeasuredPrimeValue and second with
                        // RealPeakValue, both in the acceleration unit; third with CrestFactor,
                        // which has no unit; and fourth with Speed in the velocity unit.
                        case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                            List<AcceleroStaticMeasurement> measac = null;
                            if (chkDateRange.Checked)
                            {
                                // Example of the range: from the 5th at 14:30 to the 7th gives
                                // bounds of the 5th at 00:00 and the 8th at 00:00, so readings
                                // made any time on the 7th are included.
                                measac = _MeasureManager.RetrieveAcceleroStaticMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '"
                                + Convert.ToDateTime(dtpToDate.Value.ToString()).Date.AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' order by mes_datetime");
                            }
                            else
                            {
                                measac = _MeasureManager.RetrieveAcceleroStaticMeasurements();
                            }
                            for (int j = 0; j < measac.Count; j++)
                            {

                                MeasureDetails mesdet = new MeasureDetails();
                                mesdet.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(listnode[i].NodeID));
                                mesdet.CategoryAlarmLevel = AlarmLvl;
                                mesdet.SensorName = listnode[i].CategoryDetail.CategorySensor.SensorName;
                                mesdet.MeasurementPrimeUnit = SensorBusinessLogic.AccelerationMeasureUnit();
                                mesdet.MeasurementSecondUnit = SensorBusinessLogic.AccelerationMeasureUnit();
                                mesdet.MeasurementThirdUnit = ""; ;
                                mesdet.MeasurementFourthUnit = SensorBusinessLogic.VelocityMeasureUnit();
                                if (measac[j].MeasuredPrimeValue != null)
                                {
                                    double value;
                                    value = (double)measac[j].MeasuredPrimeValue;
                                    // The value is converted by ConvertAccelerationValue before
                                    // rounding, so the two decimals apply to the unit being shown.
                                    value = MeasurementBusinessLogic.ConvertAccelerationValue(value, false);
                                    mesdet.PrimeValue = Math.Round(value, 2).ToString(BLShared.CurrentCulture);
                                }
                                if (measac[j].RealPeakValue != null)
                                {
                                    double value;
                                    value = (double)measac[j].RealPeakValue;
                                    value = MeasurementBusinessLogic.ConvertAccelerationValue(value, false);
                                    mesdet.SecondValue = Math.Round(value, 2).ToString(BLShared.CurrentCulture);
                                }
                                if (measac[j].CrestFactor != null)
                                {
                                    // The crest factor is rounded as stored, with no unit
                                    // conversion.
                                    mesdet.ThirdValue = Math.Round((double)measac[j].CrestFactor, 2).ToString(BLShared.CurrentCulture);
                                }
                                if (measac[j].Speed != null)
                                {
                                    double value;
                                    value = (double)measac[j].Speed;
                                    // Speed is converted with the velocity conversion, matching
                                    // the velocity unit set for the fourth slot.
                                    value = MeasurementBusinessLogic.ConvertVelocityValue(value, false);
                                    mesdet.FourthValue = Math.Round(value, 2).ToString(BLShared.CurrentCulture);
                                }
                                mesdet.Group = "Accelero";
                                if (listnode[i].AlarmLevel != null)
                                {
                                    mesdet.AlarmLevel = measac[j].MeasurementAlarmLevel.LevelName;
                                }
                                mesdet.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", measac[j].MeasuredDateTime);
                                mesdet.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", measac[j].MeasuredDateTime);
                                if (measac[j].SensorSerial != null)
                                {
                                    mesdet.SensorSerial = measac[j].SensorSerial.ToString();
                                }
                                if (measac[j].InstrumentSerial != null)
                                {
                                    mesdet.GARRALIA270Serial = measac[j].InstrumentSerial.ToString();
                                }
                                _MesDetails.Add(mesdet);
                            }
                            break;
                        // Acoustic rows fill only the prime slot with the group unit; the other
                        // value and unit slots are left unassigned.
                        case SensorBusinessLogic.SensorGroups.Acoustic_Basic://Airborne

                            List<BasicMeasurement> measac3 = null;
                            if (chkDateRange.Checked)
                            {
                                measac3 = _MeasureManager.RetrieveAcousticBasicMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '"
                                + Convert.ToDateTime(dtpToDate.Value.ToString()).Date.AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'");
                            }
                            else
                            {
                                measac3 = _MeasureManager.RetrieveAcousticBasicMeasurements();
                            }
                            for (int j = 0; j < measac3.Count; j++)
                            {

                                MeasureDetails mesdet = new MeasureDetails();
                                mesdet.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(listnode[i].NodeID));
                                mesdet.CategoryAlarmLevel = AlarmLvl;
                                mesdet.SensorName = listnode[i].CategoryDetail.CategorySensor.SensorName;
                                mesdet.MeasurementPrimeUnit = sensorgroup.SensorGroupUnit;

                                if (measac3[j].MeasuredPrimeValue != null)
                                {
                                    mesdet.PrimeValue = Math.Round((double)measac3[j].MeasuredPrimeValue, 2).ToString(BLShared.CurrentCulture);

                                }
                                mesdet.Group = "BasicFull";
                                if (listnode[i].AlarmLevel != null)
                                {
                                    mesdet.AlarmLevel = measac3[j].MeasurementAlarmLevel.LevelName;
                                }
                                mesdet.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", measac3[j].MeasuredDateTime);
                                mesdet.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", measac3[j].MeasuredDateTime);
                                if (measac3[j].SensorSerial != null)
                                {
                                    mesdet.SensorSerial = measac3[j].SensorSerial.ToString();
                                }
                                if (measac3[j].InstrumentSerial != null)
                                {
                                    mesdet.GARRALIA270Serial = measac3[j].InstrumentSerial.ToString();
                                }
                                _MesDetails.Add(mesdet);
                            }
                            break;


                        #endregion


                        #region Extended
                        // Humidity rows place the temperature (MeasuredPrimeValue) in the prime
                        // slot with the temperature unit, and the relative humidity in the second
                        // slot.
                        case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                            List<HumidityMeasurement> measac6 = null;
                            if (chkDateRange.Checked)
                            {
                                measac6 = _MeasureManager.RetrieveHumidityMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '"
                                + Convert.ToDateTime(dtpToDate.Value.ToString()).Date.AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'");
                            }
                            else
                            {
                                measac6 = _MeasureManager.RetrieveHumidityMeasurements();
                            }
                            for (int j = 0; j < measac6.Count; j++)
                            {

                                MeasureDetails mesdet = new MeasureDetails();
                                mesdet.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(listnode[i].NodeID));
                                mesdet.CategoryAlarmLevel = AlarmLvl;
                                mesdet.SensorName = listnode[i].CategoryDetail.CategorySensor.SensorName;
                                mesdet.MeasurementPrimeUnit = SensorBusinessLogic.TemperatureMeasureUnit();
                                // The humidity unit is the part of the group unit before its first
                                // "-": "%-C" gives "%". Without a "-", IndexOf returns -1 and
                                // Substring throws, which the catch below turns into a message and
                                // a false result.
                                mesdet.MeasurementSecondUnit = sensorgroup.SensorGroupUnit.Substring(0, sensorgroup.SensorGroupUnit.IndexOf("-"));
                                if (measac6[j].MeasuredPrimeValue != null)
                                {
                                    // This temperature is rounded as stored, without the
                                    // temperature conversion used in the temperature case.
                                    mesdet.PrimeValue = Math.Round((double)measac6[j].MeasuredPrimeValue, 2).ToString(BLShared.CurrentCulture);
                                }
                                if (measac6[j].MeasuredRelativeHumidityValue != null)
                                {
                                    mesdet.SecondValue = Math.Round((double)measac6[j].MeasuredRelativeHumidityValue, 2).ToString(BLShared.CurrentCulture);

                                }
                                mesdet.Group = "Humidity";
                                if (listnode[i].AlarmLevel != null)
                                {

                                    mesdet.AlarmLevel = measac6[j].MeasurementAlarmLevel.LevelName;
                                }
                                mesdet.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", measac6[j].MeasuredDateTime);
                                mesdet.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", measac6[j].MeasuredDateTime);
                                if (measac6[j].SensorSerial != null)
                                {
                                    mesdet.SensorSerial = measac6[j].SensorSerial.ToString();
                                }
                                if (measac6[j].InstrumentSerial != null)
                                {
                                    mesdet.GARRALIA270Serial = measac6[j].InstrumentSerial.ToString();
                                }
                                _MesDetails.Add(mesdet);

                            }
                            break;
                        // Temperature rows fill only the prime slot, in the temperature unit.
                        case SensorBusinessLogic.SensorGroups.Tempreture:

                            List<TemperatureMeasurement> measac8 = null;
                            if (chkDateRange.Checked)
                            {
                                measac8 = _MeasureManager.RetrieveTemperatureMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '"
                                + Convert.ToDateTime(dtpToDate.Value.ToString()).Date.AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'");
                            }
                            else
                            {
                                measac8 = _MeasureManager.RetrieveTemperatureMeasurements();
                            }
                            for (int j = 0; j < measac8.Count; j++)
                            {

                                MeasureDetails mesdet = new MeasureDetails();
                                mesdet.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(listnode[i].NodeID));
                                mesdet.CategoryAlarmLevel = AlarmLvl;
                                mesdet.SensorName = listnode[i].CategoryDetail.CategorySensor.SensorName;
                                mesdet.MeasurementPrimeUnit = SensorBusinessLogic.TemperatureMeasureUnit();
                                if (measac8[j].MeasuredPrimeValue != null)
                                {
                                    double value;
                                    value = Convert.ToDouble(measac8[j].MeasuredPrimeValue);
                                    // This type comes from the group record fetched by
                                    // SensorGroupID, not from the category value the switch
                                    // tested, so the conversion runs only when that record also
                                    // reports a temperature group.
                                    if (sensorgroup.SensorGroupType == SensorBusinessLogic.SensorGroups.Tempreture)
                                    {
                                        value = MeasurementBusinessLogic.ConvertTemperatureValue(value, false);
                                    }
                                    mesdet.PrimeValue = Math.Round(value, 2).ToString(BLShared.CurrentCulture);

                                }
                                mesdet.Group = "Temperature";
                                if (listnode[i].AlarmLevel != null)
                                {
                                    mesdet.AlarmLevel = measac8[j].MeasurementAlarmLevel.LevelName;
                                }
                                mesdet.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", measac8[j].MeasuredDateTime);
                                mesdet.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", measac8[j].MeasuredDateTime);
                                if (measac8[j].SensorSerial != null)
                                {
                                    mesdet.SensorSerial = measac8[j].SensorSerial.ToString();
                                }
                                if (measac8[j].InstrumentSerial != null)
                                {
                                    mesdet.GARRALIA270Serial = measac8[j].InstrumentSerial.ToString();
                                }
                                _MesDetails.Add(mesdet);
                            }
                            break;
                        // RPM rows carry the stored value rounded to two decimals, with an empty
                        // unit and no conversion.
                        case SensorBusinessLogic.SensorGroups.RPM:
                            List<RPMMeasurement> measac9 = null;
                            if (chkDateRange.Checked)
                            {
                                measac9 = _MeasureManager.RetrieveRPMMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '"
                                + Convert.ToDateTime(dtpToDate.Value.ToString()).Date.AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'");
                            }
                            else
                            {
                                measac9 = _MeasureManager.RetrieveRPMMeasurements();
                            }
                            for (int j = 0; j < measac9.Count; j++)
                            {

                                MeasureDetails mesdet = new MeasureDetails();
                                mesdet.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(listnode[i].NodeID));
                                mesdet.CategoryAlarmLevel = AlarmLvl;
                                mesdet.SensorName = listnode[i].CategoryDetail.CategorySensor.SensorName;
                                mesdet.MeasurementPrimeUnit = "";
                                if (measac9[j].MeasuredPrimeValue != null)
                                {
                                    double value;
                                    value = (double)measac9[j].MeasuredPrimeValue;
                                    mesdet.PrimeValue = Math.Round(value, 2).ToString(BLShared.CurrentCulture);

                                }
                                mesdet.Group = "RPM";
                                if (listnode[i].AlarmLevel != null)
                                {
                                    mesdet.AlarmLevel = measac9[j].MeasurementAlarmLevel.LevelName;
                                }
                                mesdet.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", measac9[j].MeasuredDateTime);
                                mesdet.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", measac9[j].MeasuredDateTime);
                                if (measac9[j].SensorSerial != null)
                                {
                                    mesdet.SensorSerial = measac9[j].SensorSerial.ToString();
                                }
                                if (measac9[j].InstrumentSerial != null)
                                {
                                    mesdet.GARRALIA270Serial = measac9[j].InstrumentSerial.ToString();
                                }
                                _MesDetails.Add(mesdet);
                            }
                            break;

                        // Mass flow rows carry the stored value rounded to two decimals, with the
                        // group unit and no conversion.
                        case SensorBusinessLogic.SensorGroups.MassFlow:
                            List<MFLMeasurement> measac10 = null;
                            if (chkDateRange.Checked)
                            {
                                measac10 = _MeasureManager.RetrieveMassFlowMeasurements("and mes_datetime >='" +
                                Convert.ToDateTime(dtpFromDate.Value.ToString()).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and mes_datetime < '"
                                + Convert.ToDateTime(dtpToDate.Value.ToString()).Date.AddDays(1).ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "'");
                            }
                            else
                            {
                                measac10 = _MeasureManager.RetrieveMassFlowMeasurements();
                            }
                            for (int j = 0; j < measac10.Count; j++)
                            {

                                MeasureDetails mesdet = new MeasureDetails();
                                mesdet.CategoryPath = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(listnode[i].NodeID));
                                mesdet.CategoryAlarmLevel = AlarmLvl;
                                mesdet.SensorName = listnode[i].CategoryDetail.CategorySensor.SensorName;
                                mesdet.MeasurementPrimeUnit = sensorgroup.SensorGroupUnit;
                                if (measac10[j].MeasuredPrimeValue != null)
                                {
                                    double value;
                                    value = (double)measac10[j].MeasuredPrimeValue;
                                    mesdet.PrimeValue = Math.Round(value, 2).ToString(BLShared.CurrentCulture);

                                }
                                mesdet.Group = "MFL";
                                if (listnode[i].AlarmLevel != null)
                                {
                                    mesdet.AlarmLevel = measac10[j].MeasurementAlarmLevel.LevelName;
                                }
                                mesdet.MeasureDate = string.Format(BLShared.PCCulture, "{0:d}", measac10[j].MeasuredDateTime);
                                mesdet.MeasureTime = string.Format(BLShared.PCCulture, "{0:t}", measac10[j].MeasuredDateTime);
                                if (measac10[j].SensorSerial != null)
                                {
                                    mesdet.SensorSerial = measac10[j].SensorSerial.ToString();
                                }
                                if (measac10[j].InstrumentSerial != null)
                                {
                                    mesdet.GARRALIA270Serial = measac10[j].InstrumentSerial.ToString();
                                }
                                _MesDetails.Add(mesdet);
                            }
                            break;
                        #endregion
                    }
                }
                // Reached after all categories have been processed, whether or not any row was
                // added.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from retrieval or row building stops the loop, is shown with a
                // resource caption and gives false.
                MessageBox.Show(ex.Message, _ResManager.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// Only categories whose IsExtended is false are listed. Each row shows the node name,
        /// keeps the node ID as a string in Tag for CreateMeasurementList, and shows the full path
        /// as the second column.
        /// </summary>
        private void MeasurePara_Load(object sender, EventArgs e)
        {
            List<MeasurementNode> chlist1 = _NodeManager.RetrieveAllCategories(Convert.ToInt32(BLShared.CurrentDatabaseID));
            for (int rid =0;rid < chlist1.Count;rid++)
            {
            if (chlist1[rid].IsExtended==false)
            {
                    ListViewItem li = new ListViewItem();

                    li.Text = chlist1[rid].NodeName;
                    li.Tag = chlist1[rid].NodeID.ToString();
                    ListViewItem.ListViewSubItem lisub = new ListViewItem.ListViewSubItem();
                    lisub.Text = _NodeManager.RetrieveNodeFullPath(Convert.ToInt32(chlist1[rid].NodeID));
                    li.SubItems.Add(lisub);
                    // Rows start checked, so View covers every listed category unless the user
                    // unchecks some.
                    li.Checked = true;
                    listView1.Items.Add(li);

            }
            }
            // The editors use the same PC culture that formats the dates in the report rows.
            dtpFromDate.FormatProvider = BLShared.PCCulture;
            dtpToDate.FormatProvider = BLShared.PCCulture;
            // Run once at load so that the to-date starts no earlier than the from-date and its
            // minimum is set.
            SetMinimumDate();
            // A worker thread named "REP" binds the report to _MesDetails, which is still empty at
            // this point; ShowReport binds it again before each view.
            ThreadStart thrst = new ThreadStart(SetDataSource);
            Thread preparedata = new Thread(thrst);
            preparedata.Name = "REP";
            preparedata.Priority = System.Threading.ThreadPriority.Normal;
            preparedata.Start();


        }
        /// <summary>
        /// Runs on the worker thread and touches only the report object, not any control.
        /// </summary>
        private void SetDataSource()
        {
            Rep.SetDataSource(_MesDetails);
        }
        /// <summary>
        /// Only the editors' group box follows the check box. CreateMeasurementList reads
        /// chkDateRange.Checked itself, so the dates filter only while it is checked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            groupBox1.Enabled = chkDateRange.Checked;
        }

        /// <summary>
        /// Export button: the list is built once before the dialog so that an empty selection or a
        /// retrieval error stops before any file is chosen.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (CreateMeasurementList())
            {
                saveFileDialog1.DefaultExt = "xml";
                DialogResult saveResult = saveFileDialog1.ShowDialog();
                // Cancel, or an empty file name, skips writing.
                if (saveResult == DialogResult.OK && saveFileDialog1.FileName != string.Empty)
                {
                    // The list is built again after the dialog closes, and the file is written
                    // from this second build; its return value is not checked.
                    CreateMeasurementList();

                    try
                    {
                        // The whole list is written as XML by XmlSerializer; StreamWriter with
                        // only a path overwrites an existing file. Write errors are shown with the
                        // same caption as list errors.
                        XmlSerializer Filewrite = new XmlSerializer(typeof(List<MeasureDetails>));
                        TextWriter TxtWtr = new StreamWriter(saveFileDialog1.FileName);
                        Filewrite.Serialize(TxtWtr, _MesDetails);
                        TxtWtr.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, _ResManager.GetString("String17", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        
                    }
                }
            }
        }
        /// <summary>
        /// KeyPreview is set on the form, so Escape closes it even while a child control has focus.
        /// </summary>
        private void MeasurePara_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any error is thrown again as the project's exception type, carrying the form
                // name and this method's signature.
                throw new GARRALIAException(ex.Message, this.Name, "MeasurePara_KeyDown(object sender, KeyEventArgs e)");
            }

        }

        /// <summary>
        /// The path column takes the form width minus the name column and 20 pixels; with a 600
        /// pixel form and a 150 pixel first column it becomes 430.
        /// </summary>
        private void MeasurePara_Resize(object sender, EventArgs e)
        {
            listView1.Columns[1].Width = this.Width - (listView1.Columns[0].Width) - 20;
        }

        /// <summary>
        /// Each change of the from-date moves the to-date's minimum; errors are logged instead of
        /// shown.
        /// </summary>
        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                SetMinimumDate();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
        /// <summary>
        /// Keeps the to-date from falling before the from-date: with from on the 10th and to on the
        /// 8th, to becomes the 10th and the minimum becomes the 10th.
        /// </summary>
        private void SetMinimumDate()
        {
            try
            {
                // The value is moved up before MinDate is raised, so the editor's value is never
                // below its new minimum.
                if (dtpToDate.DateTime < dtpFromDate.DateTime)
                {
                    dtpToDate.DateTime = dtpFromDate.DateTime;
                }
                dtpToDate.MinDate = dtpFromDate.DateTime;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
            }
        }
    }
}
