#pragma warning disable 1591

namespace RentaZo
{
    using System.Windows.Forms;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Runtime;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinListView;
    using Infragistics.Win.UltraWinTabControl;
    using Infragistics.Win.UltraWinTabbedMdi;
	
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void InitializeComponentPart2()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			Infragistics.Win.UltraWinGrid.UltraGridBand band1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MeasureViewList", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispvlCategoryID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispvlCategoryName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispvlBasicFullHumidityViewList = new UltraGridColumn("BasicFullHumidityViewList");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispvlBasicFullMeasureViewList = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BasicFullMeasureViewList");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispvlExtMeasureViewList = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ExtMeasureViewList");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispvlBasicFullAcceleroViewList = new UltraGridColumn("BasicFullAcceleroViewList");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispvlAcceleroDynamicMeasureViewList = new UltraGridColumn("AcceleroDynamicMeasureViewList");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispvlRPMFullViewList = new UltraGridColumn("RPMFullViewList");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispvlMFLFullViewList = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MFLFullViewList");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispvlTemperatureFullViewList = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TemperatureFullViewList");
		
			Infragistics.Win.UltraWinGrid.UltraGridBand band2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BasicFullHumidityViewList", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullMeasurementID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullCategoryID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullAlarmIcon = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullAlarmLevelName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullMeasuredPrimeValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullDewPointValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DewPointValue");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullMeasuredRelativeHumidityValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredRelativeHumidityValue");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullSoftID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullSensorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullMeasurementDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullMeasurementTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullIsMannual = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullSensorSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullInstrumentSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullSensorLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullInstrumentLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispHbasicfullOperatorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
		
			Infragistics.Win.UltraWinGrid.UltraGridBand band3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BasicFullMeasureViewList", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMeasurementID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullCategoryID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAlarmIcon = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAlarmLevelName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMeasuredPrimeValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMeasuredPeak = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPeak");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMeasuredRealPeak = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredRealPeak");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullCrestFactor = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CrestFactor");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullSoftID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullSensorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMeasurementDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMeasurementTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullIsMannual = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullSensorSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullInstrumentSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullSensitivity = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sensitivity");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullSensorLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullInstrumentLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullResonantFrequency = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResonantFrequency");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMixerFrequency = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MixerFrequency");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullSpecFlags = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Recordtime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullOperatorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
		
			Infragistics.Win.UltraWinGrid.UltraGridBand band4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ExtMeasureViewList", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtMeasurementID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtCategoryID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtWAVEFileName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WaveFileName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtSampleRate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SampleRate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtNoOfSamples = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NoOfSamples");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtBitsPerSample = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BitsPerSample");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtSoftID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtSensorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtMeasurementDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtMeasurementTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtIsManual = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtSensorSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtInstrumentSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtSensitivity = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sensitivity");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtSensorLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtInstrumentLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtResonantFrequency = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResonantFrequency");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtMixerFrequency = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MixerFrequency");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtLengthInSeconds = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LengthInSeconds");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispExtOperatorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
		
			Infragistics.Win.UltraWinGrid.UltraGridBand band5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("BasicFullAcceleroViewList", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccMeasurementID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccCategoryID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccAlarmIcon = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccAlarmLevelName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccMeasuredPrimeValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccMeasuredRealPeak = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredRealPeak");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccCrestFactor = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CrestFactor");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccSpeed = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Speed");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccSoftID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccSensorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccMeasurementDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccMeasurementTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccIsMannual = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccSensorSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccInstrumentSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccSensitivity = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sensitivity");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccSensorLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccInstrumentLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccResonantFrequency = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResonantFrequency");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccMixerFrequency = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MixerFrequency");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccSpecFlags = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Recordtime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullAccOperatorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
		
			Infragistics.Win.UltraWinGrid.UltraGridBand band6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("AcceleroDynamicMeasureViewList", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccMeasurementID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccCategoryID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccWAVEFileName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WaveFileName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccSampleRate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SampleRate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccNoOfSamples = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NoOfSamples");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccBitsPerSample = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BitsPerSample");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccSoftID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccSensorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccMeasurementDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccMeasurementTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccIsMannual = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccSensorSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccInstrumentSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccSensitivity = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sensitivity");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccSensorLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccInstrumentLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccResonantFrequency = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResonantFrequency");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccMixerFrequency = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MixerFrequency");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccSpecLengthInSeconds = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LengthInSeconds");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispDynamicAccOperatorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
		
			Infragistics.Win.UltraWinGrid.UltraGridBand band7 = new Infragistics.Win.UltraWinGrid.UltraGridBand("RPMFullViewList", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMMeasurementID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMCategoryID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMAlarmIcon = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMAlarmLevelName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMMeasuredPrimeValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMSoftID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMSensorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMMeasurementDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMMeasurementTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMIsMannual = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMSensorSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMInstrumentSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMSensorLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMInstrumentLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullRPMOperatorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
		
			Infragistics.Win.UltraWinGrid.UltraGridBand band8 = new Infragistics.Win.UltraWinGrid.UltraGridBand("MFLFullViewList", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLMeasurementID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLCategoryID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLAlarmIcon = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLAlarmLevelName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLMeasuredPrimeValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLSoftID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLSensorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLMeasurementDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLMeasurementTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLIsMannual = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLSensorSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLInstrumentSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLSensorLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLInstrumentLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullMFLOperatorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");
		
			Infragistics.Win.UltraWinGrid.UltraGridBand band9 = new Infragistics.Win.UltraWinGrid.UltraGridBand("TemperatureFullViewList", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempMeasurementID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempCategoryID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CategoryID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempAlarmIcon = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmIcon");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempAlarmLevelName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AlarmLevelName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempMeasuredPrimeValue = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasuredPrimeValue");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempMeasuredEmissivity = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Emissivity");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempSoftID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SoftID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempSensorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempMeasurementDate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempMeasurementTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MeasurementTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempIsMannual = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsMannual");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempSensorSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempInstrumentSerial = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentSerial");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempSensorLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SensorLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempInstrumentLCDateTime = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InstrumentLCDateTime");
			Infragistics.Win.UltraWinGrid.UltraGridColumn dispBasicfullTempOperatorName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("OperatorName");

            // 
			// ugMeasurementList ViewList Band
			//
			band1.ColHeadersVisible = false;
			dispvlCategoryID.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispvlCategoryID.Header.VisiblePosition = 0;
			dispvlCategoryID.Hidden = true;
			dispvlCategoryID.Width = 176;
			dispvlCategoryName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispvlCategoryName.Header.Caption = resources.GetString("resource.Caption");
			dispvlCategoryName.Header.VisiblePosition = 1;
			dispvlCategoryName.Width = 333;
			dispvlBasicFullHumidityViewList.Header.VisiblePosition = 2;
			dispvlBasicFullMeasureViewList.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispvlBasicFullMeasureViewList.Header.VisiblePosition = 3;
			dispvlExtMeasureViewList.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispvlExtMeasureViewList.Header.VisiblePosition = 4;
			dispvlBasicFullAcceleroViewList.Header.VisiblePosition = 5;
			dispvlAcceleroDynamicMeasureViewList.Header.VisiblePosition = 6;
			dispvlRPMFullViewList.Header.VisiblePosition = 7;
			dispvlMFLFullViewList.Header.VisiblePosition = 8;
			dispvlTemperatureFullViewList.Header.VisiblePosition = 9;
			
			band1.Columns.AddRange(new object[] {
            dispvlCategoryID, dispvlCategoryName,
			dispvlBasicFullHumidityViewList,
			dispvlBasicFullMeasureViewList, dispvlExtMeasureViewList,
			dispvlBasicFullAcceleroViewList,
			dispvlAcceleroDynamicMeasureViewList,
			dispvlRPMFullViewList, dispvlMFLFullViewList,
			dispvlTemperatureFullViewList
			});
			band1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			
			//
			// ugMeasurementList Humidity Band
			// 
			dispHbasicfullMeasurementID.Header.VisiblePosition = 0;
			dispHbasicfullMeasurementID.Hidden = true;
			dispHbasicfullMeasurementID.Width = 14;
			dispHbasicfullCategoryID.Header.VisiblePosition = 1;
			dispHbasicfullCategoryID.Hidden = true;
			dispHbasicfullCategoryID.Width = 14;
			dispHbasicfullAlarmIcon.Header.Caption = resources.GetString("resource.Caption1");
			dispHbasicfullAlarmIcon.Header.VisiblePosition = 2;
			dispHbasicfullAlarmIcon.Width = 14;
			dispHbasicfullAlarmLevelName.Header.Caption = resources.GetString("resource.Caption2");
			dispHbasicfullAlarmLevelName.Header.VisiblePosition = 3;
			dispHbasicfullAlarmLevelName.Width = 15;
			dispHbasicfullMeasuredPrimeValue.Header.Caption = resources.GetString("resource.Caption3");
			dispHbasicfullMeasuredPrimeValue.Header.VisiblePosition = 5;
			dispHbasicfullMeasuredPrimeValue.Width = 72;
			resources.ApplyResources(dispHbasicfullDewPointValue.Header, "ultraGridColumn26.Header");
			dispHbasicfullDewPointValue.Header.VisiblePosition = 6;
			dispHbasicfullDewPointValue.Width = 20;
			dispHbasicfullDewPointValue.ForceApplyResources = "Header";
			resources.ApplyResources(dispHbasicfullMeasuredRelativeHumidityValue.Header, "ultraGridColumn24.Header");
			dispHbasicfullMeasuredRelativeHumidityValue.Header.VisiblePosition = 4;
			dispHbasicfullMeasuredRelativeHumidityValue.Width = 53;
			dispHbasicfullMeasuredRelativeHumidityValue.ForceApplyResources = "Header";
			dispHbasicfullSoftID.Header.Caption = resources.GetString("resource.Caption4");
			dispHbasicfullSoftID.Header.VisiblePosition = 7;
			dispHbasicfullSoftID.Width = 14;
			dispHbasicfullSensorName.Header.Caption = resources.GetString("resource.Caption5");
			dispHbasicfullSensorName.Header.VisiblePosition = 8;
			dispHbasicfullSensorName.Width = 14;
			dispHbasicfullMeasurementDate.Header.Caption = resources.GetString("resource.Caption6");
			dispHbasicfullMeasurementDate.Header.VisiblePosition = 9;
			dispHbasicfullMeasurementDate.Width = 14;
			dispHbasicfullMeasurementTime.Header.Caption = resources.GetString("resource.Caption7");
			dispHbasicfullMeasurementTime.Header.VisiblePosition = 10;
			dispHbasicfullMeasurementTime.Width = 14;
			dispHbasicfullIsMannual.Header.Caption = resources.GetString("resource.Caption8");
			dispHbasicfullIsMannual.Header.VisiblePosition = 11;
			dispHbasicfullIsMannual.Width = 14;
			dispHbasicfullSensorSerial.Header.Caption = resources.GetString("resource.Caption9");
			dispHbasicfullSensorSerial.Header.VisiblePosition = 12;
			dispHbasicfullSensorSerial.Width = 14;
			dispHbasicfullInstrumentSerial.Header.Caption = resources.GetString("resource.Caption10");
			dispHbasicfullInstrumentSerial.Header.VisiblePosition = 13;
			dispHbasicfullInstrumentSerial.Width = 14;
			dispHbasicfullSensorLCDateTime.Header.Caption = resources.GetString("resource.Caption11");
			dispHbasicfullSensorLCDateTime.Header.VisiblePosition = 14;
			dispHbasicfullSensorLCDateTime.Width = 14;
			dispHbasicfullInstrumentLCDateTime.Header.Caption = resources.GetString("resource.Caption12");
			dispHbasicfullInstrumentLCDateTime.Header.VisiblePosition = 15;
			dispHbasicfullInstrumentLCDateTime.Width = 14;
			dispHbasicfullOperatorName.Header.Caption = resources.GetString("resource.Caption13");
			dispHbasicfullOperatorName.Header.VisiblePosition = 16;
			dispHbasicfullOperatorName.Width = 14;
			
			
			band2.Columns.AddRange(new object[] {
            dispHbasicfullMeasurementID, dispHbasicfullCategoryID,
			dispHbasicfullAlarmIcon, dispHbasicfullAlarmLevelName,
			dispHbasicfullMeasuredPrimeValue,
			dispHbasicfullDewPointValue,
			dispHbasicfullMeasuredRelativeHumidityValue,
			dispHbasicfullSoftID, dispHbasicfullSensorName,
			dispHbasicfullMeasurementDate,
			dispHbasicfullMeasurementTime,
			dispHbasicfullIsMannual, dispHbasicfullSensorSerial,
			dispHbasicfullInstrumentSerial,
			dispHbasicfullSensorLCDateTime,
			dispHbasicfullInstrumentLCDateTime,
			dispHbasicfullOperatorName
			});
			band2.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			
			//
			// ugMeasurementList Basic Full Measure Band
			//

			dispBasicfullMeasurementID.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullMeasurementID.Header.VisiblePosition = 0;
			dispBasicfullMeasurementID.Hidden = true;
			dispBasicfullMeasurementID.Width = 14;
			dispBasicfullCategoryID.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullCategoryID.Header.VisiblePosition = 1;
			dispBasicfullCategoryID.Hidden = true;
			dispBasicfullCategoryID.Width = 28;
			dispBasicfullAlarmIcon.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullAlarmIcon.Header.Caption = resources.GetString("resource.Caption14");
			dispBasicfullAlarmIcon.Header.VisiblePosition = 2;
			dispBasicfullAlarmIcon.Width = 14;
			dispBasicfullAlarmLevelName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullAlarmLevelName.Header.Caption = resources.GetString("resource.Caption15");
			dispBasicfullAlarmLevelName.Header.VisiblePosition = 3;
			dispBasicfullAlarmLevelName.Width = 14;
			dispBasicfullMeasuredPrimeValue.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullMeasuredPrimeValue.Header.Caption = resources.GetString("resource.Caption16");
			dispBasicfullMeasuredPrimeValue.Header.VisiblePosition = 4;
			dispBasicfullMeasuredPrimeValue.Width = 14;
			dispBasicfullMeasuredPeak.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullMeasuredPeak.Header.Caption = resources.GetString("resource.Caption17");
			dispBasicfullMeasuredPeak.Header.VisiblePosition = 5;
			dispBasicfullMeasuredPeak.Width = 14;
			resources.ApplyResources(dispBasicfullMeasuredRealPeak.Header, "ultraGridColumn148.Header");
			dispBasicfullMeasuredRealPeak.Header.VisiblePosition = 6;
			dispBasicfullMeasuredRealPeak.Width = 14;
			dispBasicfullMeasuredRealPeak.ForceApplyResources = "Header";
			dispBasicfullCrestFactor.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullCrestFactor.Header.Caption = resources.GetString("resource.Caption18");
			dispBasicfullCrestFactor.Header.VisiblePosition = 7;
			dispBasicfullCrestFactor.Width = 14;
			dispBasicfullSoftID.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullSoftID.Header.Caption = resources.GetString("resource.Caption19");
			dispBasicfullSoftID.Header.VisiblePosition = 8;
			dispBasicfullSoftID.Width = 14;
			dispBasicfullSensorName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullSensorName.Header.Caption = resources.GetString("resource.Caption20");
			dispBasicfullSensorName.Header.VisiblePosition = 9;
			dispBasicfullSensorName.Width = 14;
			dispBasicfullMeasurementDate.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullMeasurementDate.Header.Caption = resources.GetString("resource.Caption21");
			dispBasicfullMeasurementDate.Header.VisiblePosition = 10;
			dispBasicfullMeasurementDate.Width = 14;
			dispBasicfullMeasurementTime.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullMeasurementTime.Header.Caption = resources.GetString("resource.Caption22");
			dispBasicfullMeasurementTime.Header.VisiblePosition = 11;
			dispBasicfullMeasurementTime.Width = 14;
			dispBasicfullIsMannual.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullIsMannual.Header.Caption = resources.GetString("resource.Caption23");
			dispBasicfullIsMannual.Header.VisiblePosition = 12;
			dispBasicfullIsMannual.Width = 14;
			dispBasicfullSensorSerial.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullSensorSerial.Header.Caption = resources.GetString("resource.Caption24");
			dispBasicfullSensorSerial.Header.VisiblePosition = 13;
			dispBasicfullSensorSerial.Width = 14;
			dispBasicfullInstrumentSerial.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullInstrumentSerial.Header.Caption = resources.GetString("resource.Caption25");
			dispBasicfullInstrumentSerial.Header.VisiblePosition = 14;
			dispBasicfullInstrumentSerial.Width = 14;
			dispBasicfullSensitivity.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullSensitivity.Header.VisiblePosition = 15;
			dispBasicfullSensitivity.Width = 14;
			dispBasicfullSensorLCDateTime.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullSensorLCDateTime.Header.Caption = resources.GetString("resource.Caption26");
			dispBasicfullSensorLCDateTime.Header.VisiblePosition = 16;
			dispBasicfullSensorLCDateTime.Width = 14;
			dispBasicfullInstrumentLCDateTime.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullInstrumentLCDateTime.Header.Caption = resources.GetString("resource.Caption27");
			dispBasicfullInstrumentLCDateTime.Header.VisiblePosition = 17;
			dispBasicfullInstrumentLCDateTime.Width = 14;
			dispBasicfullResonantFrequency.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullResonantFrequency.Header.Caption = resources.GetString("resource.Caption28");
			dispBasicfullResonantFrequency.Header.VisiblePosition = 18;
			dispBasicfullResonantFrequency.Width = 14;
			dispBasicfullMixerFrequency.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullMixerFrequency.Header.Caption = resources.GetString("resource.Caption29");
			dispBasicfullMixerFrequency.Header.VisiblePosition = 19;
			dispBasicfullMixerFrequency.Width = 14;
			resources.ApplyResources(dispBasicfullSpecFlags.Header, "ultraGridColumn4.Header");
			dispBasicfullSpecFlags.Header.VisiblePosition = 20;
			dispBasicfullSpecFlags.Width = 48;
			dispBasicfullSpecFlags.ForceApplyResources = "Header";
			dispBasicfullOperatorName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispBasicfullOperatorName.Header.Caption = resources.GetString("resource.Caption30");
			dispBasicfullOperatorName.Header.VisiblePosition = 21;
			dispBasicfullOperatorName.Width = 14;
			band3.Columns.AddRange(new object[] {
            dispBasicfullMeasurementID, dispBasicfullCategoryID,
			dispBasicfullAlarmIcon, dispBasicfullAlarmLevelName,
			dispBasicfullMeasuredPrimeValue, dispBasicfullMeasuredPeak,
			dispBasicfullMeasuredRealPeak,
			dispBasicfullCrestFactor, dispBasicfullSoftID,
			dispBasicfullSensorName,
			dispBasicfullMeasurementDate,
			dispBasicfullMeasurementTime,
			dispBasicfullIsMannual, dispBasicfullSensorSerial,
			dispBasicfullInstrumentSerial,
			dispBasicfullSensitivity, dispBasicfullSensorLCDateTime,
			dispBasicfullInstrumentLCDateTime,
			dispBasicfullResonantFrequency, dispBasicfullMixerFrequency,
			dispBasicfullSpecFlags,
			dispBasicfullOperatorName
			});
			band3.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			
			//
			// ugMeasurementList Ext Wave Select Band
			// 
			dispExtMeasurementID.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtMeasurementID.Header.VisiblePosition = 0;
			dispExtMeasurementID.Hidden = true;
			dispExtMeasurementID.Width = 14;
			dispExtCategoryID.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtCategoryID.Header.VisiblePosition = 1;
			dispExtCategoryID.Hidden = true;
			dispExtCategoryID.Width = 27;
			dispExtWAVEFileName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtWAVEFileName.Header.Caption = resources.GetString("resource.Caption31");
			dispExtWAVEFileName.Header.VisiblePosition = 2;
			dispExtWAVEFileName.Width = 20;
			dispExtSampleRate.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtSampleRate.Header.Caption = resources.GetString("resource.Caption32");
			dispExtSampleRate.Header.VisiblePosition = 3;
			dispExtSampleRate.Width = 22;
			dispExtNoOfSamples.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtNoOfSamples.Header.Caption = resources.GetString("resource.Caption33");
			dispExtNoOfSamples.Header.VisiblePosition = 4;
			dispExtNoOfSamples.Width = 14;
			dispExtBitsPerSample.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtBitsPerSample.Header.Caption = resources.GetString("resource.Caption34");
			dispExtBitsPerSample.Header.VisiblePosition = 5;
			dispExtBitsPerSample.Width = 14;
			dispExtSoftID.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtSoftID.Header.Caption = resources.GetString("resource.Caption35");
			dispExtSoftID.Header.VisiblePosition = 6;
			dispExtSoftID.Width = 14;
			dispExtSensorName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtSensorName.Header.Caption = resources.GetString("resource.Caption36");
			dispExtSensorName.Header.VisiblePosition = 7;
			dispExtSensorName.Width = 14;
			dispExtMeasurementDate.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtMeasurementDate.Header.Caption = resources.GetString("resource.Caption37");
			dispExtMeasurementDate.Header.VisiblePosition = 8;
			dispExtMeasurementDate.Width = 14;
			dispExtMeasurementTime.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtMeasurementTime.Header.Caption = resources.GetString("resource.Caption38");
			dispExtMeasurementTime.Header.VisiblePosition = 9;
			dispExtMeasurementTime.Width = 14;
			dispExtIsManual.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtIsManual.Header.Caption = resources.GetString("resource.Caption39");
			dispExtIsManual.Header.VisiblePosition = 10;
			dispExtIsManual.Width = 14;
			dispExtSensorSerial.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtSensorSerial.Header.Caption = resources.GetString("resource.Caption40");
			dispExtSensorSerial.Header.VisiblePosition = 11;
			dispExtSensorSerial.Width = 14;
			dispExtInstrumentSerial.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtInstrumentSerial.Header.Caption = resources.GetString("resource.Caption41");
			dispExtInstrumentSerial.Header.VisiblePosition = 12;
			dispExtInstrumentSerial.Width = 14;
			dispExtSensitivity.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtSensitivity.Header.VisiblePosition = 13;
			dispExtSensitivity.Width = 14;
			dispExtSensorLCDateTime.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtSensorLCDateTime.Header.Caption = resources.GetString("resource.Caption42");
			dispExtSensorLCDateTime.Header.VisiblePosition = 14;
			dispExtSensorLCDateTime.Width = 14;
			dispExtInstrumentLCDateTime.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtInstrumentLCDateTime.Header.Caption = resources.GetString("resource.Caption43");
			dispExtInstrumentLCDateTime.Header.VisiblePosition = 15;
			dispExtInstrumentLCDateTime.Width = 14;
			dispExtResonantFrequency.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtResonantFrequency.Header.Caption = resources.GetString("resource.Caption44");
			dispExtResonantFrequency.Header.VisiblePosition = 16;
			dispExtResonantFrequency.Width = 14;
			dispExtMixerFrequency.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtMixerFrequency.Header.Caption = resources.GetString("resource.Caption45");
			dispExtMixerFrequency.Header.VisiblePosition = 17;
			dispExtMixerFrequency.Width = 14;
			dispExtLengthInSeconds.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtLengthInSeconds.Header.Caption = resources.GetString("resource.Caption46");
			dispExtLengthInSeconds.Header.VisiblePosition = 18;
			dispExtLengthInSeconds.Width = 14;
			dispExtOperatorName.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			dispExtOperatorName.Header.Caption = resources.GetString("resource.Caption47");
			dispExtOperatorName.Header.VisiblePosition = 19;
			dispExtOperatorName.Width = 62;
			band4.Columns.AddRange(new object[] {
            dispExtMeasurementID, dispExtCategoryID,
			dispExtWAVEFileName, dispExtSampleRate, dispExtNoOfSamples,
			dispExtBitsPerSample, dispExtSoftID, dispExtSensorName,
			dispExtMeasurementDate, dispExtMeasurementTime,
			dispExtIsManual, dispExtSensorSerial,
			dispExtInstrumentSerial, dispExtSensitivity,
			dispExtSensorLCDateTime, dispExtInstrumentLCDateTime,
			dispExtResonantFrequency, dispExtMixerFrequency,
			dispExtLengthInSeconds, dispExtOperatorName
			});
			band4.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			
			//
			// ugMeasurementList Basic Full Accelero Band
			//
			dispBasicfullAccMeasurementID.Header.VisiblePosition = 0;
			dispBasicfullAccMeasurementID.Hidden = true;
			dispBasicfullAccMeasurementID.Width = 14;
			dispBasicfullAccCategoryID.Header.VisiblePosition = 1;
			dispBasicfullAccCategoryID.Hidden = true;
			dispBasicfullAccCategoryID.Width = 27;
			dispBasicfullAccAlarmIcon.Header.Caption = resources.GetString("resource.Caption48");
			dispBasicfullAccAlarmIcon.Header.VisiblePosition = 2;
			dispBasicfullAccAlarmIcon.Width = 15;
			dispBasicfullAccAlarmLevelName.Header.Caption = resources.GetString("resource.Caption49");
			dispBasicfullAccAlarmLevelName.Header.VisiblePosition = 3;
			dispBasicfullAccAlarmLevelName.Width = 16;
			dispBasicfullAccMeasuredPrimeValue.Header.Caption = resources.GetString("resource.Caption50");
			dispBasicfullAccMeasuredPrimeValue.Header.VisiblePosition = 4;
			dispBasicfullAccMeasuredPrimeValue.Width = 15;
			resources.ApplyResources(dispBasicfullAccMeasuredRealPeak.Header, "ultraGridColumn149.Header");
			dispBasicfullAccMeasuredRealPeak.Header.VisiblePosition = 5;
			dispBasicfullAccMeasuredRealPeak.Width = 28;
			dispBasicfullAccMeasuredRealPeak.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullAccCrestFactor.Header, "ultraGridColumn86.Header");
			dispBasicfullAccCrestFactor.Header.VisiblePosition = 6;
			dispBasicfullAccCrestFactor.Width = 16;
			dispBasicfullAccCrestFactor.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullAccSpeed.Header, "ultraGridColumn150.Header");
			dispBasicfullAccSpeed.Header.VisiblePosition = 7;
			dispBasicfullAccSpeed.Width = 15;
			dispBasicfullAccSpeed.ForceApplyResources = "Header";
			dispBasicfullAccSoftID.Header.Caption = resources.GetString("resource.Caption51");
			dispBasicfullAccSoftID.Header.VisiblePosition = 8;
			dispBasicfullAccSoftID.Width = 15;
			dispBasicfullAccSensorName.Header.Caption = resources.GetString("resource.Caption52");
			dispBasicfullAccSensorName.Header.VisiblePosition = 9;
			dispBasicfullAccSensorName.Width = 15;
			dispBasicfullAccMeasurementDate.Header.Caption = resources.GetString("resource.Caption53");
			dispBasicfullAccMeasurementDate.Header.VisiblePosition = 10;
			dispBasicfullAccMeasurementDate.Width = 15;
			dispBasicfullAccMeasurementTime.Header.Caption = resources.GetString("resource.Caption54");
			dispBasicfullAccMeasurementTime.Header.VisiblePosition = 11;
			dispBasicfullAccMeasurementTime.Width = 15;
			dispBasicfullAccIsMannual.Header.Caption = resources.GetString("resource.Caption55");
			dispBasicfullAccIsMannual.Header.VisiblePosition = 12;
			dispBasicfullAccIsMannual.Width = 15;
			dispBasicfullAccSensorSerial.Header.Caption = resources.GetString("resource.Caption56");
			dispBasicfullAccSensorSerial.Header.VisiblePosition = 13;
			dispBasicfullAccSensorSerial.Width = 15;
			dispBasicfullAccInstrumentSerial.Header.Caption = resources.GetString("resource.Caption57");
			dispBasicfullAccInstrumentSerial.Header.VisiblePosition = 14;
			dispBasicfullAccInstrumentSerial.Width = 15;
			dispBasicfullAccSensitivity.Header.VisiblePosition = 15;
			dispBasicfullAccSensitivity.Width = 15;
			dispBasicfullAccSensorLCDateTime.Header.Caption = resources.GetString("resource.Caption58");
			dispBasicfullAccSensorLCDateTime.Header.VisiblePosition = 16;
			dispBasicfullAccSensorLCDateTime.Width = 15;
			dispBasicfullAccInstrumentLCDateTime.Header.Caption = resources.GetString("resource.Caption59");
			dispBasicfullAccInstrumentLCDateTime.Header.VisiblePosition = 17;
			dispBasicfullAccInstrumentLCDateTime.Width = 15;
			dispBasicfullAccResonantFrequency.Header.Caption = resources.GetString("resource.Caption60");
			dispBasicfullAccResonantFrequency.Header.VisiblePosition = 18;
			dispBasicfullAccResonantFrequency.Width = 15;
			dispBasicfullAccMixerFrequency.Header.Caption = resources.GetString("resource.Caption61");
			dispBasicfullAccMixerFrequency.Header.VisiblePosition = 19;
			dispBasicfullAccMixerFrequency.Width = 15;
			resources.ApplyResources(dispBasicfullAccSpecFlags.Header, "ultraGridColumn23.Header");
			dispBasicfullAccSpecFlags.Header.VisiblePosition = 20;
			dispBasicfullAccSpecFlags.Width = 14;
			dispBasicfullAccSpecFlags.ForceApplyResources = "Header";
			dispBasicfullAccOperatorName.Header.Caption = resources.GetString("resource.Caption62");
			dispBasicfullAccOperatorName.Header.VisiblePosition = 21;
			dispBasicfullAccOperatorName.Width = 15;
			band5.Columns.AddRange(new object[] {
            dispBasicfullAccMeasurementID,
			dispBasicfullAccCategoryID, dispBasicfullAccAlarmIcon,
			dispBasicfullAccAlarmLevelName,
			dispBasicfullAccMeasuredPrimeValue,
			dispBasicfullAccMeasuredRealPeak,
			dispBasicfullAccCrestFactor, dispBasicfullAccSpeed,
			dispBasicfullAccSoftID, dispBasicfullAccSensorName,
			dispBasicfullAccMeasurementDate,
			dispBasicfullAccMeasurementTime, dispBasicfullAccIsMannual,
			dispBasicfullAccSensorSerial,
			dispBasicfullAccInstrumentSerial, dispBasicfullAccSensitivity,
			dispBasicfullAccSensorLCDateTime,
			dispBasicfullAccInstrumentLCDateTime,
			dispBasicfullAccResonantFrequency,
			dispBasicfullAccMixerFrequency, dispBasicfullAccSpecFlags,
			dispBasicfullAccOperatorName
			});
			band5.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			
			//
			// ugMeasurementList Dynamic Accelero Select Band
			// 
			dispDynamicAccMeasurementID.Header.VisiblePosition = 0;
			dispDynamicAccMeasurementID.Hidden = true;
			dispDynamicAccMeasurementID.Width = 14;
			dispDynamicAccCategoryID.Header.VisiblePosition = 1;
			dispDynamicAccCategoryID.Hidden = true;
			dispDynamicAccCategoryID.Width = 14;
			resources.ApplyResources(dispDynamicAccWAVEFileName.Header, "ultraGridColumn129.Header");
			dispDynamicAccWAVEFileName.Header.VisiblePosition = 2;
			dispDynamicAccWAVEFileName.Width = 14;
			dispDynamicAccWAVEFileName.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccSampleRate.Header, "ultraGridColumn130.Header");
			dispDynamicAccSampleRate.Header.VisiblePosition = 3;
			dispDynamicAccSampleRate.Width = 15;
			dispDynamicAccSampleRate.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccNoOfSamples.Header, "ultraGridColumn131.Header");
			dispDynamicAccNoOfSamples.Header.VisiblePosition = 4;
			dispDynamicAccNoOfSamples.Width = 14;
			dispDynamicAccNoOfSamples.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccBitsPerSample.Header, "ultraGridColumn132.Header");
			dispDynamicAccBitsPerSample.Header.VisiblePosition = 5;
			dispDynamicAccBitsPerSample.Width = 14;
			dispDynamicAccBitsPerSample.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccSoftID.Header, "ultraGridColumn133.Header");
			dispDynamicAccSoftID.Header.VisiblePosition = 6;
			dispDynamicAccSoftID.Width = 14;
			dispDynamicAccSoftID.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccSensorName.Header, "ultraGridColumn134.Header");
			dispDynamicAccSensorName.Header.VisiblePosition = 7;
			dispDynamicAccSensorName.Width = 14;
			dispDynamicAccSensorName.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccMeasurementDate.Header, "ultraGridColumn135.Header");
			dispDynamicAccMeasurementDate.Header.VisiblePosition = 8;
			dispDynamicAccMeasurementDate.Width = 14;
			dispDynamicAccMeasurementDate.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccMeasurementTime.Header, "ultraGridColumn136.Header");
			dispDynamicAccMeasurementTime.Header.VisiblePosition = 9;
			dispDynamicAccMeasurementTime.Width = 14;
			dispDynamicAccMeasurementTime.ForceApplyResources = "Header";
			dispDynamicAccIsMannual.Header.VisiblePosition = 10;
			dispDynamicAccIsMannual.Width = 14;
			resources.ApplyResources(dispDynamicAccSensorSerial.Header, "ultraGridColumn138.Header");
			dispDynamicAccSensorSerial.Header.VisiblePosition = 11;
			dispDynamicAccSensorSerial.Width = 14;
			dispDynamicAccSensorSerial.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccInstrumentSerial.Header, "ultraGridColumn139.Header");
			dispDynamicAccInstrumentSerial.Header.VisiblePosition = 12;
			dispDynamicAccInstrumentSerial.Width = 14;
			dispDynamicAccInstrumentSerial.ForceApplyResources = "Header";
			dispDynamicAccSensitivity.Header.VisiblePosition = 13;
			dispDynamicAccSensitivity.Width = 14;
			resources.ApplyResources(dispDynamicAccSensorLCDateTime.Header, "ultraGridColumn141.Header");
			dispDynamicAccSensorLCDateTime.Header.VisiblePosition = 14;
			dispDynamicAccSensorLCDateTime.Width = 36;
			dispDynamicAccSensorLCDateTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccInstrumentLCDateTime.Header, "ultraGridColumn142.Header");
			dispDynamicAccInstrumentLCDateTime.Header.VisiblePosition = 15;
			dispDynamicAccInstrumentLCDateTime.Width = 53;
			dispDynamicAccInstrumentLCDateTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccResonantFrequency.Header, "ultraGridColumn143.Header");
			dispDynamicAccResonantFrequency.Header.VisiblePosition = 16;
			dispDynamicAccResonantFrequency.Width = 14;
			dispDynamicAccResonantFrequency.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccMixerFrequency.Header, "ultraGridColumn144.Header");
			dispDynamicAccMixerFrequency.Header.VisiblePosition = 17;
			dispDynamicAccMixerFrequency.Width = 14;
			dispDynamicAccMixerFrequency.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccSpecLengthInSeconds.Header, "ultraGridColumn145.Header");
			dispDynamicAccSpecLengthInSeconds.Header.VisiblePosition = 18;
			dispDynamicAccSpecLengthInSeconds.Width = 14;
			dispDynamicAccSpecLengthInSeconds.ForceApplyResources = "Header";
			resources.ApplyResources(dispDynamicAccOperatorName.Header, "ultraGridColumn146.Header");
			dispDynamicAccOperatorName.Header.VisiblePosition = 19;
			dispDynamicAccOperatorName.Width = 14;
			dispDynamicAccOperatorName.ForceApplyResources = "Header";
			band6.Columns.AddRange(new object[] {
            dispDynamicAccMeasurementID,
			dispDynamicAccCategoryID, dispDynamicAccWAVEFileName,
			dispDynamicAccSampleRate, dispDynamicAccNoOfSamples,
			dispDynamicAccBitsPerSample, dispDynamicAccSoftID,
			dispDynamicAccSensorName, dispDynamicAccMeasurementDate,
			dispDynamicAccMeasurementTime, dispDynamicAccIsMannual,
			dispDynamicAccSensorSerial,
			dispDynamicAccInstrumentSerial, dispDynamicAccSensitivity,
			dispDynamicAccSensorLCDateTime,
			dispDynamicAccInstrumentLCDateTime,
			dispDynamicAccResonantFrequency,
			dispDynamicAccMixerFrequency, dispDynamicAccSpecLengthInSeconds,
			dispDynamicAccOperatorName
			});
			band6.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;

			//
			// ugMeasurementList RPM Full Band
			//
			dispBasicfullRPMMeasurementID.Header.VisiblePosition = 0;
			dispBasicfullRPMMeasurementID.Hidden = true;
			dispBasicfullRPMMeasurementID.Width = 16;
			dispBasicfullRPMCategoryID.Header.VisiblePosition = 1;
			dispBasicfullRPMCategoryID.Hidden = true;
			dispBasicfullRPMCategoryID.Width = 22;
			resources.ApplyResources(dispBasicfullRPMAlarmIcon.Header, "ultraGridColumn156.Header");
			dispBasicfullRPMAlarmIcon.Header.VisiblePosition = 2;
			dispBasicfullRPMAlarmIcon.Width = 14;
			dispBasicfullRPMAlarmIcon.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMAlarmLevelName.Header, "ultraGridColumn157.Header");
			dispBasicfullRPMAlarmLevelName.Header.VisiblePosition = 3;
			dispBasicfullRPMAlarmLevelName.Width = 15;
			dispBasicfullRPMAlarmLevelName.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMMeasuredPrimeValue.Header, "ultraGridColumn158.Header");
			dispBasicfullRPMMeasuredPrimeValue.Header.VisiblePosition = 4;
			dispBasicfullRPMMeasuredPrimeValue.Width = 14;
			dispBasicfullRPMMeasuredPrimeValue.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMSoftID.Header, "ultraGridColumn159.Header");
			dispBasicfullRPMSoftID.Header.VisiblePosition = 5;
			dispBasicfullRPMSoftID.Width = 14;
			dispBasicfullRPMSoftID.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMSensorName.Header, "ultraGridColumn160.Header");
			dispBasicfullRPMSensorName.Header.VisiblePosition = 6;
			dispBasicfullRPMSensorName.Width = 54;
			dispBasicfullRPMSensorName.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMMeasurementDate.Header, "ultraGridColumn161.Header");
			dispBasicfullRPMMeasurementDate.Header.VisiblePosition = 7;
			dispBasicfullRPMMeasurementDate.Width = 36;
			dispBasicfullRPMMeasurementDate.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMMeasurementTime.Header, "ultraGridColumn162.Header");
			dispBasicfullRPMMeasurementTime.Header.VisiblePosition = 8;
			dispBasicfullRPMMeasurementTime.Width = 25;
			dispBasicfullRPMMeasurementTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMIsMannual.Header, "ultraGridColumn163.Header");
			dispBasicfullRPMIsMannual.Header.VisiblePosition = 9;
			dispBasicfullRPMIsMannual.Width = 21;
			dispBasicfullRPMIsMannual.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMSensorSerial.Header, "ultraGridColumn164.Header");
			dispBasicfullRPMSensorSerial.Header.VisiblePosition = 10;
			dispBasicfullRPMSensorSerial.Width = 21;
			dispBasicfullRPMSensorSerial.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMInstrumentSerial.Header, "ultraGridColumn165.Header");
			dispBasicfullRPMInstrumentSerial.Header.VisiblePosition = 11;
			dispBasicfullRPMInstrumentSerial.Width = 23;
			dispBasicfullRPMInstrumentSerial.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMSensorLCDateTime.Header, "ultraGridColumn166.Header");
			dispBasicfullRPMSensorLCDateTime.Header.VisiblePosition = 12;
			dispBasicfullRPMSensorLCDateTime.Width = 26;
			dispBasicfullRPMSensorLCDateTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMInstrumentLCDateTime.Header, "ultraGridColumn167.Header");
			dispBasicfullRPMInstrumentLCDateTime.Header.VisiblePosition = 13;
			dispBasicfullRPMInstrumentLCDateTime.Width = 30;
			dispBasicfullRPMInstrumentLCDateTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullRPMOperatorName.Header, "ultraGridColumn168.Header");
			dispBasicfullRPMOperatorName.Header.VisiblePosition = 14;
			dispBasicfullRPMOperatorName.Width = 21;
			dispBasicfullRPMOperatorName.ForceApplyResources = "Header";
			band7.Columns.AddRange(new object[] {
            dispBasicfullRPMMeasurementID,
			dispBasicfullRPMCategoryID, dispBasicfullRPMAlarmIcon,
			dispBasicfullRPMAlarmLevelName,
			dispBasicfullRPMMeasuredPrimeValue, dispBasicfullRPMSoftID,
			dispBasicfullRPMSensorName, dispBasicfullRPMMeasurementDate,
			dispBasicfullRPMMeasurementTime, dispBasicfullRPMIsMannual,
			dispBasicfullRPMSensorSerial,
			dispBasicfullRPMInstrumentSerial,
			dispBasicfullRPMSensorLCDateTime,
			dispBasicfullRPMInstrumentLCDateTime,
			dispBasicfullRPMOperatorName
			});
			band7.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;

			//
			// ugMeasurementList MFL Full Band
			//
			dispBasicfullMFLMeasurementID.Header.VisiblePosition = 0;
			dispBasicfullMFLMeasurementID.Hidden = true;
			dispBasicfullMFLMeasurementID.Width = 16;
			dispBasicfullMFLCategoryID.Header.VisiblePosition = 1;
			dispBasicfullMFLCategoryID.Hidden = true;
			dispBasicfullMFLCategoryID.Width = 22;
			resources.ApplyResources(dispBasicfullMFLAlarmIcon.Header, "ultraGridColumn171.Header");
			dispBasicfullMFLAlarmIcon.Header.VisiblePosition = 2;
			dispBasicfullMFLAlarmIcon.Width = 14;
			dispBasicfullMFLAlarmIcon.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLAlarmLevelName.Header, "ultraGridColumn172.Header");
			dispBasicfullMFLAlarmLevelName.Header.VisiblePosition = 3;
			dispBasicfullMFLAlarmLevelName.Width = 15;
			dispBasicfullMFLAlarmLevelName.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLMeasuredPrimeValue.Header, "ultraGridColumn173.Header");
			dispBasicfullMFLMeasuredPrimeValue.Header.VisiblePosition = 4;
			dispBasicfullMFLMeasuredPrimeValue.Width = 14;
			dispBasicfullMFLMeasuredPrimeValue.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLSoftID.Header, "ultraGridColumn174.Header");
			dispBasicfullMFLSoftID.Header.VisiblePosition = 5;
			dispBasicfullMFLSoftID.Width = 14;
			dispBasicfullMFLSoftID.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLSensorName.Header, "ultraGridColumn175.Header");
			dispBasicfullMFLSensorName.Header.VisiblePosition = 6;
			dispBasicfullMFLSensorName.Width = 54;
			dispBasicfullMFLSensorName.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLMeasurementDate.Header, "ultraGridColumn176.Header");
			dispBasicfullMFLMeasurementDate.Header.VisiblePosition = 7;
			dispBasicfullMFLMeasurementDate.Width = 36;
			dispBasicfullMFLMeasurementDate.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLMeasurementTime.Header, "ultraGridColumn177.Header");
			dispBasicfullMFLMeasurementTime.Header.VisiblePosition = 8;
			dispBasicfullMFLMeasurementTime.Width = 25;
			dispBasicfullMFLMeasurementTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLIsMannual.Header, "ultraGridColumn178.Header");
			dispBasicfullMFLIsMannual.Header.VisiblePosition = 9;
			dispBasicfullMFLIsMannual.Width = 21;
			dispBasicfullMFLIsMannual.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLSensorSerial.Header, "ultraGridColumn179.Header");
			dispBasicfullMFLSensorSerial.Header.VisiblePosition = 10;
			dispBasicfullMFLSensorSerial.Width = 21;
			dispBasicfullMFLSensorSerial.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLInstrumentSerial.Header, "ultraGridColumn180.Header");
			dispBasicfullMFLInstrumentSerial.Header.VisiblePosition = 11;
			dispBasicfullMFLInstrumentSerial.Width = 23;
			dispBasicfullMFLInstrumentSerial.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLSensorLCDateTime.Header, "ultraGridColumn181.Header");
			dispBasicfullMFLSensorLCDateTime.Header.VisiblePosition = 12;
			dispBasicfullMFLSensorLCDateTime.Width = 26;
			dispBasicfullMFLSensorLCDateTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLInstrumentLCDateTime.Header, "ultraGridColumn182.Header");
			dispBasicfullMFLInstrumentLCDateTime.Header.VisiblePosition = 13;
			dispBasicfullMFLInstrumentLCDateTime.Width = 30;
			dispBasicfullMFLInstrumentLCDateTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullMFLOperatorName.Header, "ultraGridColumn183.Header");
			dispBasicfullMFLOperatorName.Header.VisiblePosition = 14;
			dispBasicfullMFLOperatorName.Width = 21;
			dispBasicfullMFLOperatorName.ForceApplyResources = "Header";
			band8.Columns.AddRange(new object[] {
            dispBasicfullMFLMeasurementID,
			dispBasicfullMFLCategoryID, dispBasicfullMFLAlarmIcon,
			dispBasicfullMFLAlarmLevelName,
			dispBasicfullMFLMeasuredPrimeValue, dispBasicfullMFLSoftID,
			dispBasicfullMFLSensorName, dispBasicfullMFLMeasurementDate,
			dispBasicfullMFLMeasurementTime, dispBasicfullMFLIsMannual,
			dispBasicfullMFLSensorSerial,
			dispBasicfullMFLInstrumentSerial,
			dispBasicfullMFLSensorLCDateTime,
			dispBasicfullMFLInstrumentLCDateTime,
			dispBasicfullMFLOperatorName
			});
			band8.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			
			//
			// ugMeasurementList Temperature Full Band
			//
			dispBasicfullTempMeasurementID.Header.VisiblePosition = 0;
			dispBasicfullTempMeasurementID.Hidden = true;
			dispBasicfullTempMeasurementID.Width = 15;
			dispBasicfullTempCategoryID.Header.VisiblePosition = 1;
			dispBasicfullTempCategoryID.Hidden = true;
			dispBasicfullTempCategoryID.Width = 26;
			resources.ApplyResources(dispBasicfullTempAlarmIcon.Header, "ultraGridColumn186.Header");
			dispBasicfullTempAlarmIcon.Header.VisiblePosition = 2;
			dispBasicfullTempAlarmIcon.Width = 14;
			dispBasicfullTempAlarmIcon.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempAlarmLevelName.Header, "ultraGridColumn187.Header");
			dispBasicfullTempAlarmLevelName.Header.VisiblePosition = 3;
			dispBasicfullTempAlarmLevelName.Width = 14;
			dispBasicfullTempAlarmLevelName.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempMeasuredPrimeValue.Header, "ultraGridColumn188.Header");
			dispBasicfullTempMeasuredPrimeValue.Header.VisiblePosition = 4;
			dispBasicfullTempMeasuredPrimeValue.Width = 14;
			dispBasicfullTempMeasuredPrimeValue.ForceApplyResources = "Header";
			dispBasicfullTempMeasuredEmissivity.Header.VisiblePosition = 5;
			dispBasicfullTempMeasuredEmissivity.Width = 14;
			resources.ApplyResources(dispBasicfullTempSoftID.Header, "ultraGridColumn190.Header");
			dispBasicfullTempSoftID.Header.VisiblePosition = 6;
			dispBasicfullTempSoftID.Width = 52;
			dispBasicfullTempSoftID.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempSensorName.Header, "ultraGridColumn191.Header");
			dispBasicfullTempSensorName.Header.VisiblePosition = 7;
			dispBasicfullTempSensorName.Width = 25;
			dispBasicfullTempSensorName.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempMeasurementDate.Header, "ultraGridColumn192.Header");
			dispBasicfullTempMeasurementDate.Header.VisiblePosition = 8;
			dispBasicfullTempMeasurementDate.Width = 23;
			dispBasicfullTempMeasurementDate.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempMeasurementTime.Header, "ultraGridColumn193.Header");
			dispBasicfullTempMeasurementTime.Header.VisiblePosition = 9;
			dispBasicfullTempMeasurementTime.Width = 25;
			dispBasicfullTempMeasurementTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempIsMannual.Header, "ultraGridColumn194.Header");
			dispBasicfullTempIsMannual.Header.VisiblePosition = 10;
			dispBasicfullTempIsMannual.Width = 19;
			dispBasicfullTempIsMannual.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempSensorSerial.Header, "ultraGridColumn195.Header");
			dispBasicfullTempSensorSerial.Header.VisiblePosition = 11;
			dispBasicfullTempSensorSerial.Width = 19;
			dispBasicfullTempSensorSerial.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempInstrumentSerial.Header, "ultraGridColumn196.Header");
			dispBasicfullTempInstrumentSerial.Header.VisiblePosition = 12;
			dispBasicfullTempInstrumentSerial.Width = 22;
			dispBasicfullTempInstrumentSerial.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempSensorLCDateTime.Header, "ultraGridColumn197.Header");
			dispBasicfullTempSensorLCDateTime.Header.VisiblePosition = 13;
			dispBasicfullTempSensorLCDateTime.Width = 25;
			dispBasicfullTempSensorLCDateTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempInstrumentLCDateTime.Header, "ultraGridColumn198.Header");
			dispBasicfullTempInstrumentLCDateTime.Header.VisiblePosition = 14;
			dispBasicfullTempInstrumentLCDateTime.Width = 29;
			dispBasicfullTempInstrumentLCDateTime.ForceApplyResources = "Header";
			resources.ApplyResources(dispBasicfullTempOperatorName.Header, "ultraGridColumn199.Header");
			dispBasicfullTempOperatorName.Header.VisiblePosition = 15;
			dispBasicfullTempOperatorName.Width = 19;
			dispBasicfullTempOperatorName.ForceApplyResources = "Header";
			band9.Columns.AddRange(new object[] {
            dispBasicfullTempMeasurementID,
			dispBasicfullTempCategoryID, dispBasicfullTempAlarmIcon,
			dispBasicfullTempAlarmLevelName,
			dispBasicfullTempMeasuredPrimeValue,
			dispBasicfullTempMeasuredEmissivity, dispBasicfullTempSoftID,
			dispBasicfullTempSensorName, dispBasicfullTempMeasurementDate,
			dispBasicfullTempMeasurementTime, dispBasicfullTempIsMannual,
			dispBasicfullTempSensorSerial,
			dispBasicfullTempInstrumentSerial,
			dispBasicfullTempSensorLCDateTime,
			dispBasicfullTempInstrumentLCDateTime,
			dispBasicfullTempOperatorName
			});
			band9.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;

			this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(band1);
			this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(band2);
			this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(band3);
			this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(band4);
			this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(band5);
			this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(band6);
			this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(band7);
			this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(band8);
			this.ugMeasurementList.DisplayLayout.BandsSerializer.Add(band9);
		}
    }
}

#pragma warning restore 1591
