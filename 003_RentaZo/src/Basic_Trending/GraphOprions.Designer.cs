namespace RentaZo.Basic_Trending
{
    partial class GraphOprions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphOprions));
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkOnlyLoaded = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.CloseFilterButton = new Infragistics.Win.Misc.UltraButton();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.lstOverlay = new System.Windows.Forms.ListView();
            this.chkNewWindow = new System.Windows.Forms.CheckBox();
            this.cmdPlot = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMainCategory = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdApplySetting = new System.Windows.Forms.Button();
            this.tabOptions.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOptions
            // 
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Controls.Add(this.tabPage1);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabOptions_KeyDown);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkOnlyLoaded);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.chkNewWindow);
            this.groupBox1.Controls.Add(this.cmdPlot);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtMainCategory);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkOnlyLoaded
            // 
            resources.ApplyResources(this.chkOnlyLoaded, "chkOnlyLoaded");
            this.chkOnlyLoaded.Name = "chkOnlyLoaded";
            this.chkOnlyLoaded.UseVisualStyleBackColor = true;
            this.chkOnlyLoaded.CheckedChanged += new System.EventHandler(this.chkOnlyLoaded_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panelFilter);
            this.panel1.Controls.Add(this.lstOverlay);
            this.panel1.Name = "panel1";
            // 
            // panelFilter
            // 
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Controls.Add(this.CloseFilterButton);
            this.panelFilter.Controls.Add(this.textBoxFilter);
            this.panelFilter.Name = "panelFilter";
            // 
            // CloseFilterButton
            // 
            resources.ApplyResources(this.CloseFilterButton, "CloseFilterButton");
            appearance38.Image = global::RentaZo.Properties.Resources.cancel;
            resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
            resources.ApplyResources(appearance38, "appearance38");
            appearance38.ForceApplyResources = "FontData|";
            this.CloseFilterButton.Appearance = appearance38;
            this.CloseFilterButton.Name = "CloseFilterButton";
            this.CloseFilterButton.MouseLeave += new System.EventHandler(this.CloseFilterButton_MouseLeave);
            this.CloseFilterButton.Click += new System.EventHandler(this.CloseFilterButton_Click);
            this.CloseFilterButton.MouseEnter += new System.EventHandler(this.CloseFilterButton_MouseEnter);
            // 
            // textBoxFilter
            // 
            resources.ApplyResources(this.textBoxFilter, "textBoxFilter");
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // lstOverlay
            // 
            resources.ApplyResources(this.lstOverlay, "lstOverlay");
            this.lstOverlay.CheckBoxes = true;
            this.lstOverlay.FullRowSelect = true;
            this.lstOverlay.MultiSelect = false;
            this.lstOverlay.Name = "lstOverlay";
            this.lstOverlay.UseCompatibleStateImageBehavior = false;
            this.lstOverlay.View = System.Windows.Forms.View.List;
            // 
            // chkNewWindow
            // 
            resources.ApplyResources(this.chkNewWindow, "chkNewWindow");
            this.chkNewWindow.Checked = true;
            this.chkNewWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNewWindow.Name = "chkNewWindow";
            this.chkNewWindow.UseVisualStyleBackColor = true;
            // 
            // cmdPlot
            // 
            this.cmdPlot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmdPlot.FormattingEnabled = true;
            this.cmdPlot.Items.AddRange(new object[] {
            resources.GetString("cmdPlot.Items"),
            resources.GetString("cmdPlot.Items1"),
            resources.GetString("cmdPlot.Items2")});
            resources.ApplyResources(this.cmdPlot, "cmdPlot");
            this.cmdPlot.Name = "cmdPlot";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtMainCategory
            // 
            this.txtMainCategory.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtMainCategory, "txtMainCategory");
            this.txtMainCategory.Name = "txtMainCategory";
            this.txtMainCategory.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmdApplySetting
            // 
            resources.ApplyResources(this.cmdApplySetting, "cmdApplySetting");
            this.cmdApplySetting.Name = "cmdApplySetting";
            this.cmdApplySetting.UseVisualStyleBackColor = true;
            this.cmdApplySetting.Click += new System.EventHandler(this.cmdApplySetting_Click);
            // 
            // GraphOprions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdApplySetting);
            this.Controls.Add(this.tabOptions);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphOprions";
            this.Load += new System.EventHandler(this.GraphOprions_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphOprions_KeyDown);
            this.tabOptions.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panelFilter.ResumeLayout(false);
            this.panelFilter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabOptions;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMainCategory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdApplySetting;
        private System.Windows.Forms.ComboBox cmdPlot;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkNewWindow;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelFilter;
        private Infragistics.Win.Misc.UltraButton CloseFilterButton;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.CheckBox chkOnlyLoaded;
        private System.Windows.Forms.ListView lstOverlay;
    }
}
