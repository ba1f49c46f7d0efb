using System;
using System.Collections.Generic;
using System.Drawing;

namespace RentaZo.SystemConfig
{
    partial class frmBasicTrendingDefaults
    {
        private void LoadOverlayGraphSettings(List<SysConfig> OverlaySettings)
        {
            string retrivedSettingValue = string.Empty;

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverUSRMS.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverUSRMSColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverUSRMSThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverlayUSRMSLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSRMSY.Checked = true;
                this.unOverUSRMSY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverUSMaxRMS.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverUSMaxRMSColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverUSMaxRMSThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSMaxRMSLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSMaxRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSMaxRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSMaxRMSY.Checked = true;
                this.unOverUSMaxRMSY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverUSPeak.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverUSPeakColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverUSPeakThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSPeakLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSPeakY.Checked = true;
                this.unOverUSPeakY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverUSCrest.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverUSCrestColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverUSCrestThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSCrestLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverUSCFY.Checked = true;
                this.unOverUSCFY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibAccRMSAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverVibAccRMS.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverVibAccRMSColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverVibRMSAccThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibRMSAccLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccRMSY.Checked = true;
                this.unOverVibAccRMSY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibPeakAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverVibAccPeak.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverVibAccPeakColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverVibAccPeakThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccPeakLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccPeakMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccPeakMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccPeakY.Checked = true;
                this.unOverVibAccPeakY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibCrestFacAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverVibAccCrest.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverVibAccCrestColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverVibAccCFThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccCFLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccCrestMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccCrestMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibAccCrestY.Checked = true;
                this.unOverVibAccCrestY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibVeloRMSAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverVibVeloRMS.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverVibVeloRMSColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverVibVeloRMSThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibVeloRMSLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibVeloRMSMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibVeloRMSMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverVibVeloRMSY.Checked = true;
                this.unOverVibVeloRMSY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityRelValueAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverHumRelHum.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverHumRelHumColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverHumRelHumThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverHumRelHumLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverHumrelHumMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverHumRelHumMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverHumRelHumY.Checked = true;
                this.unOverHumRelHumY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverHumDryTemp.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverHumDryTempColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverHumDryTempThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverHumDryTempLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverHumDryTempMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverHumDryTempMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverHumDryTempY.Checked = true;
                this.unOverHumDryTempY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowTempValueAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverTempValue.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverTempValueColor.Value =Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverTempThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverTempLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverTempValueMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverTempValueMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverTempValueY.Checked = true;
                this.unOverTempValueY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverRPM.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverRPMColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverRPMThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverRPMLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverRPMMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverRPMMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverRPMY.Checked = true;
                this.unOverRPMY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowMFLValueAxis);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucShowOverMFL.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucpOverMFLColor.Value = Color.FromName(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisThikness);
            if (retrivedSettingValue != string.Empty)
            {
                this.nOverMFLThikness.Value = Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisStyle);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverMFLLineStyle.Value = (Infragistics.UltraChart.Shared.Styles.LineDrawStyle)Convert.ToInt32(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMajorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverMFLMajor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMinorGridLines);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverMFLMinor.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverMFLY.Checked = true;
                this.unOverMFLY.Value = Convert.ToDouble(retrivedSettingValue);
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverShowAlarm.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }

            retrivedSettingValue = _ConfigManager.RetrieveGraphOverlaySetting(OverlaySettings, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents);
            if (retrivedSettingValue != string.Empty)
            {
                this.ucOverShowEvents.Checked = Convert.ToBoolean(Convert.ToInt32(retrivedSettingValue));
                retrivedSettingValue = string.Empty;
            }
        }
    }
}
