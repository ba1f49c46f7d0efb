namespace RentaZo.MeasurementParameter
{
    partial class frmMesParameter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMesParameter));
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Events", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("NodeID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventDateTime");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("EventDescription");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem1 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem2 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem3 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem4 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem5 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RMS Acceleration", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem6 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Peak Acceleration", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem7 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Crest Factor Acceleration", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem8 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RMS Velocity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem9 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem10 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem11 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem12 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem13 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem14 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem15 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensitivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem16 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem17 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem18 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Resonant Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem19 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Mixer Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem20 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Length In Seconds", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem21 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem22 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem23 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem24 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem25 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RMS/Value", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem26 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Max RMS", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem27 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Peak", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem28 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Crest Factor", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem29 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem30 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem31 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem32 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem33 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem34 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem35 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensitivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem36 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem37 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem38 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Resonant Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem39 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Mixer Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem40 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Length In Seconds", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem41 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem42 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem43 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem44 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem45 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Value", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem46 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Emissivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem47 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem48 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem49 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem50 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem51 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem52 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem53 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem54 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem55 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem56 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem57 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem58 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem59 = new Infragistics.Win.UltraWinListView.UltraListViewItem("MFL", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem60 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem61 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem62 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem63 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem64 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem65 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem66 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem67 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem68 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem69 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem70 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem71 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem72 = new Infragistics.Win.UltraWinListView.UltraListViewItem("RPM", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem73 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem74 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem75 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem76 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem77 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem78 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem79 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem80 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem81 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Icon", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem82 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Alarm Level Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem83 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem84 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem85 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Dry", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem86 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Dew Point", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem87 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Relative Humidity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem88 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem89 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem90 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem91 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem92 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem93 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem94 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem95 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem96 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem97 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem98 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem99 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem100 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem101 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem102 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem103 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Wave File Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem104 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sample Rate", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem105 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Length In Seconds", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem106 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Bits Per Sample", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem107 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem108 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensitivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem109 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem110 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem111 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Resonant Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem112 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Mixer Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem113 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Soft ID", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem114 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem115 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Date", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem116 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem117 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Manual Input", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem118 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem119 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument Serial", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem120 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Wave File Name", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem121 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sample Rate", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem122 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Length In Seconds", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem123 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Bits Per Sample", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem124 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Operator", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem125 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensitivity", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem126 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Sensor LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem127 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Instrument LC Date Time", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem128 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Resonant Frequency", null, null);
            Infragistics.Win.UltraWinListView.UltraListViewItem ultraListViewItem129 = new Infragistics.Win.UltraWinListView.UltraListViewItem("Mixer Frequency", null, null);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ucEvents = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.dtpToDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.dtpFromDate = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.txtMostRecent = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.uoptMesOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.radTemperature = new System.Windows.Forms.RadioButton();
            this.radMFL = new System.Windows.Forms.RadioButton();
            this.radHumidity = new System.Windows.Forms.RadioButton();
            this.radVibration = new System.Windows.Forms.RadioButton();
            this.radUS = new System.Windows.Forms.RadioButton();
            this.radRPM = new System.Windows.Forms.RadioButton();
            this.uvlStaticVibrationColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlStaticUSColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlTemperatureColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlMFLColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlRPMColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlStaticHumidityColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.radDynamicVibration = new System.Windows.Forms.RadioButton();
            this.radDynamicUS = new System.Windows.Forms.RadioButton();
            this.uvlDynamicVibrationColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.uvlDynamicUSColumns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.radDynamic = new System.Windows.Forms.RadioButton();
            this.radStatic = new System.Windows.Forms.RadioButton();
            this.uvlSensors = new Infragistics.Win.UltraWinListView.UltraListView();
            this.utParameters = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.cmdSave = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpToDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFromDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMostRecent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uoptMesOptions)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticVibrationColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticUSColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlTemperatureColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlMFLColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlRPMColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticHumidityColumns)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlDynamicVibrationColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlDynamicUSColumns)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlSensors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.utParameters)).BeginInit();
            this.utParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ucEvents);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel3);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel2);
            this.ultraTabPageControl1.Controls.Add(this.dtpToDate);
            this.ultraTabPageControl1.Controls.Add(this.dtpFromDate);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel1);
            this.ultraTabPageControl1.Controls.Add(this.txtMostRecent);
            this.ultraTabPageControl1.Controls.Add(this.uoptMesOptions);
            resources.ApplyResources(this.ultraTabPageControl1, "ultraTabPageControl1");
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            // 
            // ucEvents
            // 
            this.ucEvents.CheckedListSettings.CheckStateMember = "";
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            resources.ApplyResources(appearance13, "appearance13");
            appearance13.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Appearance = appearance13;
            ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Hidden = true;
            ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn3.Header.Caption = resources.GetString("resource.Caption");
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
            ultraGridColumn4.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.Width = 190;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            this.ucEvents.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ucEvents.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ucEvents.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            resources.ApplyResources(appearance14, "appearance14");
            appearance14.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            resources.ApplyResources(appearance15, "appearance15");
            appearance15.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.ucEvents.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            resources.ApplyResources(appearance16, "appearance16");
            appearance16.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            this.ucEvents.DisplayLayout.MaxColScrollRegions = 1;
            this.ucEvents.DisplayLayout.MaxRowScrollRegions = 1;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            resources.ApplyResources(appearance17, "appearance17");
            appearance17.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            resources.ApplyResources(appearance18, "appearance18");
            appearance18.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.ucEvents.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ucEvents.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            resources.ApplyResources(appearance19, "appearance19");
            appearance19.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            resources.ApplyResources(appearance20, "appearance20");
            appearance20.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.CellAppearance = appearance20;
            this.ucEvents.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ucEvents.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            resources.ApplyResources(appearance21, "appearance21");
            appearance21.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            resources.ApplyResources(appearance22, "appearance22");
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            appearance22.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.ucEvents.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ucEvents.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            resources.ApplyResources(appearance23, "appearance23");
            appearance23.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.RowAppearance = appearance23;
            this.ucEvents.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            resources.ApplyResources(appearance24, "appearance24");
            appearance24.ForceApplyResources = "FontData|";
            this.ucEvents.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.ucEvents.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ucEvents.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ucEvents.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ucEvents.DisplayMember = "EventDescription";
            this.ucEvents.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.ucEvents.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            resources.ApplyResources(this.ucEvents, "ucEvents");
            this.ucEvents.Name = "ucEvents";
            this.ucEvents.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.ucEvents.ValueMember = "EventID";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // dtpToDate
            // 
            this.dtpToDate.DateTime = new System.DateTime(2012, 2, 2, 0, 0, 0, 0);
            this.dtpToDate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.dtpToDate, "dtpToDate");
            this.dtpToDate.MaskInput = "{date}";
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Value = new System.DateTime(2012, 2, 2, 0, 0, 0, 0);
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.DateTime = new System.DateTime(2012, 2, 2, 0, 0, 0, 0);
            this.dtpFromDate.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            resources.ApplyResources(this.dtpFromDate, "dtpFromDate");
            this.dtpFromDate.MaskInput = "{date}";
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Value = new System.DateTime(2012, 2, 2, 0, 0, 0, 0);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // txtMostRecent
            // 
            resources.ApplyResources(this.txtMostRecent, "txtMostRecent");
            this.txtMostRecent.Name = "txtMostRecent";
            this.txtMostRecent.PromptChar = ' ';
            // 
            // uoptMesOptions
            // 
            this.uoptMesOptions.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            valueListItem2.DataValue = "Default Item";
            resources.ApplyResources(valueListItem2, "valueListItem2");
            valueListItem2.ForceApplyResources = "";
            valueListItem3.DataValue = "ValueListItem1";
            resources.ApplyResources(valueListItem3, "valueListItem3");
            valueListItem3.ForceApplyResources = "";
            valueListItem4.DataValue = "ValueListItem2";
            resources.ApplyResources(valueListItem4, "valueListItem4");
            valueListItem4.ForceApplyResources = "";
            valueListItem5.DataValue = "a";
            resources.ApplyResources(valueListItem5, "valueListItem5");
            valueListItem5.ForceApplyResources = "";
            this.uoptMesOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5});
            this.uoptMesOptions.ItemSpacingVertical = 20;
            resources.ApplyResources(this.uoptMesOptions, "uoptMesOptions");
            this.uoptMesOptions.Name = "uoptMesOptions";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.radTemperature);
            this.ultraTabPageControl2.Controls.Add(this.radMFL);
            this.ultraTabPageControl2.Controls.Add(this.radHumidity);
            this.ultraTabPageControl2.Controls.Add(this.radVibration);
            this.ultraTabPageControl2.Controls.Add(this.radUS);
            this.ultraTabPageControl2.Controls.Add(this.radRPM);
            this.ultraTabPageControl2.Controls.Add(this.uvlStaticVibrationColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlStaticUSColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlTemperatureColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlMFLColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlRPMColumns);
            this.ultraTabPageControl2.Controls.Add(this.uvlStaticHumidityColumns);
            resources.ApplyResources(this.ultraTabPageControl2, "ultraTabPageControl2");
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            // 
            // radTemperature
            // 
            resources.ApplyResources(this.radTemperature, "radTemperature");
            this.radTemperature.Name = "radTemperature";
            this.radTemperature.TabStop = true;
            this.radTemperature.UseVisualStyleBackColor = true;
            this.radTemperature.CheckedChanged += new System.EventHandler(this.radTemperature_CheckedChanged);
            // 
            // radMFL
            // 
            resources.ApplyResources(this.radMFL, "radMFL");
            this.radMFL.Name = "radMFL";
            this.radMFL.TabStop = true;
            this.radMFL.UseVisualStyleBackColor = true;
            this.radMFL.CheckedChanged += new System.EventHandler(this.radMFL_CheckedChanged);
            // 
            // radHumidity
            // 
            resources.ApplyResources(this.radHumidity, "radHumidity");
            this.radHumidity.Name = "radHumidity";
            this.radHumidity.TabStop = true;
            this.radHumidity.UseVisualStyleBackColor = true;
            this.radHumidity.CheckedChanged += new System.EventHandler(this.radHumidity_CheckedChanged);
            // 
            // radVibration
            // 
            resources.ApplyResources(this.radVibration, "radVibration");
            this.radVibration.Name = "radVibration";
            this.radVibration.UseVisualStyleBackColor = true;
            this.radVibration.CheckedChanged += new System.EventHandler(this.radVibration_CheckedChanged);
            // 
            // radUS
            // 
            resources.ApplyResources(this.radUS, "radUS");
            this.radUS.Checked = true;
            this.radUS.Name = "radUS";
            this.radUS.TabStop = true;
            this.radUS.UseVisualStyleBackColor = true;
            this.radUS.CheckedChanged += new System.EventHandler(this.radUS_CheckedChanged);
            // 
            // radRPM
            // 
            resources.ApplyResources(this.radRPM, "radRPM");
            this.radRPM.Name = "radRPM";
            this.radRPM.UseVisualStyleBackColor = true;
            this.radRPM.CheckedChanged += new System.EventHandler(this.radRPM_CheckedChanged);
            // 
            // uvlStaticVibrationColumns
            // 
            this.uvlStaticVibrationColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlStaticVibrationColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem1.Key = "AlarmIcon";
            ultraListViewItem2.Key = "AlarmLevelName";
            ultraListViewItem3.Key = "SoftID";
            ultraListViewItem4.Key = "SensorName";
            ultraListViewItem5.Key = "MeasuredPrimeValue";
            ultraListViewItem6.Key = "MeasuredRealPeak";
            ultraListViewItem7.Key = "CrestFactor";
            ultraListViewItem8.Key = "Speed";
            ultraListViewItem9.Key = "MeasurementDate";
            ultraListViewItem10.Key = "MeasurementTime";
            ultraListViewItem11.Key = "IsMannual";
            ultraListViewItem12.Key = "SensorSerial";
            ultraListViewItem13.Key = "InstrumentSerial";
            ultraListViewItem14.Key = "OperatorName";
            ultraListViewItem15.Key = "Sensitivity";
            ultraListViewItem16.Key = "SensorLCDateTime";
            ultraListViewItem17.Key = "InstrumentLCDateTime";
            ultraListViewItem18.Key = "ResonantFrequency";
            ultraListViewItem19.Key = "MixerFrequency";
            ultraListViewItem20.Key = "Recordtime";
            this.uvlStaticVibrationColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem1,
            ultraListViewItem2,
            ultraListViewItem3,
            ultraListViewItem4,
            ultraListViewItem5,
            ultraListViewItem6,
            ultraListViewItem7,
            ultraListViewItem8,
            ultraListViewItem9,
            ultraListViewItem10,
            ultraListViewItem11,
            ultraListViewItem12,
            ultraListViewItem13,
            ultraListViewItem14,
            ultraListViewItem15,
            ultraListViewItem16,
            ultraListViewItem17,
            ultraListViewItem18,
            ultraListViewItem19,
            ultraListViewItem20});
            this.uvlStaticVibrationColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlStaticVibrationColumns, "uvlStaticVibrationColumns");
            this.uvlStaticVibrationColumns.Name = "uvlStaticVibrationColumns";
            this.uvlStaticVibrationColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.uvlStaticVibrationColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlStaticVibrationColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlStaticVibrationColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlStaticVibrationColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlStaticUSColumns
            // 
            this.uvlStaticUSColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlStaticUSColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem21.Key = "AlarmIcon";
            ultraListViewItem22.Key = "AlarmLevelName";
            ultraListViewItem23.Key = "SoftID";
            ultraListViewItem24.Key = "SensorName";
            ultraListViewItem25.Key = "MeasuredPrimeValue";
            ultraListViewItem26.Key = "MeasuredPeak";
            ultraListViewItem27.Key = "MeasuredRealPeak";
            ultraListViewItem28.Key = "CrestFactor";
            ultraListViewItem29.Key = "MeasurementDate";
            ultraListViewItem30.Key = "MeasurementTime";
            ultraListViewItem31.Key = "IsMannual";
            ultraListViewItem32.Key = "SensorSerial";
            ultraListViewItem33.Key = "InstrumentSerial";
            ultraListViewItem34.Key = "OperatorName";
            ultraListViewItem35.Key = "Sensitivity";
            ultraListViewItem36.Key = "SensorLCDateTime";
            ultraListViewItem37.Key = "InstrumentLCDateTime";
            ultraListViewItem38.Key = "ResonantFrequency";
            ultraListViewItem39.Key = "MixerFrequency";
            ultraListViewItem40.Key = "Recordtime";
            this.uvlStaticUSColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem21,
            ultraListViewItem22,
            ultraListViewItem23,
            ultraListViewItem24,
            ultraListViewItem25,
            ultraListViewItem26,
            ultraListViewItem27,
            ultraListViewItem28,
            ultraListViewItem29,
            ultraListViewItem30,
            ultraListViewItem31,
            ultraListViewItem32,
            ultraListViewItem33,
            ultraListViewItem34,
            ultraListViewItem35,
            ultraListViewItem36,
            ultraListViewItem37,
            ultraListViewItem38,
            ultraListViewItem39,
            ultraListViewItem40});
            this.uvlStaticUSColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlStaticUSColumns, "uvlStaticUSColumns");
            this.uvlStaticUSColumns.Name = "uvlStaticUSColumns";
            this.uvlStaticUSColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.uvlStaticUSColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlStaticUSColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlStaticUSColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlStaticUSColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlTemperatureColumns
            // 
            this.uvlTemperatureColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlTemperatureColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem41.Key = "AlarmIcon";
            ultraListViewItem42.Key = "AlarmLevelName";
            ultraListViewItem43.Key = "SoftID";
            ultraListViewItem44.Key = "SensorName";
            ultraListViewItem45.Key = "MeasuredPrimeValue";
            ultraListViewItem46.Key = "Emissivity";
            ultraListViewItem47.Key = "MeasurementDate";
            ultraListViewItem48.Key = "MeasurementTime";
            ultraListViewItem49.Key = "IsMannual";
            ultraListViewItem50.Key = "SensorSerial";
            ultraListViewItem51.Key = "InstrumentSerial";
            ultraListViewItem52.Key = "OperatorName";
            ultraListViewItem53.Key = "SensorLCDateTime";
            ultraListViewItem54.Key = "InstrumentLCDateTime";
            this.uvlTemperatureColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem41,
            ultraListViewItem42,
            ultraListViewItem43,
            ultraListViewItem44,
            ultraListViewItem45,
            ultraListViewItem46,
            ultraListViewItem47,
            ultraListViewItem48,
            ultraListViewItem49,
            ultraListViewItem50,
            ultraListViewItem51,
            ultraListViewItem52,
            ultraListViewItem53,
            ultraListViewItem54});
            this.uvlTemperatureColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlTemperatureColumns, "uvlTemperatureColumns");
            this.uvlTemperatureColumns.Name = "uvlTemperatureColumns";
            this.uvlTemperatureColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.uvlTemperatureColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlTemperatureColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlTemperatureColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlTemperatureColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlMFLColumns
            // 
            this.uvlMFLColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlMFLColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem55.Key = "AlarmIcon";
            ultraListViewItem56.Key = "AlarmLevelName";
            ultraListViewItem57.Key = "SoftID";
            ultraListViewItem58.Key = "SensorName";
            ultraListViewItem59.Key = "MeasuredPrimeValue";
            ultraListViewItem60.Key = "MeasurementDate";
            ultraListViewItem61.Key = "MeasurementTime";
            ultraListViewItem62.Key = "IsMannual";
            ultraListViewItem63.Key = "SensorSerial";
            ultraListViewItem64.Key = "InstrumentSerial";
            ultraListViewItem65.Key = "OperatorName";
            ultraListViewItem66.Key = "SensorLCDateTime";
            ultraListViewItem67.Key = "InstrumentLCDateTime";
            this.uvlMFLColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem55,
            ultraListViewItem56,
            ultraListViewItem57,
            ultraListViewItem58,
            ultraListViewItem59,
            ultraListViewItem60,
            ultraListViewItem61,
            ultraListViewItem62,
            ultraListViewItem63,
            ultraListViewItem64,
            ultraListViewItem65,
            ultraListViewItem66,
            ultraListViewItem67});
            this.uvlMFLColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlMFLColumns, "uvlMFLColumns");
            this.uvlMFLColumns.Name = "uvlMFLColumns";
            this.uvlMFLColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.uvlMFLColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlMFLColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlMFLColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlMFLColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlRPMColumns
            // 
            this.uvlRPMColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlRPMColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem68.Key = "AlarmIcon";
            ultraListViewItem69.Key = "AlarmLevelName";
            ultraListViewItem70.Key = "SoftID";
            ultraListViewItem71.Key = "SensorName";
            ultraListViewItem72.Key = "MeasuredPrimeValue";
            ultraListViewItem73.Key = "MeasurementDate";
            ultraListViewItem74.Key = "MeasurementTime";
            ultraListViewItem75.Key = "IsMannual";
            ultraListViewItem76.Key = "SensorSerial";
            ultraListViewItem77.Key = "InstrumentSerial";
            ultraListViewItem78.Key = "OperatorName";
            ultraListViewItem79.Key = "SensorLCDateTime";
            ultraListViewItem80.Key = "InstrumentLCDateTime";
            this.uvlRPMColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem68,
            ultraListViewItem69,
            ultraListViewItem70,
            ultraListViewItem71,
            ultraListViewItem72,
            ultraListViewItem73,
            ultraListViewItem74,
            ultraListViewItem75,
            ultraListViewItem76,
            ultraListViewItem77,
            ultraListViewItem78,
            ultraListViewItem79,
            ultraListViewItem80});
            this.uvlRPMColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlRPMColumns, "uvlRPMColumns");
            this.uvlRPMColumns.Name = "uvlRPMColumns";
            this.uvlRPMColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.uvlRPMColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlRPMColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlRPMColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlRPMColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlStaticHumidityColumns
            // 
            this.uvlStaticHumidityColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlStaticHumidityColumns.GroupHeadersVisible = Infragistics.Win.DefaultableBoolean.True;
            ultraListViewItem81.Key = "AlarmIcon";
            ultraListViewItem82.Key = "AlarmLevelName";
            ultraListViewItem83.Key = "SoftID";
            ultraListViewItem84.Key = "SensorName";
            ultraListViewItem85.Key = "MeasuredPrimeValue";
            ultraListViewItem86.Key = "DewPointValue";
            ultraListViewItem87.Key = "MeasuredRelativeHumidityValue";
            ultraListViewItem88.Key = "MeasurementDate";
            ultraListViewItem89.Key = "MeasurementTime";
            ultraListViewItem90.Key = "IsMannual";
            ultraListViewItem91.Key = "SensorSerial";
            ultraListViewItem92.Key = "InstrumentSerial";
            ultraListViewItem93.Key = "OperatorName";
            ultraListViewItem94.Key = "SensorLCDateTime";
            ultraListViewItem95.Key = "InstrumentLCDateTime";
            this.uvlStaticHumidityColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem81,
            ultraListViewItem82,
            ultraListViewItem83,
            ultraListViewItem84,
            ultraListViewItem85,
            ultraListViewItem86,
            ultraListViewItem87,
            ultraListViewItem88,
            ultraListViewItem89,
            ultraListViewItem90,
            ultraListViewItem91,
            ultraListViewItem92,
            ultraListViewItem93,
            ultraListViewItem94,
            ultraListViewItem95});
            this.uvlStaticHumidityColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlStaticHumidityColumns, "uvlStaticHumidityColumns");
            this.uvlStaticHumidityColumns.Name = "uvlStaticHumidityColumns";
            this.uvlStaticHumidityColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.uvlStaticHumidityColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlStaticHumidityColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlStaticHumidityColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlStaticHumidityColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.radDynamicVibration);
            this.ultraTabPageControl4.Controls.Add(this.radDynamicUS);
            this.ultraTabPageControl4.Controls.Add(this.uvlDynamicVibrationColumns);
            this.ultraTabPageControl4.Controls.Add(this.uvlDynamicUSColumns);
            resources.ApplyResources(this.ultraTabPageControl4, "ultraTabPageControl4");
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            // 
            // radDynamicVibration
            // 
            resources.ApplyResources(this.radDynamicVibration, "radDynamicVibration");
            this.radDynamicVibration.Name = "radDynamicVibration";
            this.radDynamicVibration.UseVisualStyleBackColor = true;
            this.radDynamicVibration.CheckedChanged += new System.EventHandler(this.radDynamicVibration_CheckedChanged);
            // 
            // radDynamicUS
            // 
            resources.ApplyResources(this.radDynamicUS, "radDynamicUS");
            this.radDynamicUS.Checked = true;
            this.radDynamicUS.Name = "radDynamicUS";
            this.radDynamicUS.TabStop = true;
            this.radDynamicUS.UseVisualStyleBackColor = true;
            this.radDynamicUS.CheckedChanged += new System.EventHandler(this.radDynamicUS_CheckedChanged);
            // 
            // uvlDynamicVibrationColumns
            // 
            this.uvlDynamicVibrationColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            ultraListViewItem96.Key = "SoftID";
            ultraListViewItem97.Key = "SensorName";
            ultraListViewItem98.Key = "MeasurementDate";
            ultraListViewItem99.Key = "MeasurementTime";
            ultraListViewItem100.Key = "IsMannual";
            ultraListViewItem101.Key = "SensorSerial";
            ultraListViewItem102.Key = "InstrumentSerial";
            ultraListViewItem103.Key = "WaveFileName";
            ultraListViewItem104.Key = "SampleRate";
            ultraListViewItem105.Key = "LengthInSeconds";
            ultraListViewItem106.Key = "BitsPerSample";
            ultraListViewItem107.Key = "OperatorName";
            ultraListViewItem108.Key = "Sensitivity";
            ultraListViewItem109.Key = "SensorLCDateTime";
            ultraListViewItem110.Key = "InstrumentLCDateTime";
            ultraListViewItem111.Key = "ResonantFrequency";
            ultraListViewItem112.Key = "MixerFrequency";
            this.uvlDynamicVibrationColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem96,
            ultraListViewItem97,
            ultraListViewItem98,
            ultraListViewItem99,
            ultraListViewItem100,
            ultraListViewItem101,
            ultraListViewItem102,
            ultraListViewItem103,
            ultraListViewItem104,
            ultraListViewItem105,
            ultraListViewItem106,
            ultraListViewItem107,
            ultraListViewItem108,
            ultraListViewItem109,
            ultraListViewItem110,
            ultraListViewItem111,
            ultraListViewItem112});
            this.uvlDynamicVibrationColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlDynamicVibrationColumns, "uvlDynamicVibrationColumns");
            this.uvlDynamicVibrationColumns.Name = "uvlDynamicVibrationColumns";
            this.uvlDynamicVibrationColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.uvlDynamicVibrationColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlDynamicVibrationColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlDynamicVibrationColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlDynamicVibrationColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // uvlDynamicUSColumns
            // 
            this.uvlDynamicUSColumns.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            ultraListViewItem113.Key = "SoftID";
            ultraListViewItem114.Key = "SensorName";
            ultraListViewItem115.Key = "MeasurementDate";
            ultraListViewItem116.Key = "MeasurementTime";
            ultraListViewItem117.Key = "IsMannual";
            ultraListViewItem118.Key = "SensorSerial";
            ultraListViewItem119.Key = "InstrumentSerial";
            ultraListViewItem120.Key = "WaveFileName";
            ultraListViewItem121.Key = "SampleRate";
            ultraListViewItem122.Key = "LengthInSeconds";
            ultraListViewItem123.Key = "BitsPerSample";
            ultraListViewItem124.Key = "OperatorName";
            ultraListViewItem125.Key = "Sensitivity";
            ultraListViewItem126.Key = "SensorLCDateTime";
            ultraListViewItem127.Key = "InstrumentLCDateTime";
            ultraListViewItem128.Key = "ResonantFrequency";
            ultraListViewItem129.Key = "MixerFrequency";
            this.uvlDynamicUSColumns.Items.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewItem[] {
            ultraListViewItem113,
            ultraListViewItem114,
            ultraListViewItem115,
            ultraListViewItem116,
            ultraListViewItem117,
            ultraListViewItem118,
            ultraListViewItem119,
            ultraListViewItem120,
            ultraListViewItem121,
            ultraListViewItem122,
            ultraListViewItem123,
            ultraListViewItem124,
            ultraListViewItem125,
            ultraListViewItem126,
            ultraListViewItem127,
            ultraListViewItem128,
            ultraListViewItem129});
            this.uvlDynamicUSColumns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(this.uvlDynamicUSColumns, "uvlDynamicUSColumns");
            this.uvlDynamicUSColumns.Name = "uvlDynamicUSColumns";
            this.uvlDynamicUSColumns.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.uvlDynamicUSColumns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlDynamicUSColumns.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlDynamicUSColumns.ViewSettingsList.ColumnWidth = 200;
            this.uvlDynamicUSColumns.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraLabel4);
            this.ultraTabPageControl3.Controls.Add(this.radDynamic);
            this.ultraTabPageControl3.Controls.Add(this.radStatic);
            this.ultraTabPageControl3.Controls.Add(this.uvlSensors);
            resources.ApplyResources(this.ultraTabPageControl3, "ultraTabPageControl3");
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // radDynamic
            // 
            resources.ApplyResources(this.radDynamic, "radDynamic");
            this.radDynamic.Name = "radDynamic";
            this.radDynamic.UseVisualStyleBackColor = true;
            this.radDynamic.CheckedChanged += new System.EventHandler(this.radDynamic_CheckedChanged);
            // 
            // radStatic
            // 
            resources.ApplyResources(this.radStatic, "radStatic");
            this.radStatic.Checked = true;
            this.radStatic.Name = "radStatic";
            this.radStatic.TabStop = true;
            this.radStatic.UseVisualStyleBackColor = true;
            this.radStatic.CheckedChanged += new System.EventHandler(this.radStatic_CheckedChanged);
            // 
            // uvlSensors
            // 
            this.uvlSensors.BorderStyle = Infragistics.Win.UIElementBorderStyle.WindowsVista;
            this.uvlSensors.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.uvlSensors.ItemSettings.DefaultImage = global::RentaZo.Properties.Resources.rename_f2;
            resources.ApplyResources(this.uvlSensors, "uvlSensors");
            this.uvlSensors.Name = "uvlSensors";
            this.uvlSensors.ScrollBarLook.ShowMinMaxButtons = Infragistics.Win.DefaultableBoolean.True;
            this.uvlSensors.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            this.uvlSensors.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
            this.uvlSensors.ViewSettingsList.CheckBoxStyle = Infragistics.Win.UltraWinListView.CheckBoxStyle.CheckBox;
            this.uvlSensors.ViewSettingsList.ColumnWidth = 160;
            this.uvlSensors.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
            this.uvlSensors.ViewSettingsList.MultiColumn = false;
            // 
            // utParameters
            // 
            this.utParameters.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utParameters.Controls.Add(this.ultraTabPageControl1);
            this.utParameters.Controls.Add(this.ultraTabPageControl2);
            this.utParameters.Controls.Add(this.ultraTabPageControl3);
            this.utParameters.Controls.Add(this.ultraTabPageControl4);
            resources.ApplyResources(this.utParameters, "utParameters");
            this.utParameters.Name = "utParameters";
            this.utParameters.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.Key = "kMeasurements";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            ultraTab2.Key = "kBColumns";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            ultraTab4.Key = "kEColumns";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            resources.ApplyResources(ultraTab4, "ultraTab4");
            ultraTab4.ForceApplyResources = "";
            ultraTab3.Key = "kSensors";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            resources.ApplyResources(ultraTab3, "ultraTab3");
            ultraTab3.ForceApplyResources = "";
            this.utParameters.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab4,
            ultraTab3});
            this.utParameters.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
            // 
            // ultraTabSharedControlsPage1
            // 
            resources.ApplyResources(this.ultraTabSharedControlsPage1, "ultraTabSharedControlsPage1");
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // cmdSave
            // 
            this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // frmMesParameter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.utParameters);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMesParameter";
            this.Load += new System.EventHandler(this.frmMesParameter_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMesParameter_KeyDown);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpToDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFromDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMostRecent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uoptMesOptions)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticVibrationColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticUSColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlTemperatureColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlMFLColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlRPMColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlStaticHumidityColumns)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.ultraTabPageControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlDynamicVibrationColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uvlDynamicUSColumns)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uvlSensors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.utParameters)).EndInit();
            this.utParameters.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabControl utParameters;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinGrid.UltraCombo ucEvents;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpToDate;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dtpFromDate;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtMostRecent;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet uoptMesOptions;
        private Infragistics.Win.UltraWinListView.UltraListView uvlStaticUSColumns;
        private Infragistics.Win.UltraWinListView.UltraListView uvlSensors;
        private Infragistics.Win.Misc.UltraButton cmdSave;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinListView.UltraListView uvlDynamicUSColumns;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private System.Windows.Forms.RadioButton radDynamic;
        private System.Windows.Forms.RadioButton radStatic;
        private Infragistics.Win.UltraWinListView.UltraListView uvlRPMColumns;
        private Infragistics.Win.UltraWinListView.UltraListView uvlStaticHumidityColumns;
        private Infragistics.Win.UltraWinListView.UltraListView uvlStaticVibrationColumns;
        private Infragistics.Win.UltraWinListView.UltraListView uvlDynamicVibrationColumns;
        private System.Windows.Forms.RadioButton radVibration;
        private System.Windows.Forms.RadioButton radUS;
        private System.Windows.Forms.RadioButton radRPM;
        private System.Windows.Forms.RadioButton radDynamicVibration;
        private System.Windows.Forms.RadioButton radDynamicUS;
        private System.Windows.Forms.RadioButton radHumidity;
        private Infragistics.Win.UltraWinListView.UltraListView uvlTemperatureColumns;
        private Infragistics.Win.UltraWinListView.UltraListView uvlMFLColumns;
        private System.Windows.Forms.RadioButton radTemperature;
        private System.Windows.Forms.RadioButton radMFL;
    }
}
