using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RentaZo.Base_Classes;
using RentaZo.Views.Sensor;

namespace RentaZo.Sensor
{
    /// <summary>
    /// Utilities > Sensors: the intelligent (user-made) sensors, those with a sensor ID of 100 or
    /// more. A new one is added to a sensor group with the next free soft ID of that group;
    /// name and hardware ID can be changed; a delete also removes the measurement points of the
    /// sensor. SensorBusinessLogic checks the entries. IsRefreshNeeded tells MainForm that the tree
    /// must be rebuilt because a sensor changed.
    /// </summary>
    public partial class frmIntelligentSensorList : Form
    {
        #region "Declarations"
        private SensorBusinessLogic _SensorManager = new SensorBusinessLogic();
        private bool _IsRefreshNeeded = false;
        #endregion

        #region "Constructors"
        public frmIntelligentSensorList()
        {
            InitializeComponent();
        }
        #endregion

        #region "Properties"
        public bool IsRefreshNeeded
        {
            get { return _IsRefreshNeeded; }
        }
        #endregion

        #region "Methods"
        private void frmIntelligentSensorList_Load(object sender, EventArgs e)
        {
            try
            {
                // A soft ID is made from a sensor already in the group, so only groups that hold
                // a sensor are offered.
                cboGroup.Items.Clear();
                foreach (SensorGroup group in _SensorManager.RetrieveAllSensorGroupsWithSensors())
                {
                    if (group.Sensors != null && group.Sensors.Count > 0)
                        cboGroup.Items.Add(new GroupEntry(group));
                }
                if (cboGroup.Items.Count > 0)
                    cboGroup.SelectedIndex = 0;
                LoadSensors(null);
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmIntelligentSensorList", "frmIntelligentSensorList_Load(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Lists the intelligent sensors and selects the one with soft ID SelectSoftID.
        /// </summary>
        private void LoadSensors(string SelectSoftID)
        {
            lvSensors.Items.Clear();
            foreach (SensorView sensor in _SensorManager.RetrieveAllIntelligentSensorViews())
            {
                ListViewItem item = new ListViewItem(sensor.SensorName);
                item.SubItems.Add(sensor.SoftID);
                item.SubItems.Add(sensor.HardID);
                item.SubItems.Add(sensor.SensorGroupName);
                item.Tag = sensor;
                lvSensors.Items.Add(item);
                if (sensor.SoftID == SelectSoftID)
                    item.Selected = true;
            }
            if (lvSensors.SelectedItems.Count == 0)
                ClearEntry();
        }

        private void ClearEntry()
        {
            txtName.Text = string.Empty;
            txtHardID.Text = string.Empty;
            cboGroup.Enabled = true;
        }

        private SensorView SelectedSensor()
        {
            if (lvSensors.SelectedItems.Count == 0)
                return null;
            return (SensorView)lvSensors.SelectedItems[0].Tag;
        }

        private void lvSensors_SelectedIndexChanged(object sender, EventArgs e)
        {
            SensorView sensor = SelectedSensor();
            if (sensor == null)
                return;
            txtName.Text = sensor.SensorName;
            txtHardID.Text = sensor.HardID;
            // The group of a sensor is part of its soft ID and cannot be changed.
            for (int i = 0; i < cboGroup.Items.Count; i++)
            {
                if (((GroupEntry)cboGroup.Items[i]).Group.SensorGroupID == sensor.SensorGroupID)
                    cboGroup.SelectedIndex = i;
            }
            cboGroup.Enabled = false;
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            lvSensors.SelectedItems.Clear();
            ClearEntry();
            txtName.Focus();
        }

        /// <summary>
        /// Adds a sensor when none is selected, else saves the name and hardware ID of the
        /// selected one (its soft ID, group and parameters stay).
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                SensorView selected = SelectedSensor();
                bool saved;
                string softID;
                if (selected == null)
                {
                    if (cboGroup.SelectedItem == null)
                        return;
                    int groupID = ((GroupEntry)cboGroup.SelectedItem).Group.SensorGroupID.Value;
                    softID = _SensorManager.CreateIntellSensorSoftID(groupID);
                    saved = _SensorManager.SaveSensor(null, groupID, softID, txtName.Text.Trim(), txtHardID.Text.Trim(), null, null, null, null);
                }
                else
                {
                    Sensor sensor = _SensorManager.RetrieveSensor(selected.SensorID.Value);
                    softID = sensor.SoftID;
                    saved = _SensorManager.SaveSensor(sensor.SensorID, sensor.SensorGroupID.Value, sensor.SoftID, txtName.Text.Trim(), txtHardID.Text.Trim(),
                        sensor.ParameterOne, sensor.ParameterTwo, sensor.ParameterThree, sensor.ParameterFour);
                }
                if (saved)
                {
                    _IsRefreshNeeded = true;
                    LoadSensors(softID);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmIntelligentSensorList", "cmdSave_Click(object sender, EventArgs e)");
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            try
            {
                SensorView selected = SelectedSensor();
                if (selected == null)
                    return;
                if (MessageBox.Show("Delete the sensor " + selected.SensorName + " and its measurement points?", this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
                if (_SensorManager.DeleteSensor(selected.SensorID.Value))
                {
                    _IsRefreshNeeded = true;
                    LoadSensors(null);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmIntelligentSensorList", "cmdDelete_Click(object sender, EventArgs e)");
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmIntelligentSensorList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
        #endregion

        /// <summary>
        /// A sensor group in the list, shown by its name.
        /// </summary>
        private class GroupEntry
        {
            public SensorGroup Group;

            public GroupEntry(SensorGroup Group)
            {
                this.Group = Group;
            }

            public override string ToString()
            {
                return Group.SensorGroupName;
            }
        }
    }
}
