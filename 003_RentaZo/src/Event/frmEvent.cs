/*
 * Dialog that creates a new event or edits an existing one, each event being a date and a
 * description linked to a node. The constructor sets the mode and IDs. Load sets the caption and
 * either loads the stored event or defaults the date to now. Editing the description marks the
 * form as modified, and closing it then asks for confirmation. A successful save sets the status
 * to Completted before closing, so callers read CurrentStatus afterwards to learn whether anything
 * was stored. Handler exceptions are rethrown as GARRALIAException with the form and method name.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Infr = Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;

namespace RentaZo.Event
{
    public class frmEvent : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpEventDate;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDescription;
        private Infragistics.Win.Misc.UltraButton cmdSave;

        /// <summary>
        /// Captions and prompts are looked up by the keys String1 to String5 in
        /// BLShared.CurrentUICulture.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("RentaZo.Event.EventStrings", Assembly.GetExecutingAssembly());
        Base_Classes.BLShared.UIModes _CurrentMode;
        Base_Classes.BLShared.UIStatus _CurrentStatus;

        //BLFactory
        EventBusinessLogic _EventManager = new EventBusinessLogic();

        //Properties
        int? _EventID = null;
        /// <summary>
        /// Nullable IDs are turned into ints with Convert.ToInt32, which gives 0 for null. With the
        /// parameterless constructor, a save therefore uses node 0.
        /// </summary>
        int? _NodeID = null;

        /// <summary>
        /// Starts in NewEntry mode with no node or event ID.
        /// </summary>
        public frmEvent()
        {
            this._CurrentMode = Base_Classes.BLShared.UIModes.NewEntry;
            this._CurrentStatus = Base_Classes.BLShared.UIStatus.None;
            InitializeComponent();
        }

        public frmEvent(Base_Classes.BLShared.UIModes CurrentMode, int NodeID)
        {
            this._CurrentMode = CurrentMode;
            this._CurrentStatus = Base_Classes.BLShared.UIStatus.None;
            this._NodeID = NodeID;

            InitializeComponent();
        }

        /// <summary>
        /// Used for editing: LoadEvent and UpdateEvent both rely on the EventID given here.
        /// </summary>
        public frmEvent(Base_Classes.BLShared.UIModes CurrentMode, int NodeID, int EventID)
        {
            this._CurrentMode = CurrentMode;
            this._CurrentStatus = Base_Classes.BLShared.UIStatus.None;
            this._NodeID = NodeID;
            this._EventID = EventID;

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies their text and layout from the form's resources and wires
        /// the handlers. Only the description editor is hooked to ValueChanged, so changing just
        /// the date does not mark the form as modified.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEvent));
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.dtpEventDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.txtDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEventDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox1.Controls.Add(this.dtpEventDate);
            this.ultraGroupBox1.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // dtpEventDate
            // 
            this.dtpEventDate.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.dtpEventDate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.dtpEventDate, "dtpEventDate");
            this.dtpEventDate.MaskInput = "{date}";
            this.dtpEventDate.Name = "dtpEventDate";
            this.dtpEventDate.Nullable = false;
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.txtDescription.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.WindowsVista;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // frmEvent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.ultraGroupBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEvent";
            this.Load += new System.EventHandler(this.frmEvent_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEvent_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmEvent_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEventDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
            this.ResumeLayout(false);
        }

        #region Public Functions
        /// <summary>
        /// Read-only: status changes only through the form's own handlers.
        /// </summary>
        public Base_Classes.BLShared.UIStatus CurrentStatus
        {
            get { return this._CurrentStatus; }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Picks the caption key from the mode: NewEntry uses String1, EditEntry uses String2 and
        /// any other mode uses String3.
        /// </summary>
        private string GetFormText()
        {
            string StrText = string.Empty;
            
            switch(this._CurrentMode)
            {
                case Base_Classes.BLShared.UIModes.NewEntry:
                    StrText = _ResManager.GetString("String1", Base_Classes.BLShared.CurrentUICulture);
                    break;
                case Base_Classes.BLShared.UIModes.EditEntry:
                    StrText = _ResManager.GetString("String2", Base_Classes.BLShared.CurrentUICulture);
                    break;
                default:
                    StrText = _ResManager.GetString("String3", Base_Classes.BLShared.CurrentUICulture);
                    break;
            }

            return StrText;
        }

        /// <summary>
        /// Fetches the event by _EventID and copies its date and description into the editors.
        /// </summary>
        private void LoadEvent()
        {
            Event EventData;

            EventData = _EventManager.RetrieveEvent(Convert.ToInt32(this._EventID));
            dtpEventDate.Value = EventData.EventDateTime;
            // Setting the text fires ValueChanged and marks the form as modified, which is why
            // frmEvent_Load resets the status afterwards.
            this.txtDescription.Text = EventData.EventDescription;
        }
        #endregion

        #region Form Events
        private void frmEvent_Load(object sender, EventArgs e)
        {
            this.Text = GetFormText();

            // Only EditEntry loads stored data; every other mode starts from the current date and
            // an empty description.
            if (this._CurrentMode == Base_Classes.BLShared.UIModes.EditEntry)
                LoadEvent();
            else
                this.dtpEventDate.Value = DateTime.Now;

            // Makes the date editor format its value with BLShared.PCCulture.
            this.dtpEventDate.FormatProvider = Base_Classes.BLShared.PCCulture;

            // Clears the ModifyInProgress status that LoadEvent triggered, so an untouched form
            // closes without a prompt.
            this._CurrentStatus = Base_Classes.BLShared.UIStatus.None;
        }
        #endregion

        #region Control Events
        /// <summary>
        /// NewEntry calls SaveEvent and EditEntry calls UpdateEvent. In any other mode nothing is
        /// called, iSaved stays false and the form stays open.
        /// </summary>
        private void SaveEvent()
        {
            try
            {
                bool iSaved = false;

                if (this._CurrentMode == Base_Classes.BLShared.UIModes.NewEntry)
                    iSaved = _EventManager.SaveEvent(Convert.ToInt32(this._NodeID), Convert.ToDateTime(dtpEventDate.Value.ToString()), txtDescription.Text.Trim());
                else
                    if (this._CurrentMode == Base_Classes.BLShared.UIModes.EditEntry)
                        iSaved = _EventManager.UpdateEvent(Convert.ToInt32(this._EventID), Convert.ToInt32(this._NodeID), Convert.ToDateTime(dtpEventDate.Value.ToString()), txtDescription.Text.Trim());

                if (iSaved)
                {
                    // The status is set before Close, so FormClosing no longer sees
                    // ModifyInProgress and does not prompt.
                    this._CurrentStatus = Base_Classes.BLShared.UIStatus.Completted;
                    this.Close();
                }
            }
            catch (Exception ex)
            { throw new GARRALIAException(ex.Message, "frmEvent", "SaveEvent()"); }
        }

        /// <summary>
        /// SaveEvent already wraps its own errors, so a failure here reaches the caller wrapped
        /// twice.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveEvent();
            }
            catch(Exception ex)
            { throw new GARRALIAException(ex.Message, "frmEvent", "cmdSave_Click(object sender, EventArgs e)"); }
        }

        /// <summary>
        /// KeyDown event of frmEvent
        /// </summary>
        private void frmEvent_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so Escape is caught even while a child control has focus. The
                // close still passes through the unsaved-changes prompt.
                if (e.KeyCode == Keys.Escape)
                    this.Close();


            }
            catch (Exception ex)
            { throw new GARRALIAException(ex.Message, "frmEvent", "frmEvent_KeyDown(object sender, KeyEventArgs e)"); }
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change to the description, including one made by code, sets this status.
                this._CurrentStatus = Base_Classes.BLShared.UIStatus.ModifyInProgress;
            }
            catch(Exception ex)
            { throw new GARRALIAException(ex.Message, "frmEvent", "ValueChanged(object sender, EventArgs e)"); }
        }

        private void frmEvent_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only ModifyInProgress triggers the prompt. Answering No cancels the close, and
                // Yes closes without saving.
                if (this._CurrentStatus == Base_Classes.BLShared.UIStatus.ModifyInProgress)
                {
                    if (MessageBox.Show(_ResManager.GetString("String4", Base_Classes.BLShared.CurrentUICulture), _ResManager.GetString("String5", Base_Classes.BLShared.CurrentUICulture), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        e.Cancel = true;
                }
            }
            catch (Exception ex)
            { throw new GARRALIAException(ex.Message, "frmEvent", "frmEvent_FormClosing(object sender, FormClosingEventArgs e)"); }
        }
        #endregion
    }
}
