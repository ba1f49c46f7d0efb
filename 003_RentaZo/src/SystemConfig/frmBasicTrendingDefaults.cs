/*
 * Declares the fields of a partial Windows Forms class: an Infragistics tab control with three
 * pages, date and event choosers, and panels holding groups of line settings. Most groups are a
 * GroupBox with an UltraNumericEditor, a Y check editor, a line-style combo, Minor, Major and Show
 * check editors, a NumericUpDown, an UltraColorPicker and three labels. Thirteen such groups lack
 * the Over prefix and thirteen carry it, with largely matching name parts. Enum fields start at
 * their zero value and reference fields, including the five List<SysConfig> collections, start at
 * null until assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolTip;
using static RentaZo.Base_Classes.BLShared;
using RentaZo.Node;

namespace RentaZo.SystemConfig
{
    /// <summary>
    /// Provee el acceso a los perfiles de tendecias básicos.
    /// </summary>
    public partial class frmBasicTrendingDefaults : Form
    {
        /// <summary>
        /// An IContainer from System.ComponentModel, which groups components so they can be
        /// disposed together; as a field it is null until something assigns it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Hosts the three UltraTabPageControl fields below; a control on one page is visible only
        /// while that tab is selected, so putting it on the wrong page hides it from the tab where
        /// it is needed.
        /// </summary>
        private UltraTabControl utabGraphOptions;
        /// <summary>
        /// Infragistics shows the controls on a shared controls page on every tab of the tab
        /// control, so anything that must stay visible whichever tab is selected belongs here
        /// rather than on a single page.
        /// </summary>
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraGroupBox ultraGroupBox1;
        /// <summary>
        /// uchkShowTime and uchkShowDate are separate UltraCheckEditor controls with their own
        /// Checked state, and nothing in their types ties them together, so both, either or neither
        /// can be on.
        /// </summary>
        private UltraCheckEditor uchkShowTime;
        private UltraCheckEditor uchkShowDate;
        /// <summary>
        /// Holds one color choice; ucpBackColor, next to ulBackColor, is a separate picker, so each
        /// color is read from its own control.
        /// </summary>
        private UltraColorPicker ucpEventColor;
        private UltraLabel ultraLabel23;
        private UltraCheckEditor uchkShowCursors;
        private UltraLabel ulBackColor;
        private UltraColorPicker ucpBackColor;
        private UltraGroupBox ultraGroupBox2;
        /// <summary>
        /// Despite the txt prefix this is an UltraNumericEditor, not a TextBox, so its content is
        /// read as a numeric value rather than as a string.
        /// </summary>
        private UltraNumericEditor txtMostResNumber;
        private Label label1;
        /// <summary>
        /// WinForms radio buttons exclude each other only among siblings in the same parent
        /// container, so whether optMesEvent, optAllMes, optDateRange and optMostRecent form one
        /// choice or two depends on the containers they sit in, not on their declaration order.
        /// </summary>
        private RadioButton optMesEvent;
        private RadioButton optAllMes;
        private Label label24;
        private Label label23;
        private Label label22;
        private RadioButton optDateRange;
        private RadioButton optMostRecent;
        private UltraDateTimeEditor dtpMesFrom;
        private UltraDateTimeEditor dtpMesTo;
        /// <summary>
        /// UltraCombo is the grid-backed drop-down from the UltraWinGrid namespace, which is why
        /// that using directive is needed; unlike the UltraComboEditor fields it can show rows with
        /// several columns.
        /// </summary>
        private UltraCombo ucEvents;
        /// <summary>
        /// UltraToolTipManager is a component that attaches tool tips to other controls through the
        /// manager rather than through a property on each control.
        /// </summary>
        private UltraToolTipManager uTooTip;
        private UltraPanel ultraPanel1;
        /// <summary>
        /// First of the panels for line-setting groups; the groups declared with the US name part
        /// are groupBox3, groupBox2, groupBox4 and, after ultraPanel2 and cmdSaveMain, groupBox8.
        /// </summary>
        private UltraPanel ultraPanelUS;
        /// <summary>
        /// Shows the repeated group shape: after the GroupBox come the Y numeric editor and its
        /// check editor, a line-style combo, Minor and Major check editors, a Show check, a label,
        /// the NumericUpDown, a label, the UltraColorPicker and a final label.
        /// </summary>
        private GroupBox groupBox3;
        /// <summary>
        /// unMainUSCrestY and ucMainUSCrestY share a name part, pairing a numeric value with a
        /// check editor; every group of this shape has such a Y pair.
        /// </summary>
        private UltraNumericEditor unMainUSCrestY;
        private UltraCheckEditor ucMainUSCrestY;
        private UltraComboEditor ucUSCrestLineStyle;
        private UltraCheckEditor ucUSCrestMinor;
        private UltraCheckEditor ucUSCrestMajor;
        private UltraCheckEditor ucShowUSCrest;
        private UltraLabel ultraLabel7;
        /// <summary>
        /// NumericUpDown keeps Value as a decimal between Minimum and Maximum, which default to 0
        /// and 100; with those defaults, assigning 150 throws ArgumentOutOfRangeException, so any
        /// stored thickness loaded into it must fit the configured range.
        /// </summary>
        private NumericUpDown nUSCrestThikness;
        private UltraLabel ultraLabel8;
        private UltraColorPicker ucpUSCrestColor;
        private UltraLabel ultraLabel9;
        private GroupBox groupBox2;
        private UltraNumericEditor unMainUSMaxRMSY;
        private UltraCheckEditor ucMainUSMaxRMSY;
        private UltraComboEditor ucUSMaxRMSLineStyle;
        private UltraCheckEditor ucUSMaxRMSMinor;
        private UltraCheckEditor ucUSMaxRMSMajor;
        private UltraCheckEditor ucShowUSMaxRMS;
        private UltraLabel ultraLabel4;
        private NumericUpDown nUSMaxRMSThikness;
        private UltraLabel ultraLabel5;
        private UltraColorPicker ucpUSMaxRMSColor;
        private UltraLabel ultraLabel6;
        private GroupBox groupBox4;
        private UltraNumericEditor unMainUSRmsY;
        private UltraCheckEditor ucMainUSRMSY;
        private UltraComboEditor ucUSRMSLineStyle;
        private UltraCheckEditor ucUSRmsMinor;
        private UltraCheckEditor ucUSRmsMajor;
        private UltraCheckEditor ucShowUSRMS;
        private UltraLabel ultraLabel10;
        private NumericUpDown nUSRMSThikness;
        private UltraLabel ultraLabel11;
        private UltraColorPicker ucpUSRMSColor;
        private UltraLabel ultraLabel12;
        /// <summary>
        /// ultraPanel2 is followed by cmdSaveMain, the only UltraButton among the fields without
        /// the Over prefix; cmdSaveOlay further down is its counterpart.
        /// </summary>
        private UltraPanel ultraPanel2;
        private UltraButton cmdSaveMain;
        /// <summary>
        /// groupBox8 carries the US name part even though it is declared after the button, so going
        /// by declaration order alone misses it.
        /// </summary>
        private GroupBox groupBox8;
        private UltraNumericEditor unMainUSPeakY;
        private UltraCheckEditor ucMainUSPeakY;
        private UltraComboEditor ucUSPeakLineStyle;
        private UltraCheckEditor ucUSPeakMinor;
        private UltraCheckEditor ucUSPeakMajor;
        private UltraCheckEditor ucShowUSPeak;
        private UltraLabel ultraLabel24;
        private NumericUpDown nUSPeakThikness;
        private UltraLabel ultraLabel25;
        private UltraColorPicker ucpUSPeakColor;
        private UltraLabel ultraLabel26;
        /// <summary>
        /// Holds the four groups named with Vib, groupBox9 to groupBox12; groupBox11 uses Velo
        /// where the other three use Acc.
        /// </summary>
        private UltraPanel ultraPanelAccelero;
        private GroupBox groupBox9;
        private UltraNumericEditor unMainVibAccPeakY;
        private UltraCheckEditor ucMainVibAccPeakY;
        private UltraComboEditor ucVibPeakAccLineStyle;
        private UltraCheckEditor ucVibAccPeakMinor;
        private UltraCheckEditor ucVibAccPeakMajor;
        private UltraCheckEditor ucShowVibAccPeak;
        private UltraLabel ultraLabel27;
        /// <summary>
        /// Word order differs inside this group: nVibPeakAccThikness and ucVibPeakAccLineStyle put
        /// Peak before Acc, while ucpVibAccPeakColor and the check editors put Acc first, so a
        /// search for one spelling misses the other.
        /// </summary>
        private NumericUpDown nVibPeakAccThikness;
        private UltraLabel ultraLabel28;
        private UltraColorPicker ucpVibAccPeakColor;
        private UltraLabel ultraLabel29;
        private GroupBox groupBox10;
        private UltraNumericEditor unMainVibAccCrestY;
        private UltraCheckEditor ucMainVibAccCrestY;
        /// <summary>
        /// CF appears in ucVibCFAccLineStyle and nVibCFAccThikness, where the rest of this group
        /// uses Crest.
        /// </summary>
        private UltraComboEditor ucVibCFAccLineStyle;
        private UltraCheckEditor ucVibAccCrestMinor;
        private UltraCheckEditor ucVibAccCrestMajor;
        private UltraCheckEditor ucShowVibAccCrest;
        private UltraLabel ultraLabel30;
        private NumericUpDown nVibCFAccThikness;
        private UltraLabel ultraLabel31;
        private UltraColorPicker ucpVibAccCrestColor;
        private UltraLabel ultraLabel32;
        private GroupBox groupBox11;
        private UltraNumericEditor unMainVibVeloRMSY;
        private UltraCheckEditor ucMainVibVeloRMSY;
        private UltraComboEditor ucVibRMSVeloLineStyle;
        private UltraCheckEditor ucVibVeloRMSMinor;
        private UltraCheckEditor ucVibVeloRMSMajor;
        private UltraCheckEditor ucShowVibVeloRMS;
        private UltraLabel ultraLabel33;
        private NumericUpDown nVibRmsVeloThikness;
        private UltraLabel ultraLabel34;
        private UltraColorPicker ucpVibVeloRMSColor;
        private UltraLabel ultraLabel35;
        private GroupBox groupBox12;
        private UltraNumericEditor unMainVibAccRMSY;
        private UltraCheckEditor ucMainVibAccRMSY;
        private UltraComboEditor ucVibRMSAccLineStyle;
        private UltraCheckEditor ucVibAccRMSMinor;
        private UltraCheckEditor ucVibAccRMSMajor;
        private UltraCheckEditor ucShowVibAccRMS;
        private UltraLabel ultraLabel36;
        private NumericUpDown nVibRMSAccThikness;
        private UltraLabel ultraLabel37;
        private UltraColorPicker ucpVibAccRMSColor;
        private UltraLabel ultraLabel38;
        /// <summary>
        /// Holds two groups declared out of numeric order, groupBox14 before groupBox13; the field
        /// names, not the group numbers, tell them apart.
        /// </summary>
        private UltraPanel ultraPanelHumidity;
        private GroupBox groupBox14;
        private UltraNumericEditor unMainHumDryTempY;
        private UltraCheckEditor ucMainHumDryTempY;
        private UltraComboEditor ucHumDryTempLineStyle;
        private UltraCheckEditor ucHumDryTempMinor;
        private UltraCheckEditor ucHumDryTempMajor;
        private UltraCheckEditor ucShowHumDryTemp;
        private UltraLabel ultraLabel42;
        private NumericUpDown nHumDryTempThikness;
        private UltraLabel ultraLabel43;
        private UltraColorPicker ucpHumDryTempColor;
        private UltraLabel ultraLabel44;
        private GroupBox groupBox13;
        private UltraNumericEditor unMainHumRelHumY;
        private UltraCheckEditor ucMainHumRelHumY;
        private UltraComboEditor ucHumRelHumLineStyle;
        private UltraCheckEditor ucHumRelHumMinor;
        private UltraCheckEditor ucHumRelHumMajor;
        private UltraCheckEditor ucShowHumRelHum;
        private UltraLabel ultraLabel39;
        private NumericUpDown nHumRelHumThikness;
        private UltraLabel ultraLabel40;
        private UltraColorPicker ucpHumRelHumColor;
        private UltraLabel ultraLabel41;
        /// <summary>
        /// The Temperature, RPM and MFL panels each hold a single group of the repeated shape:
        /// groupBox15, groupBox16 and groupBox17.
        /// </summary>
        private UltraPanel ultraPanelTemperature;
        private GroupBox groupBox15;
        private UltraNumericEditor unMainTempValueY;
        private UltraCheckEditor ucMainTempValueY;
        private UltraComboEditor ucTempLineStyle;
        private UltraCheckEditor ucTempValueMinor;
        private UltraCheckEditor ucTempValueMajor;
        private UltraCheckEditor ucShowTempValue;
        private UltraLabel ultraLabel45;
        private NumericUpDown nTempThikness;
        private UltraLabel ultraLabel46;
        private UltraColorPicker ucpTempValueColor;
        private UltraLabel ultraLabel47;
        private UltraPanel ultraPanelRPM;
        private GroupBox groupBox16;
        private UltraNumericEditor unMainRPMValueY;
        private UltraCheckEditor ucMainRPMValueY;
        private UltraComboEditor ucRPMLineStyle;
        private UltraCheckEditor ucRPMValueMinor;
        private UltraCheckEditor ucRPMValueMajor;
        private UltraCheckEditor ucShowRPMValue;
        private UltraLabel ultraLabel48;
        private NumericUpDown nRPMThikness;
        private UltraLabel ultraLabel49;
        private UltraColorPicker ucpRPMValueColor;
        private UltraLabel ultraLabel50;
        private UltraPanel ultraPanelMFL;
        private GroupBox groupBox17;
        private UltraNumericEditor unMainMFLValueY;
        private UltraCheckEditor ucMainMFLValueY;
        private UltraComboEditor ucMFLLineStyle;
        private UltraCheckEditor ucMFLValueMinor;
        private UltraCheckEditor ucMFLValueMajor;
        private UltraCheckEditor ucShowMFLValue;
        private UltraLabel ultraLabel51;
        private NumericUpDown nMFLThikness;
        private UltraLabel ultraLabel52;
        private UltraColorPicker ucpMFLValueColor;
        private UltraLabel ultraLabel53;
        /// <summary>
        /// No field from here to txtFullPath carries the US, Vib, Hum, Temp, RPM or MFL name parts:
        /// alarm and event check editors, sensor-group combos, the groupBox1 settings and the
        /// overlay choice.
        /// </summary>
        private UltraPanel ultraPanelAll;
        private UltraCheckEditor ucShowAlarm;
        private UltraCheckEditor ucShowEvents;
        private UltraLabel ultraLabel54;
        private UltraComboEditor uceSensorGroup;
        /// <summary>
        /// groupBox1 has a shorter shape: a line-style combo, Minor and Major check editors, a
        /// NumericUpDown and an UltraColorPicker with three labels, but no Y numeric editor, Y
        /// check or Show check, so it cannot be handled through the full repeated shape.
        /// </summary>
        private GroupBox groupBox1;
        private UltraComboEditor ucXLineStyle;
        private UltraCheckEditor ucXMinorGrid;
        private UltraCheckEditor ucXMajorGrid;
        private UltraLabel ultraLabel3;
        private NumericUpDown nXThikness;
        private UltraLabel ultraLabel2;
        private UltraColorPicker ucpXLineColor;
        private UltraLabel ultraLabel1;
        private UltraPanel ultraPanel3;
        /// <summary>
        /// uceOverSensorGroup mirrors uceSensorGroup, and ucOverShowEvents and ucOverShowAlarm
        /// mirror ucShowEvents and ucShowAlarm, so the main and Over sides each hold their own copy
        /// of these choices.
        /// </summary>
        private UltraComboEditor uceOverSensorGroup;
        private UltraLabel ultraLabel55;
        private UltraPanel ultraPanel4;
        private UltraLabel ultraLabel13;
        /// <summary>
        /// One set of Over controls stands against three overlay lists, _OverlayOneSettings to
        /// _OverlayThreeSettings; cmdSaveOlay is the Over counterpart of cmdSaveMain.
        /// </summary>
        private UltraComboEditor ucOverlayList;
        private UltraButton cmdSaveOlay;
        private UltraCheckEditor ucOverShowEvents;
        private UltraCheckEditor ucOverShowAlarm;
        /// <summary>
        /// gFullPath holds a plain WinForms TextBox, whose value is its Text string, unlike the
        /// Infragistics editors elsewhere in the class.
        /// </summary>
        private GroupBox gFullPath;
        private TextBox txtFullPath;
        /// <summary>
        /// This panel name uses Overlay where the other panels on this side use Over, and
        /// ucOverlayUSRMSLineStyle in groupBox7 does the same.
        /// </summary>
        private UltraPanel ultraPanelOverlayUS;
        private GroupBox groupBox5;
        /// <summary>
        /// unOverUSCFY and ucOverUSCFY use CF where the main side uses Crest, as in unMainUSCrestY,
        /// while the rest of groupBox5 keeps Crest, as in ucOverUSCrestLineStyle.
        /// </summary>
        private UltraNumericEditor unOverUSCFY;
        private UltraCheckEditor ucOverUSCFY;
        private UltraComboEditor ucOverUSCrestLineStyle;
        private UltraCheckEditor ucOverUSCrestMinor;
        private UltraCheckEditor ucOverUSCrestMajor;
        private UltraCheckEditor ucShowOverUSCrest;
        private UltraLabel ultraLabel14;
        private NumericUpDown nOverUSCrestThikness;
        private UltraLabel ultraLabel15;
        private UltraColorPicker ucpOverUSCrestColor;
        private UltraLabel ultraLabel16;
        private GroupBox groupBox6;
        private UltraNumericEditor unOverUSPeakY;
        private UltraCheckEditor ucOverUSPeakY;
        private UltraComboEditor ucOverUSPeakLineStyle;
        private UltraCheckEditor ucOverUSPeakMinor;
        private UltraCheckEditor ucOverUSPeakMajor;
        private UltraCheckEditor ucShowOverUSPeak;
        private UltraLabel ultraLabel17;
        private NumericUpDown nOverUSPeakThikness;
        private UltraLabel ultraLabel18;
        private UltraColorPicker ucpOverUSPeakColor;
        private UltraLabel ultraLabel19;
        private GroupBox groupBox7;
        private UltraNumericEditor unOverUSRMSY;
        private UltraCheckEditor ucOverUSRMSY;
        private UltraComboEditor ucOverlayUSRMSLineStyle;
        private UltraCheckEditor ucOverUSRMSMinor;
        private UltraCheckEditor ucOverUSRMSMajor;
        private UltraCheckEditor ucShowOverUSRMS;
        private UltraLabel ultraLabel20;
        private NumericUpDown nOverUSRMSThikness;
        private UltraLabel ultraLabel21;
        private UltraColorPicker ucpOverUSRMSColor;
        private UltraLabel ultraLabel22;
        private GroupBox groupBox18;
        private UltraNumericEditor unOverUSMaxRMSY;
        private UltraCheckEditor ucOverUSMaxRMSY;
        private UltraComboEditor ucOverUSMaxRMSLineStyle;
        private UltraCheckEditor ucOverUSMaxRMSMinor;
        private UltraCheckEditor ucOverUSMaxRMSMajor;
        private UltraCheckEditor ucShowOverUSMaxRMS;
        private UltraLabel ultraLabel56;
        private NumericUpDown nOverUSMaxRMSThikness;
        private UltraLabel ultraLabel57;
        private UltraColorPicker ucpOverUSMaxRMSColor;
        private UltraLabel ultraLabel58;
        /// <summary>
        /// Over counterpart of ultraPanelAccelero, holding the groups groupBox19 to groupBox22.
        /// </summary>
        private UltraPanel ultraPanelOverAccelero;
        private GroupBox groupBox19;
        private UltraNumericEditor unOverVibAccPeakY;
        private UltraCheckEditor ucOverVibAccPeakY;
        private UltraComboEditor ucOverVibAccPeakLineStyle;
        private UltraCheckEditor ucOverVibAccPeakMinor;
        private UltraCheckEditor ucOverVibAccPeakMajor;
        private UltraCheckEditor ucShowOverVibAccPeak;
        private UltraLabel ultraLabel59;
        private NumericUpDown nOverVibAccPeakThikness;
        private UltraLabel ultraLabel60;
        private UltraColorPicker ucpOverVibAccPeakColor;
        private UltraLabel ultraLabel61;
        private GroupBox groupBox20;
        private UltraNumericEditor unOverVibAccCrestY;
        private UltraCheckEditor ucOverVibAccCrestY;
        private UltraComboEditor ucOverVibAccCFLineStyle;
        private UltraCheckEditor ucOverVibAccCrestMinor;
        private UltraCheckEditor ucOverVibAccCrestMajor;
        private UltraCheckEditor ucShowOverVibAccCrest;
        private UltraLabel ultraLabel62;
        private NumericUpDown nOverVibAccCFThikness;
        private UltraLabel ultraLabel63;
        private UltraColorPicker ucpOverVibAccCrestColor;
        private UltraLabel ultraLabel64;
        private GroupBox groupBox21;
        private UltraNumericEditor unOverVibVeloRMSY;
        private UltraCheckEditor ucOverVibVeloRMSY;
        private UltraComboEditor ucOverVibVeloRMSLineStyle;
        private UltraCheckEditor ucOverVibVeloRMSMinor;
        private UltraCheckEditor ucOverVibVeloRMSMajor;
        private UltraCheckEditor ucShowOverVibVeloRMS;
        private UltraLabel ultraLabel65;
        private NumericUpDown nOverVibVeloRMSThikness;
        private UltraLabel ultraLabel66;
        private UltraColorPicker ucpOverVibVeloRMSColor;
        private UltraLabel ultraLabel67;
        /// <summary>
        /// groupBox22 declares ucOverVibAccRMSMinor last, after its third label, instead of before
        /// the Major check; its set of controls matches the other groups.
        /// </summary>
        private GroupBox groupBox22;
        private UltraNumericEditor unOverVibAccRMSY;
        private UltraCheckEditor ucOverVibAccRMSY;
        private UltraComboEditor ucOverVibRMSAccLineStyle;
        private UltraCheckEditor ucOverVibAccRMSMajor;
        private UltraCheckEditor ucShowOverVibAccRMS;
        private UltraLabel ultraLabel68;
        private NumericUpDown nOverVibRMSAccThikness;
        private UltraLabel ultraLabel69;
        private UltraColorPicker ucpOverVibAccRMSColor;
        private UltraLabel ultraLabel70;
        private UltraCheckEditor ucOverVibAccRMSMinor;
        /// <summary>
        /// The Over panels come in the reverse of the main order: MFL, RPM, Temperature, then
        /// Humidity with groupBox26 and groupBox27, where the main side runs Humidity, Temperature,
        /// RPM, MFL.
        /// </summary>
        private UltraPanel ultraPanelOverMFL;
        private GroupBox groupBox23;
        private UltraNumericEditor unOverMFLY;
        private UltraCheckEditor ucOverMFLY;
        private UltraComboEditor ucOverMFLLineStyle;
        private UltraCheckEditor ucOverMFLMinor;
        private UltraCheckEditor ucOverMFLMajor;
        private UltraCheckEditor ucShowOverMFL;
        private UltraLabel ultraLabel71;
        private NumericUpDown nOverMFLThikness;
        private UltraLabel ultraLabel72;
        private UltraColorPicker ucpOverMFLColor;
        private UltraLabel ultraLabel73;
        private UltraPanel ultraPanelOverRPM;
        private GroupBox groupBox24;
        private UltraNumericEditor unOverRPMY;
        private UltraCheckEditor ucOverRPMY;
        private UltraComboEditor ucOverRPMLineStyle;
        private UltraCheckEditor ucOverRPMMinor;
        private UltraCheckEditor ucOverRPMMajor;
        private UltraCheckEditor ucShowOverRPM;
        private UltraLabel ultraLabel74;
        private NumericUpDown nOverRPMThikness;
        private UltraLabel ultraLabel75;
        private UltraColorPicker ucpOverRPMColor;
        private UltraLabel ultraLabel76;
        private UltraPanel ultraPanelOverTemperature;
        private GroupBox groupBox25;
        private UltraNumericEditor unOverTempValueY;
        private UltraCheckEditor ucOverTempValueY;
        private UltraComboEditor ucOverTempLineStyle;
        private UltraCheckEditor ucOverTempValueMinor;
        private UltraCheckEditor ucOverTempValueMajor;
        private UltraCheckEditor ucShowOverTempValue;
        private UltraLabel ultraLabel77;
        private NumericUpDown nOverTempThikness;
        private UltraLabel ultraLabel78;
        private UltraColorPicker ucpOverTempValueColor;
        private UltraLabel ultraLabel79;
        private UltraPanel ultraPanelOverHumidity;
        private GroupBox groupBox26;
        private UltraNumericEditor unOverHumDryTempY;
        private UltraCheckEditor ucOverHumDryTempY;
        private UltraComboEditor ucOverHumDryTempLineStyle;
        private UltraCheckEditor ucOverHumDryTempMinor;
        private UltraCheckEditor ucOverHumDryTempMajor;
        private UltraCheckEditor ucShowOverHumDryTemp;
        private UltraLabel ultraLabel80;
        private NumericUpDown nOverHumDryTempThikness;
        private UltraLabel ultraLabel81;
        private UltraColorPicker ucpOverHumDryTempColor;
        private UltraLabel ultraLabel82;
        private GroupBox groupBox27;
        private UltraNumericEditor unOverHumRelHumY;
        private UltraCheckEditor ucOverHumRelHumY;
        private UltraComboEditor ucOverHumRelHumLineStyle;
        private UltraCheckEditor ucOverHumRelHumMinor;
        /// <summary>
        /// Spelled with a lowercase rel, unlike ucOverHumRelHumMinor; C# identifiers are
        /// case-sensitive, so references must use this exact spelling.
        /// </summary>
        private UltraCheckEditor ucOverHumrelHumMajor;
        private UltraCheckEditor ucShowOverHumRelHum;
        private UltraLabel ultraLabel83;
        private NumericUpDown nOverHumRelHumThikness;
        private UltraLabel ultraLabel84;
        private UltraColorPicker ucpOverHumRelHumColor;
        private UltraLabel ultraLabel85;

        /// <summary>
        /// Indica el modo de cargar los datos.
        /// </summary>
        private SysConfigBusinessLogic.StaticTrendModes _CurrentMode;
        /// <summary>
        /// Indica el estado actual del formulario.
        /// </summary>
        private RentaZo.Base_Classes.BLShared.UIStatus _CurrentStatus;
        /// <summary>
        /// Guarda las configuraciones de los generales
        /// </summary>
        private List<SysConfig> _GeneralSettings;
        /// <summary>
        /// Almacena las configuraciones de los gráficos.
        /// </summary>
        private List<SysConfig> _GraphSettings;
        /// <summary>
        /// Graba la configuración del primer overlay.
        /// </summary>
        private List<SysConfig> _OverlayOneSettings;
        /// <summary>
        /// Graba la configuración del segundo overlay.
        /// </summary>
        private List<SysConfig> _OverlayTwoSettings;
        /// <summary>
        /// Graba la configuración del tercer overlay.
        /// </summary>
        private List<SysConfig> _OverlayThreeSettings;

        /// <summary>
        /// A single MeasurementNode from RentaZo.Node, unlike the list fields above; as a reference
        /// field it holds null until assigned.
        /// </summary>
        private MeasurementNode _MainCategory;

    }
}
