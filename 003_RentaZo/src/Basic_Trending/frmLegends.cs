using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using RentaZo.Base_Classes;
using RentaZo.Node;
using RentaZo.Sensor;
using RentaZo.SystemConfig;

namespace RentaZo.Basic_Trending
{
    /// <summary>
    /// Legend of a static trend: for the main node and each drawn overlay, the curves its sensor
    /// group shows, each with the line colour, style and thickness of its settings. Curves whose
    /// show setting is off are left out, as the graph leaves them out.
    /// </summary>
    public class frmLegends : System.Windows.Forms.Form
    {
        #region Member Variables

        private System.Windows.Forms.ListBox lstLegend;
        private System.Windows.Forms.Button cmdClose;
        private ResourceManager _ResManager = new ResourceManager("RentaZo.Basic_Trending.BasicTrendStrings", Assembly.GetExecutingAssembly());
        private SysConfigBusinessLogic _ConfigManager = new SysConfigBusinessLogic();

        /// <summary>
        /// One line of the legend; a header (node name) has no line sample.
        /// </summary>
        private class LegendEntry
        {
            public string Text;
            public bool IsHeader;
            public Color LineColor;
            public int LineThikness;
            public DashStyle LineStyle;

            public override string ToString()
            {
                return Text;
            }
        }

        #endregion

        #region Constructor

