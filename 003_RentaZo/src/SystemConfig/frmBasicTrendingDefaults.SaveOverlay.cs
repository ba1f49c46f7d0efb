/*
 * Builds static-trending overlay settings from the form's controls and saves them. Which path runs
 * depends on the current mode: in system-setting mode the settings are written through the config
 * manager and then reloaded, and in graph-setting mode they replace the in-memory list for the
 * overlay picked in ucOverlayList. Both paths use AddOverlaySettings, which only appends entries,
 * so each caller supplies a fresh or cleared list. The rest of the file handles keyboard
 * shortcuts, keeps the end date of the measurement range from falling before the start date, and
 * shows the panel for the chosen sensor group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;


namespace RentaZo.SystemConfig
{
	public partial class frmBasicTrendingDefaults : System.Windows.Forms.Form
	{
		/// <summary>
		/// Chooses the save path from _CurrentMode. In any mode other than SystemSetting or
		/// GraphSetting it does nothing. The overlay button and the Ctrl+S shortcut both reach this
		/// method, so a change here affects both.
		/// </summary>
		private void SaveOverlay()
		{
			if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.SystemSetting)
			{
				SaveOverlaySystemSettings();
			}
			else if (_CurrentMode == SysConfigBusinessLogic.StaticTrendModes.GraphSetting)
			{
				SaveOverlayGraphSettings();
			}
		}

		/// <summary>
		/// Passes straight to SaveOverlay, so the button and the keyboard shortcut take the same
		/// path.
		/// </summary>
		private void cmdSaveOlay_Click(object sender, System.EventArgs e)
		{
			SaveOverlay();
		}


		/// <summary>
		/// Persists the selected overlay's settings. It fills a new local list, so earlier saves
		/// cannot leave duplicate entries. The overlay is reloaded only when UpdateSystemSettings
		/// returns true. On false nothing is reloaded and no message is shown here.
		/// </summary>
		private void SaveOverlaySystemSettings()
		{
			List<SysConfig> l_lstGraphMainSettings = new List<SysConfig>();
			// The overlay's config type comes from ucOverlayList.Value, turned into text, then
			// into an int, then cast to the enum. Text that is not an integer makes
			// Convert.ToInt32 throw, and a null Value throws at ToString. An integer outside the
			// enum still casts without error.
			AddOverlaySettings((SysConfigBusinessLogic.SysConfigTypes)Convert.ToInt32(ucOverlayList.Value.ToString()), l_lstGraphMainSettings);
			if (_ConfigManager.UpdateSystemSettings(l_lstGraphMainSettings))
			{
				// Reloads the same overlay type that was just written, read again from the same
				// control, so later reads of that overlay match the saved values.
				_ConfigManager.ReloadStaticTrendingOverlaySettings((SysConfigBusinessLogic.SysConfigTypes)Convert.ToInt32(ucOverlayList.Value.ToString()));
			}

		}

		/// <summary>
		/// In graph-setting mode nothing is persisted. The list held for the selected overlay is
		/// rebuilt from the controls. A value that matches none of the three overlay cases is
		/// ignored and leaves every list unchanged.
		/// </summary>
		private void SaveOverlayGraphSettings()
		{
			switch (((SysConfigBusinessLogic.SysConfigTypes)Convert.ToInt32(ucOverlayList.Value.ToString())))
			{
				case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne:
					// The list is cleared first because AddOverlaySettings only appends. Without
					// the Clear, each save would add a second set of 93 entries after the old
					// ones.
					_OverlayOneSettings.Clear();
					AddOverlaySettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayOne, _OverlayOneSettings);
					break;

				case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo:
					_OverlayTwoSettings.Clear();
					AddOverlaySettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayTwo, _OverlayTwoSettings);
					break;

				case SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree:
					_OverlayThreeSettings.Clear();
					AddOverlaySettings(SysConfigBusinessLogic.SysConfigTypes.StaticTrending_OverlayThree, _OverlayThreeSettings);
					break;

			}
		}

		/// <summary>
		/// Appends one SysConfig per setting, all tagged with ConfigType. Each of the thirteen
		/// sensor axes adds seven entries in the same order: show flag, line color, thickness, line
		/// style, major grid, minor grid and max Y. The alarm and event flags come last, for 13 × 7
		/// + 2 = 93 entries per call. The list is never cleared here, and keys are not checked for
		/// duplicates.
		/// </summary>
		private void AddOverlaySettings(SysConfigBusinessLogic.SysConfigTypes ConfigType, List<SysConfig> OverlaySettings)
		{

			SysConfig l_Config;
			// Check boxes are stored as "1" or "0": Convert.ToInt32 turns true into 1, and
			// ToString makes that "1".
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRMSAxis, Convert.ToInt32(ucShowOverUSRMS.Checked).ToString());
			OverlaySettings.Add(l_Config);

			// Color.Name gives the known name for a named color, such as "Red". For a custom color
			// it gives the ARGB value as hex text, such as "ff336699", so the stored text takes
			// two forms.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisLineColor, ucpOverUSRMSColor.Color.Name);
			OverlaySettings.Add(l_Config);

			// Thickness is stored as the numeric editor's value in text form, with no range check
			// here.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisThikness, nOverUSRMSThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			// Line style is stored as the combo's item position, not its text. Reordering the
			// combo items changes what saved values mean, and no selection stores -1.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisStyle, ucOverlayUSRMSLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMajorGridLines, Convert.ToInt32(ucOverUSRMSMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSAxisShowMinorGridLines, Convert.ToInt32(ucOverUSRMSMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			// A maximum Y value is written only when its check box is ticked. Otherwise an empty
			// string is stored. For example, with the box unticked and 100 in the editor, "" is
			// saved and the 100 is dropped.
			if (ucOverUSRMSY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue, unOverUSRMSY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRMSMaxYValue, "");
			}

			// Added after either branch, so every axis group keeps exactly seven entries whatever
			// the check box state.
			OverlaySettings.Add(l_Config);

			// The second ultrasound axis uses the same seven-entry pattern, with its controls
			// paired to the USMaxRMS keys.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSMaxRMSAxis, Convert.ToInt32(ucShowOverUSMaxRMS.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisLineColor, ucpOverUSMaxRMSColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisThikness, nOverUSMaxRMSThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisStyle, ucOverUSMaxRMSLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMajorGridLines, Convert.ToInt32(ucOverUSMaxRMSMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSAxisShowMinorGridLines, Convert.ToInt32(ucOverUSMaxRMSMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverUSMaxRMSY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue, unOverUSMaxRMSY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USMaxRMSMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// The ultrasound peak axis: the ucShowOverUSPeak family of controls feeds the
			// USRealPeak keys.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSRealPeakAxis, Convert.ToInt32(ucShowOverUSPeak.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisLineColor, ucpOverUSPeakColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisThikness, nOverUSPeakThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisStyle, ucOverUSPeakLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMajorGridLines, Convert.ToInt32(ucOverUSPeakMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakAxisShowMinorGridLines, Convert.ToInt32(ucOverUSPeakMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverUSPeakY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue, unOverUSPeakY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USRealPeakMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// The ultrasound crest factor axis. Its max Y pair is ucOverUSCFY and unOverUSCFY, so
			// its names differ from the color and style controls of the same group.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowUSCrestFacAxis, Convert.ToInt32(ucShowOverUSCrest.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisLineColor, ucpOverUSCrestColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisThikness, nOverUSCrestThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisStyle, ucOverUSCrestLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucOverUSCrestMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucOverUSCrestMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverUSCFY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue, unOverUSCFY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.USCrestFacMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// Vibration acceleration RMS. Thickness and style come from nOverVibRMSAccThikness and
			// ucOverVibRMSAccLineStyle, whose word order differs from the show, color and grid
			// controls of this group.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibAccRMSAxis, Convert.ToInt32(ucShowOverVibAccRMS.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisLineColor, ucpOverVibAccRMSColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisThikness, nOverVibRMSAccThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisStyle, ucOverVibRMSAccLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMajorGridLines, Convert.ToInt32(ucOverVibAccRMSMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSAxisShowMinorGridLines, Convert.ToInt32(ucOverVibAccRMSMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverVibAccRMSY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue, unOverVibAccRMSY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibAccRMSMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// Vibration velocity RMS: every control here carries the VibVeloRMS part and maps
			// one-to-one onto the VibVeloRMS keys.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibVeloRMSAxis, Convert.ToInt32(ucShowOverVibVeloRMS.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisLineColor, ucpOverVibVeloRMSColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisThikness, nOverVibVeloRMSThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisStyle, ucOverVibVeloRMSLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMajorGridLines, Convert.ToInt32(ucOverVibVeloRMSMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSAxisShowMinorGridLines, Convert.ToInt32(ucOverVibVeloRMSMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverVibVeloRMSY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue, unOverVibVeloRMSY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibVeloRMSMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// The VibPeak keys are filled from the controls named with VibAccPeak. When adding or
			// renaming controls, keep this pairing.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibPeakAxis, Convert.ToInt32(ucShowOverVibAccPeak.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisLineColor, ucpOverVibAccPeakColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisThikness, nOverVibAccPeakThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisStyle, ucOverVibAccPeakLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMajorGridLines, Convert.ToInt32(ucOverVibAccPeakMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakAxisShowMinorGridLines, Convert.ToInt32(ucOverVibAccPeakMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverVibAccPeakY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue, unOverVibAccPeakY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibPeakMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// The VibCrestFac keys are filled from the VibAccCrest controls, and thickness and
			// style from the VibAccCF controls.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowVibCrestFacAxis, Convert.ToInt32(ucShowOverVibAccCrest.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisLineColor, ucpOverVibAccCrestColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisThikness, nOverVibAccCFThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisStyle, ucOverVibAccCFLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMajorGridLines, Convert.ToInt32(ucOverVibAccCrestMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacAxisShowMinorGridLines, Convert.ToInt32(ucOverVibAccCrestMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverVibAccCrestY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue, unOverVibAccCrestY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.VibCrestFacMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// The HumidityRelValue keys are filled from the HumRelHum controls. The major-grid
			// control is ucOverHumrelHumMajor, with a lower-case "rel".
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityRelValueAxis, Convert.ToInt32(ucShowOverHumRelHum.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisLineColor, ucpOverHumRelHumColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisThikness, nOverHumRelHumThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisStyle, ucOverHumRelHumLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMajorGridLines, Convert.ToInt32(ucOverHumrelHumMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueAxisShowMinorGridLines, Convert.ToInt32(ucOverHumRelHumMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverHumRelHumY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue, unOverHumRelHumY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityRelValueMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// The humidity dry-temperature axis follows the same seven-entry pattern.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowHumidityDryTempValueAxis, Convert.ToInt32(ucShowOverHumDryTemp.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisLineColor, ucpOverHumDryTempColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisThikness, nOverHumDryTempThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisStyle, ucOverHumDryTempLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMajorGridLines, Convert.ToInt32(ucOverHumDryTempMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueAxisShowMinorGridLines, Convert.ToInt32(ucOverHumDryTempMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverHumDryTempY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue, unOverHumDryTempY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.HumidityDryTempValueMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// The temperature axis: the TempValue keys come from the ucShowOverTempValue,
			// ucpOverTempValueColor, nOverTempThikness and related controls.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowTempValueAxis, Convert.ToInt32(ucShowOverTempValue.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisLineColor, ucpOverTempValueColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisThikness, nOverTempThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisStyle, ucOverTempLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMajorGridLines, Convert.ToInt32(ucOverTempValueMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueAxisShowMinorGridLines, Convert.ToInt32(ucOverTempValueMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverTempValueY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue, unOverTempValueY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.TempValueMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// RPM axis, same seven-entry pattern as above.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowRPMValueAxis, Convert.ToInt32(ucShowOverRPM.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisLineColor, ucpOverRPMColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisThikness, nOverRPMThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisStyle, ucOverRPMLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMajorGridLines, Convert.ToInt32(ucOverRPMMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueAxisShowMinorGridLines, Convert.ToInt32(ucOverRPMMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverRPMY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue, unOverRPMY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.RPMValueMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// MFL axis, the last of the thirteen axis groups before the two overlay-wide flags.
			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowMFLValueAxis, Convert.ToInt32(ucShowOverMFL.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisLineColor, ucpOverMFLColor.Color.Name);
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisThikness, nOverMFLThikness.Value.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisStyle, ucOverMFLLineStyle.SelectedIndex.ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMajorGridLines, Convert.ToInt32(ucOverMFLMajor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueAxisShowMinorGridLines, Convert.ToInt32(ucOverMFLMinor.Checked).ToString());
			OverlaySettings.Add(l_Config);

			if (ucOverMFLY.Checked)
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue, unOverMFLY.Value.ToString());
			}
			else
			{
				l_Config = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.MFLValueMaxYValue, "");
			}
			OverlaySettings.Add(l_Config);

			// Alarm and event visibility apply to the whole overlay, not to one axis. They are the
			// last two entries and use the same "1"/"0" encoding.
			SysConfig l_ConfigAlarm = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowAlarms, Convert.ToInt32(ucOverShowAlarm.Checked).ToString());
			OverlaySettings.Add(l_ConfigAlarm);

			SysConfig l_ConfigEvents = new SysConfig(ConfigType, SysConfigBusinessLogic.StaticTrendingOverlaySettings.ShowEvents, Convert.ToInt32(ucOverShowEvents.Checked).ToString());
			OverlaySettings.Add(l_ConfigEvents);

		}

		/// <summary>
		/// Escape closes the form. Return runs SaveMain, which saves the main settings, not the
		/// overlay. Ctrl+S saves the overlay only while cmdSaveOlay is enabled, so the shortcut
		/// obeys the same gate as the button. The branches are checked in that order, so a key
		/// press triggers at most one action.
		/// </summary>
		private void frmBasicTrendingDefaults_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				{
					Close();
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					SaveMain();
				}
				else if (e.Control && e.KeyCode == System.Windows.Forms.Keys.S && this.cmdSaveOlay.Enabled == true)
				{
					SaveOverlay();
				}
			}
			catch (System.Exception l_GARRALIAException)
			{
				// Any failure is rethrown as GARRALIAException with the form and handler names.
				// Only the original message is passed on, not the exception object. This differs
				// from the date handlers below, which log errors and carry on.
				throw new GARRALIAException(l_GARRALIAException.Message, "frmBasicTrendingDefaults", "frmBasicTrendingDefaults_KeyDown(object sender, KeyEventArgs e)");
			}
		}

		/// <summary>
		/// Runs whenever the start date changes. It keeps the end picker's minimum and value in
		/// step, and errors are written to the log rather than shown.
		/// </summary>
		private void dtpMesFrom_ValueChanged(object sender, System.EventArgs e)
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
		/// Moves the end date forward first and only then raises its minimum, so the current end
		/// value already meets the new MinDate when it is assigned. For example, with the start set
		/// to the 10th and the end on the 5th, the end becomes the 10th and MinDate becomes the
		/// 10th. An end already after the start keeps its value.
		/// </summary>
		private void SetMinimumDate()
		{
			try
			{
				if (dtpMesTo.DateTime < dtpMesFrom.DateTime)
				{
					dtpMesTo.DateTime = dtpMesFrom.DateTime;
				}
				this.dtpMesTo.MinDate = this.dtpMesFrom.DateTime;
			}
			catch (Exception ex)
			{
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Hides all seven sensor panels, then shows only the one matching the selected item's
		/// DataValue text, so at most one panel is visible. Matching is exact and case-sensitive,
		/// and a value matching no case leaves every panel hidden. With no item selected,
		/// SelectedItem is null and the DataValue access throws.
		/// </summary>
		private void uceSensorGroup_SelectionChanged(object sender, EventArgs e)
		{
			ultraPanelUS.Visible = false;
			ultraPanelTemperature.Visible = false;
			ultraPanelRPM.Visible = false;
			ultraPanelMFL.Visible = false;
			ultraPanelHumidity.Visible = false;
			ultraPanelAccelero.Visible = false;
			ultraPanelAll.Visible = false;

			// DataValue is compared as a string, so these literals must match the values loaded
			// into uceSensorGroup. "All" shows a separate combined panel rather than every
			// individual panel.
			switch (this.uceSensorGroup.SelectedItem.DataValue.ToString())
			{

				case "Ultrasound":
					ultraPanelUS.Visible = true;
					break;

				case "Temperature":
					ultraPanelTemperature.Visible = true;
					break;

				case "RPM":
					ultraPanelRPM.Visible = true;
					break;

				case "MFL":
					ultraPanelMFL.Visible = true;
					break;

				case "Humidity":
					ultraPanelHumidity.Visible = true;
					break;

				case "Vibration":
					ultraPanelAccelero.Visible = true;
					break;

				case "All":
					ultraPanelAll.Visible = true;
					break;

			}
		}


	}
}
