/*
 * Modal dialog in which the user enters a number and picks an interval unit, then confirms with
 * the button or Enter. Confirming builds a CategoryDetail, sets the status to Completted and
 * closes, so a caller reads CurrentStatus and CurrentCategoryDetail after the dialog closes. Any
 * edit to either editor sets the status to ModifyInProgress. Closing in that state, including by
 * Escape, asks a yes/no question and cancels the close on No.
 */
using System;
using System.Windows.Forms;
using System.Resources;

using RentaZo.Base_Classes;

namespace RentaZo.Node
{
    public class frmCategoryIntervel : Form
    {
        /// <summary>
        /// Starts as None, and returns to None after Load. It becomes ModifyInProgress on edits and
        /// Completted only after a successful confirm.
        /// </summary>
        private RentaZo.Base_Classes.BLShared.UIStatus _CurrentStatus;
        /// <summary>
        /// Stays null unless SetIntervel succeeded, so callers should check CurrentStatus first.
        /// </summary>
        private CategoryDetail _CategoryDetail;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Label label2;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbIntervelType;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtIntervel;
        private Infragistics.Win.Misc.UltraButton cmdSetIntervel;
        /// <summary>
        /// Looks up the closing prompt texts by key in the culture given by
        /// BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("RentaZo.Node.NodeStrings", System.Reflection.Assembly.GetExecutingAssembly());

        public frmCategoryIntervel()
        {
            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }

        public RentaZo.Base_Classes.BLShared.UIStatus CurrentStatus
        {
            get
            {
                return _CurrentStatus;
            }
        }

        public CategoryDetail CurrentCategoryDetail
        {
            get
            {
                return _CategoryDetail;
            }
        }

        private void frmCategoryIntervel_Load(object sender, EventArgs e)
        {
            // Each item's data value is the enum's underlying integer (what GetHashCode returns
            // for an enum), and its display text is the member name.
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Hour.GetHashCode(), NodeBusinessLogic.CategoryIntervels.Hour.ToString());
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Day.GetHashCode(), NodeBusinessLogic.CategoryIntervels.Day.ToString());
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Week.GetHashCode(), NodeBusinessLogic.CategoryIntervels.Week.ToString());
            cmbIntervelType.Items.Add(NodeBusinessLogic.CategoryIntervels.Month.GetHashCode(), NodeBusinessLogic.CategoryIntervels.Month.ToString());
            // The index used is Month's underlying value, so Month is preselected only while the
            // enum values run 0 to 3 in the same order as the items added above.
            cmbIntervelType.SelectedIndex = NodeBusinessLogic.CategoryIntervels.Month.GetHashCode();
            // Setting SelectedIndex raises ValueChanged, which sets ModifyInProgress; resetting
            // here keeps an untouched dialog from prompting on close.
            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.None;
        }

        private void SetIntervel()
        {
            try
            {
                // With an empty number editor nothing happens and the dialog stays open.
                if (txtIntervel.Value != null)
                {
                    _CategoryDetail = new CategoryDetail();
                    // Goes through the value's text, so text that is not a whole number in range
                    // makes Convert.ToInt32 throw, and that is rethrown below.
                    _CategoryDetail.CategoryIntervel = Convert.ToInt32(txtIntervel.Value.ToString());
                    // The combo value is the boxed integer stored at Load, which unboxes directly
                    // to the enum.
                    _CategoryDetail.IntervelType = (NodeBusinessLogic.CategoryIntervels)cmbIntervelType.Value;
                    // Set before Close so that FormClosing does not show the unsaved-changes
                    // prompt.
                    _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.Completted;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Only the message is carried over, tagged with this class and method name.
                throw new GARRALIAException(ex.Message, "frmCategoryIntervel", "SetIntervel()");
            }
        }

        private void cmdSetIntervel_Click(object sender, EventArgs e)
        {
            try
            {
                SetIntervel();
            }
            catch (Exception ex)
            {
                // A GARRALIAException from SetIntervel gets wrapped a second time here, with this
                // handler's name.
                throw new GARRALIAException(ex.Message, "frmCategoryIntervel", "cmdSetIntervel_Click(object sender, EventArgs e)");
            }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            _CurrentStatus = RentaZo.Base_Classes.BLShared.UIStatus.ModifyInProgress;
        }

        private void frmCategoryIntervel_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only unconfirmed edits prompt; None and Completted close without asking.
                if (_CurrentStatus == RentaZo.Base_Classes.BLShared.UIStatus.ModifyInProgress)
                {
                    if (MessageBox.Show(_ResManager.GetString("String6", BLShared.CurrentUICulture), _ResManager.GetString("String7", BLShared.CurrentUICulture),MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmCategoryIntervel", "frmCategoryIntervel_FormClosing(object sender, FormClosingEventArgs e)");
            }
        }

        /// <summary>
        /// Receives keys before the focused control because InitializeComponent sets KeyPreview to
        /// true.
        /// </summary>
        private void frmCategoryIntervel_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    // Goes through FormClosing, so pending edits still trigger the prompt.
                    Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    SetIntervel();
                }
            }
            catch (Exception ex)
            {
                throw new GARRALIAException(ex.Message, "frmCategoryIntervel", "frmCategoryIntervel_KeyDown(object sender, KeyEventArgs e)");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both editors share the ValueChanged handler. The number editor is nullable and starts
        /// null, so SetIntervel does nothing until a value is typed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCategoryIntervel));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.label2 = new Label();
            this.cmbIntervelType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.txtIntervel = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.cmdSetIntervel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervelType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervel)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.label2);
            this.ultraGroupBox1.Controls.Add(this.cmbIntervelType);
            this.ultraGroupBox1.Controls.Add(this.txtIntervel);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbIntervelType
            // 
            this.cmbIntervelType.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.cmbIntervelType.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            this.cmbIntervelType.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            this.cmbIntervelType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            resources.ApplyResources(this.cmbIntervelType, "cmbIntervelType");
            this.cmbIntervelType.Name = "cmbIntervelType";
            this.cmbIntervelType.ValueChanged += new EventHandler(this.ValueChanged);
            // 
            // txtIntervel
            // 
            this.txtIntervel.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtIntervel.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtIntervel, "txtIntervel");
            this.txtIntervel.Name = "txtIntervel";
            this.txtIntervel.Nullable = true;
            this.txtIntervel.PromptChar = ' ';
            this.txtIntervel.Value = null;
            this.txtIntervel.ValueChanged += new EventHandler(this.ValueChanged);
            // 
            // cmdSetIntervel
            // 
            this.cmdSetIntervel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdSetIntervel, "cmdSetIntervel");
            this.cmdSetIntervel.Name = "cmdSetIntervel";
            this.cmdSetIntervel.Click += new EventHandler(this.cmdSetIntervel_Click);
            // 
            // frmCategoryIntervel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cmdSetIntervel);
            this.Controls.Add(this.ultraGroupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCategoryIntervel";
            this.Load += new EventHandler(this.frmCategoryIntervel_Load);
            this.FormClosing += new FormClosingEventHandler(this.frmCategoryIntervel_FormClosing);
            this.KeyDown += new KeyEventHandler(this.frmCategoryIntervel_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIntervelType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
