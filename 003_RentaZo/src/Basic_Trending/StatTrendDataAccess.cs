/*
 * Turns the stored measurements of one sensor category into a DataTable for a trend graph.
 * GetGraphLayerData first builds a query fragment from the chosen limit: a recent count, a date
 * range, a start event or none. It then creates the shared measurement manager for the given ID
 * and hands the fragment to one Fill method chosen by sensor group. Each Fill method adds the date
 * column, fetches its measurement list with the fragment and adds one row per measurement. A value
 * column is added only when some measurement has a value for it, and every value is rounded to two
 * decimals.
 */
using System;
using System.Data;
using System.Collections.Generic;
using RentaZo.Database;
using RentaZo.Sensor;
using RentaZo.Measurement;
using RentaZo.MeasurementParameter;
using RentaZo.Event;
namespace RentaZo.Basic_Trending
{
    /// <summary>
    /// Inherits DataAccess but adds no state of its own beyond the manager field below; a table is
    /// produced only through GetGraphLayerData.
    /// </summary>
    public class StatTrendDataAccess : DataAccess
    {
        /// <summary>
        /// Replaced on every GetGraphLayerData call before any Fill method runs, so the Fill
        /// methods read the manager for the current CategoryID; calling a Fill method before the
        /// first GetGraphLayerData would meet a null field.
        /// </summary>
        MeasurementBusinessLogic _MeasureManager;
        /// <summary>
        /// Returns a new table per call; LimitValue is read differently per LimitType: a count, two
        /// comma-separated timestamps, or an event ID.
        /// </summary>
        public DataTable GetGraphLayerData(SensorBusinessLogic.SensorGroups CategoryType, int CategoryID, MesParaBusinessLogic.MeasurementLimits LimitType, String LimitValue)
        {
            DataTable LayerData=null;
            String Condition = string.Empty;
            // The fragment comes in two shapes: the Most_Recent and default forms start with
            // "order by", while the date forms start with "and", so the Retrieve methods receive
            // either a bare ordering or an extra filter followed by an ordering.
            switch (LimitType)
            {
                case MesParaBusinessLogic.MeasurementLimits.Most_Recent:
                    int RecentCount;
                    // The TryParse result is ignored, so text that is not a whole number leaves
                    // RecentCount at 0 and produces "limit 0"; for "50" the fragment is "order by
                    // mes_datetime desc limit 50", newest first.
                    int.TryParse(LimitValue, out RecentCount);
                    Condition = "order by mes_datetime desc limit " + RecentCount;
                    break;
                case MesParaBusinessLogic.MeasurementLimits.Date_Range:
                    // Both timestamps must be in dd/MMM/yyyy HH:mm:ss and are split at the first
                    // comma; with no comma IndexOf gives -1 and Substring(0, -1) throws
                    // ArgumentOutOfRangeException. The null provider means the month abbreviation
                    // is parsed with the current culture.
                    DateTime startDate = DateTime.ParseExact(LimitValue.Substring(0, LimitValue.IndexOf(",")), "dd/MMM/yyyy HH:mm:ss", null);
                    DateTime endDate = DateTime.ParseExact(LimitValue.Substring(LimitValue.IndexOf(",") + 1), "dd/MMM/yyyy HH:mm:ss", null);
                    // Only the calendar day of each bound is used, since both sides go through
                    // date(), so the whole end day is included whatever its time part says; the
                    // invariant culture keeps the yyyy-MM-dd text free of local digits.
                    Condition = "and date(mes_datetime) >='" + startDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "' and date(mes_datetime) <= '" + endDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "' order by mes_datetime";
                    break;
                case MesParaBusinessLogic.MeasurementLimits.From_Event:
                    EventBusinessLogic EventMgr = new EventBusinessLogic();
                    // LimitValue must be a numeric event ID here; Convert.ToInt32 throws
                    // FormatException on other text.
                    Event.Event Ev = EventMgr.RetrieveEvent(Convert.ToInt32(LimitValue));
                    // The comparison is strictly greater on the day alone, so measurements taken
                    // later on the event's own day are left out, and results start on the
                    // following day.
                    Condition = "and date(mes_datetime) >'" + Ev.EventDateTime.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "' order by mes_datetime";
                    break;
                default:
                    // No limit value is read; every measurement for the category is requested,
                    // oldest first.
                    Condition = "order by mes_datetime";
                    break;
            }
            LayerData = new DataTable();
            // The manager is bound to CategoryID here and stored in the field the Fill methods
            // use.
            _MeasureManager = new MeasurementBusinessLogic(CategoryID);
            // A sensor group not listed here matches no case, so the table is returned with no
            // columns and no rows.
            switch (CategoryType)
            {
                case Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                    FillUltrasoundBasicData(LayerData, Condition);
                    break;
                case Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    FillAcceleroBasicData(LayerData, Condition);
                    break;
                case Sensor.SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    FillAccousticBasicData(LayerData, Condition);
                    break;
                case Sensor.SensorBusinessLogic.SensorGroups.Tempreture:
                    FillTempretureData(LayerData, Condition);
                    break;
                case Sensor.SensorBusinessLogic.SensorGroups.RPM:
                    FillRPMData(LayerData, Condition);
                    break;
                case Sensor.SensorBusinessLogic.SensorGroups.MassFlow:
                    FillMassFlowBasicData(LayerData, Condition);
                    break;
                case Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    FillHumidityData(LayerData, Condition);
                    break;
            }
            return LayerData;
        }
        /// <summary>
        /// Reads ultrasound measurements and writes up to four rounded value columns next to the
        /// date. Because each Fill method adds the MeasureDate column unconditionally, it must run
        /// on a fresh table; a second call on the same table would throw DuplicateNameException.
        /// </summary>
        private void FillUltrasoundBasicData(DataTable LayerData, String FilterCondition)
        {
            List<BasicMeasurement> MesList = _MeasureManager.RetrieveUltrasoundBasicMeasurements(FilterCondition);
            // The date column is added before the loop, so even an empty measurement list yields a
            // table with this one column.
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int i = 0; i < MesList.Count; i++)
            {
                DataRow LayerRow = LayerData.NewRow();
                // The timestamp is written as text and converted by the column into its DateTime
                // type.
                LayerRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = MesList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                // A value column is created the first time any measurement has that value. If the
                // first measurement lacks a peak and the second has one, the column appears at the
                // second row and the first row's cell stays DBNull. Column order therefore follows
                // the order in which values first appear.
                if (MesList[i].MeasuredPrimeValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString(), typeof(Double));
                    // Math.Round to two places, for example 12.3456 becomes 12.35; rounding
                    // happens here, so the table never holds more precision than the graph shows.
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()] = Math.Round(MesList[i].MeasuredPrimeValue.Value, 2);
                }
                if (MesList[i].MeasuredPeakValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString(), typeof(Double));
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()] = Math.Round(MesList[i].MeasuredPeakValue.Value, 2);
                }
                if (MesList[i].RealPeakValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString(), typeof(Double));
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.USPeak.ToString()] = Math.Round(MesList[i].RealPeakValue.Value, 2);
                }
                if(MesList[i].CrestFactor!=null)
                {
                    if(!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString(), typeof(Double));
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()] = Math.Round(MesList[i].CrestFactor.Value, 2);
                }
                // The row is added after all its cells are set; columns added later by other rows
                // leave this row's cell as DBNull.
                LayerData.Rows.Add(LayerRow);
            }
        }
        /// <summary>
        /// Same pattern as the ultrasound method, but on accelerometer measurements, with the
        /// acceleration and velocity values passed through the manager's conversion helpers before
        /// rounding.
        /// </summary>
        private void FillAcceleroBasicData(DataTable LayerData, String FilterCondition)
        {
            List<AcceleroStaticMeasurement> MesList = _MeasureManager.RetrieveAcceleroStaticMeasurements(FilterCondition);
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int i = 0; i < MesList.Count; i++)
            {
                DataRow LayerRow = LayerData.NewRow();
                LayerRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = MesList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (MesList[i].MeasuredPrimeValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString(), typeof(Double));
                    // The conversion runs before rounding, so the two decimals apply to the
                    // converted value, not the stored one.
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.VibAccRMS.ToString()] = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(MesList[i].MeasuredPrimeValue.Value, false), 2);
                }
                if (MesList[i].RealPeakValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString(), typeof(Double));
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.VibAccPeak.ToString()] = Math.Round(MeasurementBusinessLogic.ConvertAccelerationValue(MesList[i].RealPeakValue.Value, false), 2);
                }
                if (MesList[i].CrestFactor != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString(), typeof(Double));
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.VibAccCrestFactor.ToString()] = Math.Round(MesList[i].CrestFactor.Value, 2);
                }
                // The Speed value is stored under the velocity RMS column, after the velocity
                // conversion.
                if (MesList[i].Speed != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString(), typeof(Double));
                    // As with acceleration, the velocity is converted first and rounded second.
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.VibVeloRMS.ToString()] = Math.Round(MeasurementBusinessLogic.ConvertVelocityValue(MesList[i].Speed.Value, false), 2);
                }
                LayerData.Rows.Add(LayerRow);
            }
        }
        /// <summary>
        /// Acoustic measurements are written to the same column names as ultrasound RMS, max RMS
        /// and crest factor; there is no real-peak column in this group.
        /// </summary>
        private void FillAccousticBasicData(DataTable LayerData, String FilterCondition)
        {
            // The list element type is shared with ultrasound, but a different Retrieve method
            // supplies it.
            List<BasicMeasurement> MesList = _MeasureManager.RetrieveAcousticBasicMeasurements(FilterCondition);
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int i = 0; i < MesList.Count; i++)
            {
                DataRow LayerRow = LayerData.NewRow();
                LayerRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = MesList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (MesList[i].MeasuredPrimeValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString(), typeof(Double));
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.USRMS.ToString()] = Math.Round(MesList[i].MeasuredPrimeValue.Value, 2);
                }
                if (MesList[i].MeasuredPeakValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString(), typeof(Double));
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.USMaxRMS.ToString()] = Math.Round(MesList[i].MeasuredPeakValue.Value, 2);
                }
                if (MesList[i].CrestFactor != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString(), typeof(Double));
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.USCrestFactor.ToString()] = Math.Round(MesList[i].CrestFactor.Value, 2);
                }
                LayerData.Rows.Add(LayerRow);
            }
        }
        /// <summary>
        /// Writes two columns beside the date: the dry temperature, which goes through the
        /// temperature conversion, and the relative humidity, which is only rounded.
        /// </summary>
        private void FillHumidityData(DataTable LayerData, String FilterCondition)
        {
            List<HumidityMeasurement> MesList = _MeasureManager.RetrieveHumidityMeasurements(FilterCondition);
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int i = 0; i < MesList.Count; i++)
            {
                DataRow LayerRow = LayerData.NewRow();
                LayerRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = MesList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (MesList[i].MeasuredPrimeValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString(), typeof(Double));
                    // The temperature conversion runs before rounding, as in the temperature
                    // method.
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.HumidityDryTemp.ToString()] = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(MesList[i].MeasuredPrimeValue.Value, false), 2);
                }
                if (MesList[i].MeasuredRelativeHumidityValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString(), typeof(Double));
                    // Relative humidity skips any conversion and is rounded to two places as
                    // stored.
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.HumidityRel.ToString()] = Math.Round(MesList[i].MeasuredRelativeHumidityValue.Value, 2);
                }
                LayerData.Rows.Add(LayerRow);
            }
        }
        /// <summary>
        /// A single value column, created only if at least one measurement has a value; an all-null
        /// list yields date-only rows.
        /// </summary>
        private void FillTempretureData(DataTable LayerData, String FilterCondition)
        {
            List<TemperatureMeasurement> MesList = _MeasureManager.RetrieveTemperatureMeasurements(FilterCondition);
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int i = 0; i < MesList.Count; i++)
            {
                DataRow LayerRow = LayerData.NewRow();
                LayerRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = MesList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (MesList[i].MeasuredPrimeValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString(), typeof(Double));
                    // Uses the same conversion call as the humidity dry temperature, so both
                    // graphs show temperature in the same form.
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.TemperatureValue.ToString()] = Math.Round(MeasurementBusinessLogic.ConvertTemperatureValue(MesList[i].MeasuredPrimeValue.Value, false), 2);
                }
                LayerData.Rows.Add(LayerRow);
            }
        }
        /// <summary>
        /// A single RPM column, rounded without conversion; rows whose value is null keep only the
        /// date.
        /// </summary>
        private void FillRPMData(DataTable LayerData, String FilterCondition)
        {
            List<RPMMeasurement> MesList = _MeasureManager.RetrieveRPMMeasurements(FilterCondition);
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int i = 0; i < MesList.Count; i++)
            {
                DataRow LayerRow = LayerData.NewRow();
                LayerRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = MesList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (MesList[i].MeasuredPrimeValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString(), typeof(Double));
                    // No conversion helper is applied to RPM values.
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.RPMValue.ToString()] = Math.Round(MesList[i].MeasuredPrimeValue.Value, 2);
                }
                LayerData.Rows.Add(LayerRow);
            }
        }
        /// <summary>
        /// A single mass-flow value column, rounded without conversion, filled the same way as the
        /// RPM method.
        /// </summary>
        private void FillMassFlowBasicData(DataTable LayerData, String FilterCondition)
        {
            List<MFLMeasurement> MesList = _MeasureManager.RetrieveMassFlowMeasurements(FilterCondition);
            LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(DateTime));
            for (int i = 0; i < MesList.Count; i++)
            {
                DataRow LayerRow = LayerData.NewRow();
                LayerRow[StatTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = MesList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss");
                if (MesList[i].MeasuredPrimeValue != null)
                {
                    if (!LayerData.Columns.Contains(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()))
                        LayerData.Columns.Add(StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString(), typeof(Double));
                    // No conversion helper is applied to mass-flow values; they are rounded to two
                    // places as stored.
                    LayerRow[StatTrendBusinessLogic.LayerDataColumns.MFLValue.ToString()] = Math.Round(MesList[i].MeasuredPrimeValue.Value, 2);
                }
                // Every measurement adds a row even when its value is null, so the row count
                // always equals the list count.
                LayerData.Rows.Add(LayerRow);
            }
        }
    }
}
