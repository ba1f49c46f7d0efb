/*
 * Lets the user enter a maximum and minimum Y value in a small fixed dialog. The caller sets
 * MaxValue and MinValue before showing it, and reads them and bChanged after it closes. Load
 * copies the values into the editors and, in Editing mode, wires a handler that sets the minimum
 * to the negative of the maximum. Apply accepts the entry only when the minimum is present and not
 * above the maximum, then stores both, sets bChanged and closes. Enter runs Apply and Escape
 * closes without storing.
 */
using System;
using System.Windows.Forms;

namespace RentaZo.FFT
{
    public class frmYValues: System.Windows.Forms.Form
    {
        #region Member Variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdOk;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor utxtMax;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor utxtMin;
        /// <summary>
        /// Set true only after Apply accepts the values; closing with Escape or the window border
        /// leaves it false.
        /// </summary>
        public bool bChanged;
        public double MaxValue;
        public double MinValue;
        private System.Resources.ResourceManager _ResManager = new System.Resources.ResourceManager("RentaZo.FFT.FFTStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Chooses in Load whether editing the maximum mirrors its negative into the minimum.
        /// </summary>
        private RentaZo.DomainGraphs.frmDynamicTrending.DynamicMode _Mode;

        #endregion

        #region Constructor

        public frmYValues(RentaZo.DomainGraphs.frmDynamicTrending.DynamicMode Mode)
        {
            this._Mode = Mode;
            //Windows Form Designer
            InitializeComponent();
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Form Load event.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void frmYValues_Load(object sender, EventArgs e)
        {
            try
            {
                //Initialize controls
                this.utxtMax.Value = MaxValue;
                this.utxtMin.Value = MinValue;
                this.utxtMax.Focus();

                this.bChanged = false;
                if (this._Mode == RentaZo.DomainGraphs.frmDynamicTrending.DynamicMode.Editing)
                {
                    // Attached after the editors were filled, so loading the initial values does
                    // not trigger the mirroring.
                    this.utxtMax.ValueChanged += new EventHandler(this.Max_ValueChanged);
                }

            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmYValues", "frmYValues_Load(object sender, EventArgs e)");
            }
        }

        /// <summary>
        /// Apply
        /// </summary>
        private void Apply()
        {
            try
            {
                // An empty minimum keeps the form open and returns focus to it.
                if (this.utxtMin.Value == null || this.utxtMin.Value.ToString().Length == 0)
                {
                    this.utxtMin.Focus();
                    return;
                }
                // Both editors are compared through their string form converted to double. Equal
                // values pass, and only a maximum below the minimum shows the warning and keeps
                // the dialog open.
                if (Convert.ToDouble(this.utxtMax.Value.ToString()) < Convert.ToDouble(this.utxtMin.Value.ToString()))
                {
                    var msg = _ResManager.GetString("String3", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    var cap = _ResManager.GetString("String4", RentaZo.Base_Classes.BLShared.CurrentUICulture);
                    MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //Pass Data
                this.MaxValue = Convert.ToDouble(this.utxtMax.Value.ToString());
                this.MinValue = Convert.ToDouble(this.utxtMin.Value.ToString());

                this.bChanged = true;
                Close();
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmYValues", "Apply()");
            }
        }

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            this.Apply();
        }

        /// <summary>
        /// Keydown event
        /// </summary>
        private void frmYValues_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // KeyPreview is set in InitializeComponent, so these keys reach the form even
                // while an editor has focus.
                if (e.KeyCode == System.Windows.Forms.Keys.Escape) //Exit
                    this.Close();
                else if (e.KeyCode == System.Windows.Forms.Keys.Enter) //OK
                    this.Apply();
            }
            catch (System.Exception Ex)
            {
                throw new GARRALIAException(Ex.Message, "frmYValues", "frmYValues_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        #endregion

        #region Private Utility Methods

        private void Max_ValueChanged(object sender, EventArgs e)
        {
            if (this.bChanged == false)
            {
                // A maximum of 5 sets the minimum to -5. bChanged stays false until Apply
                // succeeds, so the mirroring is active for the whole time the dialog is open.
                this.utxtMin.Value = Convert.ToDouble(this.utxtMax.Value.ToString()) * -1;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Initialize components
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmYValues));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.utxtMin = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.utxtMax = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMax)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.utxtMin);
            this.groupBox1.Controls.Add(this.utxtMax);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.FlatStyle = FlatStyle.System;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // utxtMin
            // 
            resources.ApplyResources(this.utxtMin, "utxtMin");
            this.utxtMin.MaskInput = "{double:-9.4}";
            this.utxtMin.Name = "utxtMin";
            this.utxtMin.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.utxtMin.PromptChar = ' ';
            // 
            // utxtMax
            // 
            resources.ApplyResources(this.utxtMax, "utxtMax");
            this.utxtMax.MaskInput = "{double:-9.4}";
            this.utxtMax.Name = "utxtMax";
            this.utxtMax.NullText = "0";
            this.utxtMax.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.utxtMax.PromptChar = ' ';
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // frmYValues
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmYValues";
            this.Load += new System.EventHandler(this.frmYValues_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmYValues_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utxtMax)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }//end class
}//end namespace
