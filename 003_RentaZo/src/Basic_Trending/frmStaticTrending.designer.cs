namespace RentaZo.Basic_Trending
{
	public partial class frmStaticTrending : System.Windows.Forms.Form
	{
		#region "DrawAlarm"
		
		private void DrawAlarm(string paneKey, Alarm.Alarm CurrentAlarm, int CategoryID)
		{
			try
			{
				bool isSafeAlarmB = true;
				if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture || CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.MassFlow || CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.RPM || CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature || CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic)
				{
					isSafeAlarmB = false;
				}
				System.Collections.Generic.List<ZedGraph.GraphObj> GraphObjectsL = new System.Collections.Generic.List<ZedGraph.GraphObj>();
				if (CurrentAlarm.SafeModeAlarm != null)
				{
					Alarm.AlarmBusinessLogic AlarmBusiness = new Alarm.AlarmBusinessLogic();
					Alarm.AlarmLevel AlarmLevel = AlarmBusiness.RetrieveAlarmLevel(Alarm.AlarmBusinessLogic.AlarmLevels.Normal);
					double DangerValue = System.Convert.ToDouble(CurrentAlarm.SafeModeAlarm.RealLowerLimt);
					if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
					{
						DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry)
					{
						DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && (CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
					{
						DangerValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(DangerValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
					{
						DangerValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(DangerValue, false);
					}
					System.Drawing.Color DngerLineColor = AlarmLevel.LevelColor.LevelColor;
					ZedGraph.ArrowObj Arrow = new ZedGraph.ArrowObj(DngerLineColor, 1, 0, DangerValue, 1, DangerValue);
					Arrow.ZOrder = ZedGraph.ZOrder.A_InFront;
					Arrow.IsVisible = true;
					Arrow.IsClippedToChartRect = true;
					Arrow.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
					GraphObjectsL.Add(Arrow);
					DangerValue = System.Convert.ToDouble(CurrentAlarm.SafeModeAlarm.RealUpperLimit);
					if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
					{
						DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry)
					{
						DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && (CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
					{
						DangerValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(DangerValue, false);
					}
					else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
					{
						DangerValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(DangerValue, false);
					}
					DngerLineColor = AlarmLevel.LevelColor.LevelColor;
					Arrow = new ZedGraph.ArrowObj(DngerLineColor, 1, 0, DangerValue, 1, DangerValue);
					Arrow.ZOrder = ZedGraph.ZOrder.A_InFront;
					Arrow.IsVisible = true;
					Arrow.IsClippedToChartRect = true;
					Arrow.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
					GraphObjectsL.Add(Arrow);
				}
				else if (CurrentAlarm.AbsoluteModeAlarm != null)
				{
					for (int i = 0; i <= CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels.Count - 1; i++)
					{
						double DangerValue = System.Convert.ToDouble(CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].ThresholdValue);
						if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
						{
							DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
						}
						else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry)
						{
							DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
						}
						else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && (CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
						{
							DangerValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(DangerValue, false);
						}
						else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
						{
							DangerValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(DangerValue, false);
						}
						System.Drawing.Color DngerLineColor = CurrentAlarm.AbsoluteModeAlarm.AbsoluteLevels[i].AbsoluteAlarmLevel.LevelColor.LevelColor;
						ZedGraph.ArrowObj Arrow = new ZedGraph.ArrowObj(DngerLineColor, 1, 0, DangerValue, 1, DangerValue);
						Arrow.ZOrder = ZedGraph.ZOrder.A_InFront;
						Arrow.IsVisible = true;
						Arrow.IsClippedToChartRect = true;
						Arrow.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
						for (int j = 0; j <= GraphObjectsL.Count - 1; j++)
						{
							if (GraphObjectsL[j].Location.Y1 == Arrow.Location.Y1)
							{
								GraphObjectsL[j].IsVisible = false;
							}
						}
						GraphObjectsL.Add(Arrow);
					}
				}
				else if (CurrentAlarm.RelativeModeAlarm != null)
				{
					Alarm.AlarmBusinessLogic AlarmBusiness = new Alarm.AlarmBusinessLogic();
					Alarm.AlarmLevel WarningAlarmLevel = AlarmBusiness.RetrieveAlarmLevel(Alarm.AlarmBusinessLogic.AlarmLevels.Warning);
					Alarm.AlarmLevel DangerAlarmLevel = AlarmBusiness.RetrieveAlarmLevel(Alarm.AlarmBusinessLogic.AlarmLevels.Danger);
					System.Drawing.Color WarningLineColor = WarningAlarmLevel.LevelColor.LevelColor;
					System.Drawing.Color DngerLineColor = DangerAlarmLevel.LevelColor.LevelColor;
					double ReferenceValue = 0;
					if (CurrentAlarm.RelativeModeAlarm.Mode == Alarm.AlarmBusinessLogic.RelativeModes.ReferenceValue)
					{
						ReferenceValue = System.Convert.ToDouble(CurrentAlarm.RelativeModeAlarm.Reference.ReferenceValue);
					}
					else if (CurrentAlarm.RelativeModeAlarm.Mode == Alarm.AlarmBusinessLogic.RelativeModes.CurrentMax)
					{
						Measurement.MeasurementBusinessLogic MeasurementBusiness = new Measurement.MeasurementBusinessLogic(CategoryID);
						double? Maximum = MeasurementBusiness.RetrieveMaximumMeasurementValue(CurrentAlarm.TriggerField, 1);
						if (Maximum.HasValue)
						{
							ReferenceValue = System.Convert.ToDouble(Maximum);
						}
					}
					else if (CurrentAlarm.RelativeModeAlarm.Mode == Alarm.AlarmBusinessLogic.RelativeModes.StartingValue)
					{
						Measurement.MeasurementBusinessLogic MeasurementBusiness = new Measurement.MeasurementBusinessLogic(CategoryID);
						double? Maximum = MeasurementBusiness.RetrieveMaximumMeasurementValue(CurrentAlarm.TriggerField, 0);
						if (Maximum.HasValue)
						{
							ReferenceValue = System.Convert.ToDouble(Maximum);
						}
					}
					for (int i = 0; i <= CurrentAlarm.RelativeModeAlarm.RelativeLevels.Count - 1; i++)
					{
						if (CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].LevelType == Alarm.AlarmBusinessLogic.RelativeLevelTypes.GrowingUp)
						{
							double DangerValue = 0;
							if (isSafeAlarmB)
							{
								DangerValue = ReferenceValue + System.Convert.ToDouble(CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference);
							}
							else
							{
								DangerValue = ReferenceValue + (ReferenceValue * CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value / 100);
							}
							if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && (CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(DangerValue, false);
							}
							ZedGraph.ArrowObj Arrow = new ZedGraph.ArrowObj(DngerLineColor, 1, 0, DangerValue, 1,DangerValue);
							Arrow.ZOrder = ZedGraph.ZOrder.A_InFront;
							Arrow.IsVisible = true;
							Arrow.IsClippedToChartRect = true;
							Arrow.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
							GraphObjectsL.Add(Arrow);
							if (isSafeAlarmB)
							{
								DangerValue = ReferenceValue + System.Convert.ToDouble(CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference);
							}
							else
							{
								DangerValue = ReferenceValue + (ReferenceValue * CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value / 100);
							}
							if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && (CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(DangerValue, false);
							}
							Arrow = new ZedGraph.ArrowObj(WarningLineColor, 1, 0, DangerValue, 1, DangerValue);
							Arrow.ZOrder = ZedGraph.ZOrder.A_InFront;
							Arrow.IsVisible = true;
							Arrow.IsClippedToChartRect = true;
							Arrow.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
							GraphObjectsL.Add(Arrow);
						}
						else if (CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].LevelType == Alarm.AlarmBusinessLogic.RelativeLevelTypes.GrowingDown)
						{
							double DangerValue = 0;
							if (isSafeAlarmB)
							{
								DangerValue = ReferenceValue - System.Convert.ToDouble(CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference);
							}
							else
							{
								DangerValue = ReferenceValue - (ReferenceValue * CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].DangerDifference.Value / 100);
							}
							if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && (CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(DangerValue, false);
							}
							ZedGraph.ArrowObj Arrow = new ZedGraph.ArrowObj(DngerLineColor, 1, 0, DangerValue, 1,DangerValue);
							Arrow.ZOrder = ZedGraph.ZOrder.A_InFront;
							Arrow.IsVisible = true;
							Arrow.IsClippedToChartRect = true;
							Arrow.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
							GraphObjectsL.Add(Arrow);
							if (isSafeAlarmB)
							{
								DangerValue = ReferenceValue - System.Convert.ToDouble(CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference);
							}
							else
							{
								DangerValue = ReferenceValue - (ReferenceValue * CurrentAlarm.RelativeModeAlarm.RelativeLevels[i].WarningDifference.Value / 100);
							}
							if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Tempreture)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.Dry)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertTemperatureValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && (CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSAcceleration || CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.PeakAcceleration))
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(DangerValue, false);
							}
							else if (CurrentAlarm.AlarmSensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic && CurrentAlarm.TriggerField == Alarm.AlarmBusinessLogic.FieldsOnTrigger.RMSSpeed)
							{
								DangerValue = Measurement.MeasurementBusinessLogic.ConvertVelocityValue(DangerValue, false);
							}
							Arrow = new ZedGraph.ArrowObj(WarningLineColor, 1, 0, DangerValue, 1, DangerValue);
							Arrow.ZOrder = ZedGraph.ZOrder.A_InFront;
							Arrow.IsVisible = true;
							Arrow.IsClippedToChartRect = true;
							Arrow.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
							GraphObjectsL.Add(Arrow);
						}
					}
				}
				if (GraphObjectsL.Count > 0) //Now add all danger lines to pane
				{
					Graph.Graph GraphManager = new Graph.Graph(zedGraphControl);
					GraphManager.AddObject(paneKey, GraphObjectsL);
				}
			}
			catch (System.Exception e)
			{
				throw new GARRALIAException(e.Message,
					"frmStaticTrending",
					"DrawAlarm(string paneKey,Alarm.Alarm CurrentAlarm)");
			}
		}
		
		
		#endregion
		
		#region "DrawAlarms"
		
		private void DrawAlarms(string paneKey, Node.MeasurementNode MeasurementNode, Alarm.AlarmBusinessLogic.FieldsOnTrigger TriggerField)
		{
			try
			{
				for (int i = 0; i <= MeasurementNode.AttachedAlarms.Count - 1; i++)
				{
					if (MeasurementNode.AttachedAlarms[i].TriggerField.Equals(TriggerField))
					{
						DrawAlarm(paneKey, MeasurementNode.AttachedAlarms[i], System.Convert.ToInt32(MeasurementNode.NodeID));
					}
				}
			}
			catch (System.Exception e)
			{
				throw new GARRALIAException(e.Message,
					"frmStaticTrending",
					"DrawAlarms(string paneKey, MeasurementNode MeasurementNode, Alarm.AlarmBusinessLogic.FieldsOnTrigger TriggerField)");
			}
		}
		
		
		#endregion
		
		#region "DrawEvents"
		
		private void DrawEvents(string paneKey,int ParentID)
		{
			try
			{
				System.Collections.Generic.List<ZedGraph.GraphObj> GraphObjectsL = new System.Collections.Generic.List<ZedGraph.GraphObj>();
				Event.EventBusinessLogic EventBusiness = new Event.EventBusinessLogic();
				System.Collections.Generic.List<Event.Event> Events = EventBusiness.RetrieveEvents(ParentID);
				SystemConfig.SysConfigBusinessLogic SystemConfigBusiness = new SystemConfig.SysConfigBusinessLogic();


				System.Collections.Generic.List<SystemConfig.SysConfig> GeneralSettings = _GraphManager.GeneralSettings;
				System.Drawing.Color Color = System.Drawing.Color.FromName(SystemConfigBusiness.RetrieveStaticTrendingDefaultSetting(GeneralSettings, SystemConfig.SysConfigBusinessLogic.StaticTrendingDefaults.EventColor));
				for (int i = 0; i <= Events.Count - 1; i++)
				{
					double XValue = new ZedGraph.XDate(Events[i].EventDateTime);
					ZedGraph.ArrowObj Arrow = new ZedGraph.ArrowObj(Color, 1, XValue, 0, XValue, 1);
					Arrow.ZOrder = ZedGraph.ZOrder.A_InFront;
					Arrow.IsVisible = true;
					Arrow.IsClippedToChartRect = true;
					Arrow.Location.CoordinateFrame = ZedGraph.CoordType.XScaleYChartFraction;
					ZedGraph.TextObj Text = new ZedGraph.TextObj(Events[i].EventDescription, XValue, 0, ZedGraph.CoordType.XScaleYChartFraction, ZedGraph.AlignH.Left, ZedGraph.AlignV.Top);
					Text.Tag = "event_lbl";
					Text.IsClippedToChartRect = true;
					Text.FontSpec.IsItalic = true;
					Text.FontSpec.Size = (float)(7);
					GraphObjectsL.Add(Arrow);
					GraphObjectsL.Add(Text);
				}
				if (GraphObjectsL.Count > 0) //Now add all event lines to pane
				{
					Graph.Graph GraphManager = new Graph.Graph(zedGraphControl);
					GraphManager.AddObject(paneKey, GraphObjectsL);
				}
			}
			catch (System.Exception e)
			{
				throw new GARRALIAException(e.Message,
					"frmStaticTrending",
					"DrawEvents()");
			}
		}
		
		#endregion
		
		#region Events

		private void frmStaticTrending_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		    try
		    {
		        Graph.Graph GraphManager = new Graph.Graph(zedGraphControl);
		        if (e.KeyCode == System.Windows.Forms.Keys.Oemplus || e.KeyCode == System.Windows.Forms.Keys.Add)
		        {
		            if (e.Control)
		            {
		                GraphManager.MoveEventLabels("event_lbl", true, true, _IsXAxisSynchronized);
		            }
		            else
		            {
		                GraphManager.AxisGap(true);
		            }
		        }
		        else if (e.KeyCode == System.Windows.Forms.Keys.OemMinus || e.KeyCode == System.Windows.Forms.Keys.Subtract)
		        {
		            if (e.Control)
		            {
		                GraphManager.MoveEventLabels("event_lbl", true, false, _IsXAxisSynchronized);
		            }
		            else
		            {
		                GraphManager.AxisGap(false);
		            }
		        }
		        GraphManager.Refresh();
		        Refresh();
		    }
		    catch (System.Exception ex)
		    {
		        System.Windows.Forms.MessageBox.Show(ex.Message, _ResManager.GetString("String15", Base_Classes.BLShared.CurrentUICulture), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
		        Log.Instance.LogMsg(ex.Message, Log.Level.Error);
		    }
		}
		#endregion
		
		#region "Generation of graph"
		
		private void zedGraphControl_ZoomEvent(ZedGraph.ZedGraphControl sender, ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState)
		{
			try
			{
				zedGraphControl.AxisChange();
			}
			catch (System.Exception ex)
			{
				Log.Instance.LogMsg(ex.Message, Log.Level.Error);
			}
		}
		
		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStaticTrending));
			this.zedGraphControl = new ZedGraph.ZedGraphControl();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// zedGraphControl
			// 
			this.zedGraphControl.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.zedGraphControl, "zedGraphControl");
			this.zedGraphControl.IsShowCopyMessage = false;
			this.zedGraphControl.IsShowPointValues = true;
			this.zedGraphControl.Name = "zedGraphControl";
			this.zedGraphControl.ScrollGrace = 0D;
			this.zedGraphControl.ScrollMaxX = 0D;
			this.zedGraphControl.ScrollMaxY = 0D;
			this.zedGraphControl.ScrollMaxY2 = 0D;
			this.zedGraphControl.ScrollMinX = 0D;
			this.zedGraphControl.ScrollMinY = 0D;
			this.zedGraphControl.ScrollMinY2 = 0D;
			this.zedGraphControl.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zedGraphControl_ZoomEvent);
			// 
			// frmStaticTrending
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.Controls.Add(this.zedGraphControl);
			this.KeyPreview = true;
			this.Name = "frmStaticTrending";
			this.Load += new System.EventHandler(this.frmStaticTrending_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStaticTrending_FormClosed);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmStaticTrending_KeyUp);
			this.ResumeLayout(false);
		}

		#endregion

		#region "Local variables"
		private static string _CompanyLabel = "Examplecorp";
		#endregion
	}
}