        public frmLegends(MeasurementNode MainCategory, List<MeasurementNode> OverlayCategoryList, List<SysConfig> GraphSettings, List<SysConfig> OverlayOneSettings, List<SysConfig> OverlayTwoSettings, List<SysConfig> OverlayThreeSettings)
        {
            InitializeComponent();

            try
            {
                AddCategory(MainCategory, GraphSettings, false);

                List<SysConfig>[] OverlaySettings = new List<SysConfig>[] { OverlayOneSettings, OverlayTwoSettings, OverlayThreeSettings };
                // Only the first three overlays are drawn, each with the settings of its place.
                for (int i = 0; i < OverlayCategoryList.Count && i < OverlaySettings.Length; i++)
                {
                    AddCategory(OverlayCategoryList[i], OverlaySettings[i], true);
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmLegends", "frmLegends(MeasurementNode MainCategory, List<MeasurementNode> OverlayCategoryList, ...)");
            }
        }

        #endregion

        #region Private Utility Methods

        private void AddCategory(MeasurementNode Category, List<SysConfig> Settings, bool IsOverlay)
        {
            LegendEntry Header = new LegendEntry();
            Header.Text = Category.NodeName;
            Header.IsHeader = true;
            lstLegend.Items.Add(Header);

            // The curves of each sensor group: the resource string of its axis title and the
            // name its settings start with.
            switch (Category.CategoryDetail.CategorySensor.SensorGroupType)
            {
                case SensorBusinessLogic.SensorGroups.Ultrasound_Basic:
                case SensorBusinessLogic.SensorGroups.Acoustic_Basic:
                    AddCurve("String20", "USRMS", Settings, IsOverlay);
                    AddCurve("String24", "USMaxRMS", Settings, IsOverlay);
                    AddCurve("String25", "USRealPeak", Settings, IsOverlay);
                    AddCurve("String26", "USCrestFac", Settings, IsOverlay);
                    break;
                case SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                    AddCurve("String27", "VibAccRMS", Settings, IsOverlay);
                    AddCurve("String28", "VibPeak", Settings, IsOverlay);
                    AddCurve("String29", "VibCrestFac", Settings, IsOverlay);
                    AddCurve("String30", "VibVeloRMS", Settings, IsOverlay);
                    break;
                case SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    AddCurve("String32", "HumidityDryTempValue", Settings, IsOverlay);
                    AddCurve("String31", "HumidityRelValue", Settings, IsOverlay);
                    break;
                case SensorBusinessLogic.SensorGroups.Tempreture:
                    AddCurve("String33", "TempValue", Settings, IsOverlay);
                    break;
                case SensorBusinessLogic.SensorGroups.RPM:
                    AddCurve("String34", "RPMValue", Settings, IsOverlay);
                    break;
                case SensorBusinessLogic.SensorGroups.MassFlow:
                    AddCurve("String35", "MFLValue", Settings, IsOverlay);
                    break;
            }
        }

        private void AddCurve(string TitleResource, string SettingName, List<SysConfig> Settings, bool IsOverlay)
        {
            // A show setting that is not a number shows the curve, as the graph does.
            int Show;
            if (int.TryParse(RetrieveSetting(Settings, "Show" + SettingName + "Axis", IsOverlay), out Show) && Show == 0)
                return;

            LegendEntry Entry = new LegendEntry();
            Entry.Text = _ResManager.GetString(TitleResource, BLShared.CurrentUICulture);
            Entry.LineColor = Color.FromName(RetrieveSetting(Settings, SettingName + "AxisLineColor", IsOverlay));
            int.TryParse(RetrieveSetting(Settings, SettingName + "AxisThikness", IsOverlay), out Entry.LineThikness);
            int Style;
            int.TryParse(RetrieveSetting(Settings, SettingName + "AxisStyle", IsOverlay), out Style);
            Entry.LineStyle = (DashStyle)Style;
            lstLegend.Items.Add(Entry);
        }

        /// <summary>
        /// Main graph settings and overlay settings are numbered by different enums with the same
        /// member names, so the setting is looked up by name in the one that fits.
        /// </summary>
        private string RetrieveSetting(List<SysConfig> Settings, string SettingName, bool IsOverlay)
        {
            if (IsOverlay)
                return _ConfigManager.RetrieveGraphOverlaySetting(Settings, (SysConfigBusinessLogic.StaticTrendingOverlaySettings)Enum.Parse(typeof(SysConfigBusinessLogic.StaticTrendingOverlaySettings), SettingName));
            return _ConfigManager.RetrieveStaticTrendingGraphSetting(Settings, (SysConfigBusinessLogic.StaticTrendingGraphSettings)Enum.Parse(typeof(SysConfigBusinessLogic.StaticTrendingGraphSettings), SettingName));
        }

        #endregion

        #region Event Methods

        private void lstLegend_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;

            e.DrawBackground();
            LegendEntry Entry = (LegendEntry)lstLegend.Items[e.Index];
            if (Entry.IsHeader)
            {
                using (Font HeaderFont = new Font(e.Font, FontStyle.Bold))
                {
                    e.Graphics.DrawString(Entry.Text, HeaderFont, SystemBrushes.WindowText, e.Bounds.Left + 2, e.Bounds.Top + 2);
                }
            }
            else
            {
                int Middle = e.Bounds.Top + e.Bounds.Height / 2;
                using (Pen LinePen = new Pen(Entry.LineColor, Math.Max(1, Entry.LineThikness)))
                {
                    LinePen.DashStyle = Entry.LineStyle == DashStyle.Custom ? DashStyle.Solid : Entry.LineStyle;
                    e.Graphics.DrawLine(LinePen, e.Bounds.Left + 16, Middle, e.Bounds.Left + 56, Middle);
                }
                e.Graphics.DrawString(Entry.Text, e.Font, SystemBrushes.WindowText, e.Bounds.Left + 64, e.Bounds.Top + 2);
            }
        }

        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Initialize components
        /// </summary>
        private void InitializeComponent()
        {
            this.lstLegend = new System.Windows.Forms.ListBox();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstLegend
            // 
            this.lstLegend.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstLegend.ItemHeight = 20;
            this.lstLegend.Location = new System.Drawing.Point(12, 12);
            this.lstLegend.Name = "lstLegend";
            this.lstLegend.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstLegend.Size = new System.Drawing.Size(320, 244);
            this.lstLegend.TabIndex = 0;
            this.lstLegend.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstLegend_DrawItem);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(257, 264);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "OK";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmLegends
            // 
            this.AcceptButton = this.cmdClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(344, 299);
            this.Controls.Add(this.lstLegend);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLegends";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Legend";
            this.ResumeLayout(false);
        }

        #endregion

    }//end class
}//end namespace
