/*
 * Part of the trending defaults form that shows only the overlay settings panel that matches the
 * selected overlay sensor group.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using RentaZo.Base_Classes;
using RentaZo.IXVILIO;


namespace RentaZo.SystemConfig
{
    public partial class frmBasicTrendingDefaults : Form
    {
        /// <summary>
        /// Hides all six overlay panels first, so at most one is visible afterwards. A group value
        /// not matched below leaves every panel hidden.
        /// </summary>
        private void uceOverSensorGroup_ValueChanged(object sender, EventArgs e)
        {
            ultraPanelOverlayUS.Visible = false;
            ultraPanelOverTemperature.Visible = false;
            ultraPanelOverRPM.Visible = false;
            ultraPanelOverMFL.Visible = false;
            ultraPanelOverHumidity.Visible = false;
            ultraPanelOverAccelero.Visible = false;
            // Matches on the selected item's data value as text, so an item must be selected, and
            // values must match these case-sensitive strings exactly.
            switch (uceOverSensorGroup.SelectedItem.DataValue.ToString())
            {
                case "Ultrasound":
                    ultraPanelOverlayUS.Visible = true;
                    break;
                case "Temperature":
                    ultraPanelOverTemperature.Visible = true;
                    break;
                case "RPM":
                    ultraPanelOverRPM.Visible = true;
                    break;
                case "MFL":
                    ultraPanelOverMFL.Visible = true;
                    break;
                case "Humidity":
                    ultraPanelOverHumidity.Visible = true;
                    break;
                // The Vibration group shows the accelerometer panel ultraPanelOverAccelero.
                case "Vibration":
                    ultraPanelOverAccelero.Visible = true;
                    break;
            }
        }
    }
}
