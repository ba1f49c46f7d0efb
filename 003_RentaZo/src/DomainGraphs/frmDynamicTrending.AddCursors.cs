/*
 * Places interactive cursors on a ZedGraph pane and keeps their text readouts in step. The cursors
 * are two single markers, a delta pair, six periodic cursors spaced by one shared gap, and comment
 * dots and texts joined by arrows. Each cursor is a TextObj label plus an ArrowObj line, both
 * tagged, added to myPane.GraphObjList, with X in axis units and Y as a fraction of the chart
 * rectangle. _Graph_MouseDownEvent must run first: it finds the tagged label under the pointer and
 * records _dragObject, _MouseDrag and the moving index. _Graph_MouseMoveEvent then moves the
 * chosen objects and calls the matching Show…Values method. Every method here catches its own
 * exceptions, shows them in a message box and logs them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.Linq;
using System.Timers;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;

using ZedGraph;

using RentaZo.Base_Classes;

namespace RentaZo.DomainGraphs
{
	/// <summary>
	/// Used For Show FrequencyDomain Or TimeDomain
	/// </summary>
	public partial class frmDynamicTrending : Form
	{
		/// <summary>
		///  Show Peirodic Values
		/// </summary>
		private void ShowPeriodicValues()
		{ 
			try
			{
				// Each periodic cursor's line position is turned into a data point with GetPoint.
				// A cursor whose line object is null keeps a null point, and its readout row is
				// hidden below.
				PointPair ptPOne = null;
				PointPair ptPTwo = null;
				PointPair ptPThree = null;
				PointPair ptPFour = null;
				PointPair ptPFive = null;
				PointPair ptPSix = null;

				if (_POneLine != null)
				{
					ptPOne = GetPoint(_POneLine.Location.X);
				}
				if (_PTwoLine != null)
				{
					ptPTwo = GetPoint(_PTwoLine.Location.X);
				}
				if (_PThreeLine != null)
				{
					ptPThree = GetPoint(_PThreeLine.Location.X);
				}
				if (_PFourLine != null)
				{
					ptPFour = GetPoint(_PFourLine.Location.X);
				}
				if (_PFiveLine != null)
				{
					ptPFive = GetPoint(_PFiveLine.Location.X);
				}
				if (_PSixLine != null)
				{
					ptPSix = GetPoint(_PSixLine.Location.X);
				}

				// A row is shown only when a point was found. X and Y are rounded to five decimals
				// and formatted with BLShared.CurrentCulture, so 0.1234567 shows as "0.12346".
				if (ptPOne != null)
				{
					lblPOne.Visible = true;
					txtPOne.Visible = true;
					txtPOneVal.Visible = true;
					txtPOne.Text = Math.Round(ptPOne.X, 5).ToString(BLShared.CurrentCulture);
					txtPOneVal.Text = Math.Round(ptPOne.Y, 5).ToString(BLShared.CurrentCulture);
				}
				else
				{
					lblPOne.Visible = false;
					txtPOne.Visible = false;
					txtPOneVal.Visible = false;
				}

				if (ptPTwo != null)
				{
					lblPTwo.Visible = true;
					txtPTwo.Visible = true;
					txtPTwoVal.Visible = true;
					txtPTwo.Text = Math.Round(ptPTwo.X, 5).ToString(BLShared.CurrentCulture);
					txtPTwoVal.Text = Math.Round(ptPTwo.Y, 5).ToString(BLShared.CurrentCulture);
				}
				else
				{
					lblPTwo.Visible = false;
					txtPTwo.Visible = false;
					txtPTwoVal.Visible = false;
				}
				if (ptPThree != null)
				{
					lblPThree.Visible = true;
					txtPThree.Visible = true;
					txtPThreeVal.Visible = true;
					txtPThree.Text = Math.Round(ptPThree.X, 5).ToString(BLShared.CurrentCulture);
					txtPThreeVal.Text = Math.Round(ptPThree.Y, 5).ToString(BLShared.CurrentCulture);
				}
				else
				{
					lblPThree.Visible = false;
					txtPThree.Visible = false;
					txtPThreeVal.Visible = false;
				}

				if (ptPFour != null)
				{
					lblPFour.Visible = true;
					txtPFour.Visible = true;
					txtPFourVal.Visible = true;
					txtPFour.Text = Math.Round(ptPFour.X, 5).ToString(BLShared.CurrentCulture);
					txtPFourVal.Text = Math.Round(ptPFour.Y, 5).ToString(BLShared.CurrentCulture);
				}
				else
				{
					lblPFour.Visible = false;
					txtPFour.Visible = false;
					txtPFourVal.Visible = false;
				}

				if (ptPFive != null)
				{
					lblPFive.Visible = true;
					txtPFive.Visible = true;
					txtPFiveVal.Visible = true;
					txtPFive.Text = Math.Round(ptPFive.X, 5).ToString(BLShared.CurrentCulture);
					txtPFiveVal.Text = Math.Round(ptPFive.Y, 5).ToString(BLShared.CurrentCulture);
				}
				else
				{
					lblPFive.Visible = false;
					txtPFive.Visible = false;
					txtPFiveVal.Visible = false;
				}

				if (ptPSix != null)
				{
					lblPSix.Visible = true;
					txtPSix.Visible = true;
					txtPSixVal.Visible = true;
					txtPSix.Text = Math.Round(ptPSix.X, 5).ToString(BLShared.CurrentCulture);
					txtPSixVal.Text = Math.Round(ptPSix.Y, 5).ToString(BLShared.CurrentCulture);
				}
				else
				{
					lblPSix.Visible = false;
					txtPSix.Visible = false;
					txtPSixVal.Visible = false;
				}
				// This shows the spacing between neighbouring periodic cursors, not the span from
				// P1 to P6.
				txtPDt.Text = Math.Round(_PeriodGap, 5).ToString(BLShared.CurrentCulture);
				// The measurement's sensor group, loaded from the wave file's category, only
				// chooses the unit text of lblPSec. A CategoryID that cannot convert to Int32
				// throws, and the catch below handles it.
				RentaZo.Measurement.MeasurementBusinessLogic measurement = new RentaZo.Measurement.MeasurementBusinessLogic(Convert.ToInt32(_WaveFile.CategoryID));
				// In the time domain the gap is labelled dT and the unit is seconds per µV for
				// extended ultrasound, otherwise seconds per g.
				if(_CurrentMode == DynamicMode.TimeDomain)
				{
					lblPDt.Text = "dT";
					if (measurement.CurrentType == RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
					{
						lblPSec.Text = "sec/µV";
					}
					else
					{
						lblPSec.Text = "sec/g";
					}
				}
				else
				{
					// In the frequency domain the unit takes the x-axis title. If the sensor is
					// not extended ultrasound and the FFT function is neither Regular nor
					// VibrationVelocity, lblPSec keeps whatever text it had before.
					lblPDt.Text = "dF";
					if (measurement.CurrentType == RentaZo.Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
					{
						lblPSec.Text = myPane.XAxis.Title.Text + "/µV";
					}
					else if (_SpecialFFTFunction == SpecialFFTFunction.Regular)
					{
						lblPSec.Text = myPane.XAxis.Title.Text + "/g";
					}
					else if (_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity)
					{
						lblPSec.Text = myPane.XAxis.Title.Text + "/mm/s";
					}
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(exp.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Zoomed Mouse Move Event For Show ToolTip Message
		/// </summary>
		/// <param name="sender">Sender Object</param>
		/// <param name="e">MouseEventArgs</param>
		/// <returns>For Handle Or Not Handle This Event</returns>
		private bool _Graph_MouseMoveEvent(ZedGraph.ZedGraphControl sender, MouseEventArgs e)
		{
			// Returning true tells ZedGraph the move was handled, so its default mouse-move
			// handling is skipped. Returning false leaves the move to ZedGraph.
			bool returnValue = false;
			try
			{
				// This only acts during a drag started by _Graph_MouseDownEvent, which sets both
				// _dragObject and _MouseDrag.
				if (_dragObject != DragObject.None && _MouseDrag)
				{
					double x, y;
					// Save the mouse location
					PointF startPt = new PointF((float)e.X, (float)e.Y);

					// Convert the mouse location
					GraphPane pane = sender.GraphPane;
					// Converts the pixel position to values on the X and Y axis scales.
					pane.ReverseTransform(startPt, out x, out y);

					// Positions outside the visible X range are ignored and return false, so a
					// cursor stays where it was and cannot be dragged off the chart.
					if (x >= pane.XAxis.Scale.Min && x <= pane.XAxis.Scale.Max)
					{
						#region Markers

						if (_dragObject == DragObject.MarkerOne)
						{
							_MarkerOneText.Location.X = x;
							_MarkerOneLine.Location.X = x;
							ShowMarkerOneValues();
						}
						else if (_dragObject == DragObject.MarkerTwo)
						{
							_MarkerTwoText.Location.X = x;
							_MarkerTwoLine.Location.X = x;
							ShowMarkerTwoValues();
						}

						#endregion Markers

						#region Deltas

						// Dragging D1 moves the whole pair and keeps _DeltaGrap. With D1 at 10 and
						// a gap of 5, dragging D1 to 12 puts D2 at 17.
						if (_dragObject == DragObject.DeltaOne)
						{
							_DeltaOneText.Location.X = x;
							_DeltaOneLine.Location.X = x;

							_DeltaTwoText.Location.X = x + _DeltaGrap;
							_DeltaTwoLine.Location.X = x + _DeltaGrap;

							ShowDeltaValues();
						}
						else if (_dragObject == DragObject.DeltaTwo)
						{
							// While the gap is positive, any x is taken and the gap is worked out
							// again from the new D2. Once the gap is zero or less, D2 follows only
							// positions to the right of D1; otherwise it sits on D1 with a gap of
							// 0. For example, D1 at 10 and D2 dragged to 13 gives a gap of 3.
							if (_DeltaGrap > 0 || x > _DeltaOneLine.Location.X)
							{
								_DeltaTwoText.Location.X = x;
								_DeltaTwoLine.Location.X = x;
								_DeltaGrap = _DeltaTwoLine.Location.X - _DeltaOneLine.Location.X;
								ShowDeltaValues();
							}
							else
							{
								_DeltaGrap = 0;
								_DeltaTwoText.Location.X = _DeltaOneText.Location.X;
								_DeltaTwoLine.Location.X = _DeltaOneLine.Location.X;
								ShowDeltaValues();
							}
						}

						#endregion Deltas

						#region Periodics

						// Dragging P1 shifts the whole periodic set and leaves _PeriodGap
						// unchanged.
						if (_dragObject == DragObject.PeriodicOne)
						{
							_PeriodOneLeft = x;
							MovePeriodicCursors();
						}
						else if (_dragObject == DragObject.PeriodicOther)
						{
							// Dragging Pn sets the gap so that Pn lands under the pointer, using
							// _PMovingIndex = n−1. With P1 at 2, dragging P4 to 8 gives (8−2)/3 =
							// 2, so the cursors sit at 2, 4, 6, 8, 10 and 12. Only x to the right
							// of P1 is taken, so the gap stays positive.
							if (x > _PeriodOneLeft)
							{
								_PeriodGap = (x - _PeriodOneLeft) / _PMovingIndex;

								MovePeriodicCursors();
							}
						}

						#endregion Periodics



						#region Comments

						// Moving a comment dot moves it in both X and Y. The connecting arrow is
						// not moved; it is replaced by a new ArrowObj that runs from the comment
						// text to the new dot position.
						if (_dragObject == DragObject.CommentDot)
						{
							// All three objects are looked up by the comment index taken from the
							// tag at mouse-down. A missing entry or an object of the wrong type
							// leads to an exception that the catch below handles.
							TextObj tmpDotObj = _CommentDots[_CMovingIndex] as TextObj;
							ArrowObj tmpLineObj = _CommentLines[_CMovingIndex] as ArrowObj;
							TextObj tmpTextObj = _CommentTexts[_CMovingIndex] as TextObj;

							// Change X, Y Location
							tmpDotObj.Location.X = x;
							tmpDotObj.Location.Y = y;

							// The old arrow leaves both the index-keyed collection and the pane
							// before its replacement joins each. This frees the key, and the pane
							// holds only one arrow for the comment.
							_CommentLines.Remove(_CMovingIndex);

							myPane.GraphObjList.Remove(tmpLineObj);

							tmpLineObj = new ArrowObj(System.Drawing.Color.Black, 1f, tmpTextObj.Location.X, tmpTextObj.Location.Y, x, y);
							tmpLineObj.Location.CoordinateFrame = CoordType.AxisXYScale;
							tmpLineObj.IsClippedToChartRect = true;
							// The "CL" tag matches neither the "CD" nor the "CT" checks, and the
							// arrow is not a TextObj, so clicking it never starts a comment drag.
							tmpLineObj.Tag = "CL" + _CMovingIndex.ToString();

							_CommentLines.Add(_CMovingIndex, tmpLineObj);
							myPane.GraphObjList.Add(tmpLineObj);
						}
						else if (_dragObject == DragObject.CommentText)
						{
							// Moving a comment text works the same way as moving a dot, but the
							// new arrow starts at the text's new position and ends at the
							// unchanged dot.
							TextObj tmpDotObj = _CommentDots[_CMovingIndex] as TextObj;
							ArrowObj tmpLineObj = _CommentLines[_CMovingIndex] as ArrowObj;
							TextObj tmpTextObj = _CommentTexts[_CMovingIndex] as TextObj;

							// Change X, Y Location
							tmpTextObj.Location.X = x;
							tmpTextObj.Location.Y = y;

							_CommentLines.Remove(_CMovingIndex);

							myPane.GraphObjList.Remove(tmpLineObj);

							tmpLineObj = new ArrowObj(System.Drawing.Color.Black, 1f, x, y, tmpDotObj.Location.X, tmpDotObj.Location.Y);
							tmpLineObj.Location.CoordinateFrame = CoordType.AxisXYScale;
							tmpLineObj.IsClippedToChartRect = true;
							tmpLineObj.Tag = "CL" + _CMovingIndex.ToString();

							_CommentLines.Add(_CMovingIndex, tmpLineObj);
							myPane.GraphObjList.Add(tmpLineObj);
						}

						#endregion Comments

						// Redraws the control so the moved objects appear during the drag.
						sender.Invalidate();
						returnValue = true;
					}
					else
					{
						returnValue = false;
					}
				}
				else
				{
					returnValue = false;
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(exp.Message, Log.Level.Error);
			}
			
			return returnValue;
		}

		/// <summary>
		/// Move Periodic Cursors
		/// </summary>
		private void MovePeriodicCursors()
		{
			try
			{
				// Places the six text/line pairs at P1 + k·gap for k = 0 to 5. With P1 at 1.5 and
				// a gap of 0.5 they land at 1.5, 2, 2.5, 3, 3.5 and 4. A label and its line always
				// share the same X.
				_POneText.Location.X = _PeriodOneLeft;
				_POneLine.Location.X = _PeriodOneLeft;

				_PTwoText.Location.X = _PeriodOneLeft + _PeriodGap;
				_PTwoLine.Location.X = _PeriodOneLeft + _PeriodGap;

				_PThreeText.Location.X = _PeriodOneLeft + _PeriodGap * 2;
				_PThreeLine.Location.X = _PeriodOneLeft + _PeriodGap * 2;

				_PFourText.Location.X = _PeriodOneLeft + _PeriodGap * 3;
				_PFourLine.Location.X = _PeriodOneLeft + _PeriodGap * 3;

				_PFiveText.Location.X = _PeriodOneLeft + _PeriodGap * 4;
				_PFiveLine.Location.X = _PeriodOneLeft + _PeriodGap * 4;

				_PSixText.Location.X = _PeriodOneLeft + _PeriodGap * 5;
				_PSixLine.Location.X = _PeriodOneLeft + _PeriodGap * 5;

				// The readouts are refreshed from the new line positions, which ShowPeriodicValues
				// reads.
				ShowPeriodicValues();
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(exp.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Zoomed Mouse Down Event For Freeze Zoom
		/// </summary>
		/// <param name="sender">Sender Object</param>
		/// <param name="e">MouseEventArgs</param>
		/// <returns>Handle Or Not Handle Event</returns>
		private bool _Graph_MouseDownEvent(ZedGraph.ZedGraphControl sender, MouseEventArgs e)
		{
			bool returnValue = false;
			try
			{
				// Save the mouse location
				GraphPane pane = sender.GraphPane;
				// This stays in pixel coordinates, because FindNearestObject takes the mouse
				// position in pixels.
				PointF location = new PointF((float)e.X, (float)e.Y);

				// Set the Graphics for FindNearestObject
				Graphics graph = this.CreateGraphics();

				// Find the distance between the cursor and the Text
				object nearObj = null;
				int index = -1;
				// Only a tagged TextObj can start a drag. If the nearest object is a line, a curve
				// or nothing at all, the method returns false and ZedGraph handles the click
				// itself.
				pane.FindNearestObject(location, graph, out nearObj, out index);

				if (nearObj != null)
				{
					TextObj textObj = nearObj as TextObj;
					if (textObj != null)
					{
						if (textObj.Tag != null)
						{
							// Maps the label tag to a drag mode: M1 and M2 are the markers, D1 and
							// D2 the delta pair, P1 to P6 the periodic cursors, and CDn or CTn a
							// comment dot or text.
							if (textObj.Tag.ToString() == "M1")
							{
								_dragObject = DragObject.MarkerOne;
							}
							else if (textObj.Tag.ToString() == "M2")
							{
								_dragObject = DragObject.MarkerTwo;
							}
							else if (textObj.Tag.ToString() == "D1")
							{
								_dragObject = DragObject.DeltaOne;
							}
							else if (textObj.Tag.ToString() == "D2")
							{
								_dragObject = DragObject.DeltaTwo;
							}
							else if (textObj.Tag.ToString() == "P1")
							{
								// P1 drags the whole set; _PMovingIndex = 1 is set here as well.
								_PMovingIndex = 1;
								_dragObject = DragObject.PeriodicOne;
							}
							else if ("P2P3P4P5P6".Contains(textObj.Tag.ToString()))
							{
								_PMovingIndex = Convert.ToInt32(textObj.Tag.ToString().Substring(1)) - 1;
								_dragObject = DragObject.PeriodicOther;
							}
							else if (textObj.Tag.ToString().Contains("CD"))
							{
								// The characters after the first two give the comment index, so
								// "CD3" gives 3. This index is the key into _CommentDots,
								// _CommentTexts and _CommentLines.
								_CMovingIndex = Convert.ToInt32(textObj.Tag.ToString().Substring(2));
								_dragObject = DragObject.CommentDot;
							}
							else if (textObj.Tag.ToString().Contains("CT"))
							{
								_CMovingIndex = Convert.ToInt32(textObj.Tag.ToString().Substring(2));
								_dragObject = DragObject.CommentText;
							}

							// Turns on the flag that _Graph_MouseMoveEvent checks, and suspends
							// the ZedGraph control's layout for the drag.
							_MouseDrag = true;

							zedGraphControl.SuspendLayout();
							returnValue = true;
						}
						else
						{
							// Untagged text, such as ordinary labels, leaves the click to
							// ZedGraph.
							returnValue = false;
						}
					}
					else
					{
						returnValue = false;
					}
				}
				else
				{
					returnValue = false;
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(exp.Message, Log.Level.Error);
			}

			return returnValue;
		}

		/// <summary>
		/// Add Marker One Objects
		/// </summary>
		/// <param name="xValue">X Value</param>
		private void AddMarkerOne(double xValue)
		{
			try
			{
				// A marker comment, if present, is shown on a line above the "M1" name.
				if (_MarkerOneComment != string.Empty)
				{
					_MarkerOneText = new TextObj(_MarkerOneComment + "\nM1", xValue, 0.0);
				}
				else
				{
					_MarkerOneText = new TextObj("M1", xValue, 0.0);
				}

				// In this frame, Y = 0 is the top edge of the chart rectangle. Bottom alignment
				// there puts the label just above the plot area.
				_MarkerOneText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
				_MarkerOneText.Location.AlignH = AlignH.Center;
				_MarkerOneText.Location.AlignV = AlignV.Bottom;

				_MarkerOneText.FontSpec.Size = 7;
				// Mouse-down matches this tag on the label; the line carries the same tag too.
				_MarkerOneText.Tag = "M1";


				// Running from chart fraction 0 to 1, the line spans the full plot height whatever
				// the Y scale is.
				_MarkerOneLine = new ArrowObj(System.Drawing.Color.Black, 1f, xValue, 0.0, xValue, 1.0);
				_MarkerOneLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
				_MarkerOneLine.IsClippedToChartRect = true;
				_MarkerOneLine.ZOrder = ZOrder.B_BehindLegend;
				_MarkerOneLine.Tag = "M1";

				myPane.GraphObjList.Add(_MarkerOneText);
				myPane.GraphObjList.Add(_MarkerOneLine);

				lblMTimeOne.Visible = true;
				txtMOneTime.Visible = true;
				txtMOneValue.Visible = true;
				tsTimeDomain.Visible = true;
				lblM1XUnit.Visible = true;
				lblM1YUnit.Visible = true;
				ShowMarkerOneValues();
				// The next call to AddMarkers places marker two, not marker one.
				_MarkerOneShowed = true;
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(exp.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Add Marker Two Objects
		/// </summary>
		/// <param name="xValue">X Value</param>
		private void AddMarkerTwo(double xValue)
		{
			try
			{
				if (_MarkerTwoComment != string.Empty)
				{
					// Marker two is built like marker one, with its own comment, its own "M2" tag
					// and its own readout controls.
					_MarkerTwoText = new TextObj(_MarkerTwoComment + "\nM2", xValue, 0.0);
				}
				else
				{
					_MarkerTwoText = new TextObj("M2", xValue, 0.0);
				}
				_MarkerTwoText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
				_MarkerTwoText.Location.AlignH = AlignH.Center;
				_MarkerTwoText.Location.AlignV = AlignV.Bottom;

				_MarkerTwoText.FontSpec.Size = 7;
				_MarkerTwoText.Tag = "M2";


				_MarkerTwoLine = new ArrowObj(System.Drawing.Color.Black, 1f, xValue, 0.0, xValue, 1.0);
				_MarkerTwoLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
				_MarkerTwoLine.IsClippedToChartRect = true;
				_MarkerTwoLine.ZOrder = ZOrder.B_BehindLegend;
				_MarkerTwoLine.Tag = "M2";

				myPane.GraphObjList.Add(_MarkerTwoText);
				myPane.GraphObjList.Add(_MarkerTwoLine);

				lblMTimeTwo.Visible = true;
				txtMTwoTime.Visible = true;
				txtMTwoValue.Visible = true;
				tsTimeDomain.Visible = true;
				lblM2XUnit.Visible = true;
				lblM2YUnit.Visible = true;
				ShowMarkerTwoValues();
				_MarkerTwoShowed = true;
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(exp.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Add Delta
		/// </summary>
		/// <param name="xDeltaOne">X Value For Delta One</param>
		/// <param name="xDeltaTwo">X Value For Delta Two</param>
		private void AddDelta(double xDeltaOne, double xDeltaTwo)
		{

			try
			{
				// The delta pair uses red lines, unlike the black marker lines. D1 and D2 are the
				// tags that mouse-down looks for.
				_DeltaOneText = new TextObj("D1", xDeltaOne, 0.0);
				_DeltaOneText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
				_DeltaOneText.Location.AlignH = AlignH.Center;
				_DeltaOneText.Location.AlignV = AlignV.Bottom;

				_DeltaOneText.FontSpec.Size = 7;
				_DeltaOneText.Tag = "D1";

				_DeltaOneLine = new ArrowObj(System.Drawing.Color.Red, 1f, xDeltaOne, 0.0, xDeltaOne, 1.0);
				_DeltaOneLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
				_DeltaOneLine.IsClippedToChartRect = true;
				_DeltaOneLine.ZOrder = ZOrder.B_BehindLegend;
				_DeltaOneLine.Tag = "D1";

				_DeltaTwoText = new TextObj("D2", xDeltaTwo, 0.0);
				_DeltaTwoText.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
				_DeltaTwoText.Location.AlignH = AlignH.Center;
				_DeltaTwoText.Location.AlignV = AlignV.Bottom;

				_DeltaTwoText.FontSpec.Size = 7;
				_DeltaTwoText.Tag = "D2";


				_DeltaTwoLine = new ArrowObj(System.Drawing.Color.Red, 1f, xDeltaTwo, 0.0, xDeltaTwo, 1.0);
				_DeltaTwoLine.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
				_DeltaTwoLine.IsClippedToChartRect = true;
				_DeltaTwoLine.ZOrder = ZOrder.B_BehindLegend;
				_DeltaTwoLine.Tag = "D2";

				// The starting gap, kept in _DeltaGrap, lets a D1 drag carry D2 along at the same
				// distance.
				_DeltaGrap = _DeltaTwoLine.Location.X - _DeltaOneLine.Location.X;

				myPane.GraphObjList.Add(_DeltaOneText);
				myPane.GraphObjList.Add(_DeltaOneLine);
				myPane.GraphObjList.Add(_DeltaTwoText);
				myPane.GraphObjList.Add(_DeltaTwoLine);

				lblDeltaTimeOne.Visible = true;
				txtDeltaTimeOne.Visible = true;
				txtDeltaValueOne.Visible = true;
				lblDeltaTimeTwo.Visible = true;
				txtDeltaTimeTwo.Visible = true;
				txtDeltaValueTwo.Visible = true;
				lblDeltaGap.Visible = true;
				txtDeltaGap.Visible = true;

				// The second delta readout, lbldelta2 and txtdelta2, is shown only outside the
				// frequency domain.
				if (_CurrentMode == DynamicMode.FrequencyDomain)
				{
					lbldelta2.Visible = false;
					txtdelta2.Visible = false;
				}
				else
				{
					lbldelta2.Visible = true;
					txtdelta2.Visible = true;
				}

				toolStrip1.Visible = true;


				// The readouts are filled before _DeltaShowed is set, so an exception in
				// ShowDeltaValues leaves the flag unset.
				ShowDeltaValues();
				_DeltaShowed = true;
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(exp.Message, Log.Level.Error);
			}
		}

		/// <summary>
		/// Add Markers
		/// </summary>
		/// <param name="mousePt">Mouse Point</param>
		/// <param name="pane">GraphPane</param>
		private void AddMarkers(PointF mousePt, GraphPane pane)
		{
			try
			{
				string comment = string.Empty;

				// Only the time domain asks for a comment. The dialog starts with the stored
				// comment of the marker about to be placed, and if the dialog reports no added
				// comment, that stored text is kept. In the frequency domain the comment stays
				// empty and is saved that way.
				if (_CurrentMode == DynamicMode.TimeDomain)
				{
					if (!_MarkerOneShowed)
					{
						comment = _MarkerOneComment;
					}
					else
					{
						comment = _MarkerTwoComment;
					}
					FFT.frmMarkerComments markerComments = new FFT.frmMarkerComments();
					markerComments.Comment = comment;
					markerComments.ShowDialog();

					if (markerComments.CommentAdded)
					{
						comment = markerComments.Comment;
					}
					markerComments.Dispose();
				}

				if (pane != null)
				{
					// Convert the mouse location
					double x, y;
					pane.ReverseTransform(mousePt, out x, out y);
					// The first placement goes to marker one; any later call goes to marker two.
					if (!_MarkerOneShowed)
					{
						_MarkerOneComment = comment;
						AddMarkerOne(x);
					}
					else
					{
						_MarkerTwoComment = comment;
						AddMarkerTwo(x);
					}

					// The add-marker mode is cleared only after a marker is placed. A null pane
					// leaves it set.
					_IsAddMarker = false;
					zedGraphControl.Invalidate();
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(exp.Message, Log.Level.Error);
			}


		}

		/// <summary>
		/// Add Deltas
		/// </summary>
		/// <param name="mousePt">Mouse Point</param>
		/// <param name="pane">GraphPane</param>
		private void AddDelta(PointF mousePt, GraphPane pane)
		{
			try
			{

				// D2 starts 150 pixels to the right of the click, measured in screen space before
				// conversion. If 150 pixels span 30 axis units, a click at 100 puts D1 at 100 and
				// D2 at 130.
				PointF mousePtVec = new PointF(mousePt.X + 150, mousePt.Y);


				if (pane != null)
				{


					// Convert the mouse location
					double x, y;
					pane.ReverseTransform(mousePt, out x, out y);

					double xVec, yVec;
					pane.ReverseTransform(mousePtVec, out xVec, out yVec);

					AddDelta(x, xVec);
					// The add-delta mode ends after one pair is placed, and the chart is redrawn.
					_IsAddDelta = false;
					zedGraphControl.Invalidate();
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message, _ResManager.GetString("String8", BLShared.CurrentUICulture), MessageBoxButtons.OK, MessageBoxIcon.Error);
				Log.Instance.LogMsg(exp.Message, Log.Level.Error);
			}
		}
	}
}
