/*
 * Imports a tab-separated measurement file into the node tree inside a caller-supplied
 * transaction, and reports progress and the result to an import form. Import reads the file line
 * by line and splits each row with getData. Under the rescue node it builds a branch node, then a
 * node named by today's date, then route nodes, point nodes and categories. Each row's value is
 * then saved by CreateMeasurement. CreateCategory maps the sensor ID and the contact or MFL type
 * to a sensor code, and looks up the sensor to name the category. A shared counter tallies
 * categories and measurements, and Statistics formats those counts.
 */
using RentaZo.Node;
using System.Windows.Forms;
using System;
using System.Text;
using System.Data;
using System.Runtime.Remoting.Messaging;
using RentaZo.Base_Classes;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.IO;
using System.Threading;

namespace RentaZo.IXVILIO
{
	/// <summary>
	/// Keeps one node manager and one counter for its lifetime, so Statistics covers every category
	/// and measurement created through this instance.
	/// </summary>
	public class DataManagerBusinessLogic
	{
		/// <summary>
		/// Path of the file that Import opens; only the four-argument constructor sets it.
		/// </summary>
		string DMDataFile;
		private ManualResetEvent m_EventStop;
		/// <summary>
		/// Set in Import's finally block whatever the outcome, so a thread waiting on it is
		/// released after success, cancellation or an exception.
		/// </summary>
		private ManualResetEvent m_EventStopped;
        /// <summary>
        /// Import reads p_result from this form as a continue flag and writes false to it on
        /// failure. It also calls the form's progress delegates and invokes its completion
        /// delegates.
        /// </summary>
        private frmImportDMData m_form;
        /// <summary>
        /// Supplies the localized texts for Statistics and for the cancellation messages, looked up
        /// in BLShared.CurrentUICulture.
        /// </summary>
        ResourceManager _ResManager = new ResourceManager("RentaZo.IXVILIO.GARRALIA170Strings", Assembly.GetExecutingAssembly());
		
		public DataManagerBusinessLogic(string fileName, frmImportDMData form, ManualResetEvent eventStop, ManualResetEvent eventStopped)
		{
			DMDataFile = fileName;
			m_EventStop = eventStop;
			m_EventStopped = eventStopped;
			m_form = form;
		}

        /// <summary>
        /// Leaves the file name, events and form unset. Import dereferences the form, so only
        /// CreateNode, CreateCategory, CreateMeasurement and Statistics can be used on an instance
        /// built this way.
        /// </summary>
        public DataManagerBusinessLogic()
        { }

        #region Properties

        NodeBusinessLogic _NodeManager = new NodeBusinessLogic();

        /// <summary>
        /// NewCategories goes up once per category save in CreateCategory. NewMeasurements goes up
        /// only when a measurement save returns true.
        /// </summary>
        Statistics _Counter = new Statistics();
        string _OperationStatistics = string.Empty;
        public string Statistics
        {
            get
            {
                // Rebuilt from scratch on every read from three resource texts, whose literal
                // backslash-n sequences become real newlines. The category count is appended after
                // the second text and the measurement count after the third.
                _OperationStatistics = 
                    _ResManager.GetString("String1", BLShared.CurrentUICulture).Replace("\\n", "\n");
                _OperationStatistics += 
                     _ResManager.GetString("String2", BLShared.CurrentUICulture).Replace("\\n", "\n") + 
                     _Counter.NewCategories.ToString();
                _OperationStatistics += 
                    _ResManager.GetString("String3", BLShared.CurrentUICulture).Replace("\\n", "\n") + 
                    _Counter.NewMeasurements.ToString();

                return _OperationStatistics;
            }
        }

        #endregion Properties

        #region Methods

        #region Import

        /// <summary>
        /// Returns true only when every row was imported without error. b records errors, and the
        /// loop also stops as soon as the form's p_result becomes false. Node and category writes
        /// go through Trans; committing or rolling it back is left to the caller.
        /// </summary>
        public bool Import(long fileSize, IDbTransaction Trans)
        {
			bool b = true;
            int nRowLength = 0;
			string txtMeasurementRouteID = "";
			string txtMeasurementPointID = "";
			int iSensorID = -1;
            string sContactType = "";
            string sMFLType = "";

			// Reset first so that a false left over from an earlier run does not stop the row loop
			// at once.
			m_form.p_result = true;

			try
			{
				//Initializes the bar setting it to 0 to start.
				m_form.m_DelegateSetupProgressBar(0, (int)(fileSize / fileSize) * 100, 0);

				using(StreamReader dataFile = new StreamReader(DMDataFile))
				{   
					//read first line to build Node.
					string buffer = dataFile.ReadLine();
					
					if (buffer.Length == 0)
					{
                        Log.Instance.LogMsg("DM data file is empty.", Log.Level.Error);
						b = false;
					}
					else
					{
						// Counted toward progress before the header check, so a skipped header
						// line still moves the bar.
						nRowLength += buffer.Length;

                        //Troute.DAT DM file compatibility
                        int useless_pos = buffer.IndexOf("Route\t");
                        // A first line that contains "Route\t" after its first character is
                        // treated as a header, and the next line becomes the first data row.
                        if (useless_pos > 0)
                        {
                            buffer = dataFile.ReadLine();
                        }

                        if (buffer.Length == 0)
                        {
                            Log.Instance.LogMsg("DM data file has no measurements data.", Log.Level.Error);
                            b = false;
                        }

                    }


                    //Check if there are SensorTypeID column
                    int iColumn = 0;
                    int pos = 0;
                    int oldPos = -1;
                    // Counts the tabs in the first data row. getData needs a tab after every field
                    // it takes, so nine tabs cover the nine fixed fields up to the measurement
                    // value, and a tenth means an MFL type column is present.
                    while (b && m_form.p_result && pos >= 0)
                    {
                        pos = buffer.IndexOf('\t', oldPos + 1);
                        if (pos >= 0)
                            ++iColumn;
                        oldPos = pos;
                    }
                    // The count comes from this one row and is applied to every later row.
                    if (iColumn < 9)
                    {
                        Log.Instance.LogMsg("DM data file is not correct, not enough column.", Log.Level.Error);
                        b = false;
                    }

					

					// body
					IDbTransaction trans = Trans;

					// The rescue node is the root of the import tree; null means no structure is
					// loaded, and the import is refused below.
					Nullable<int> GARRALIANodeID = _NodeManager.RetrieveRescueNodeID();

					Nullable<int> GARRALIA170NodeID = null;
					Nullable<int> RouteNodeID = null;
					Nullable<int> PointNodeID = null;
					Nullable<int> CatNodeID = null;
					MeasurementNode CatNode = null;
					
					// create main tree node
					if (GARRALIANodeID != null)
					{
						GARRALIA170NodeID = CreateNode(BLShared.DMBranchNodeName, string.Empty, (int)GARRALIANodeID, trans);
						if (GARRALIA170NodeID == null)
						{
							Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
							b = false;
						}
						else
						{
							// Named with the short-date pattern of BLShared.PCCulture and created
							// on every run, as the parent of this run's route nodes.
							RouteNodeID = CreateNode(string.Format(BLShared.PCCulture, "{0:d}", DateTime.Now),
                                string.Empty,
												(int)GARRALIA170NodeID, trans);
							if (RouteNodeID == null)
							{
								Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
								b = false;
							}
						}
					}
					else
					{
						Log.Instance.LogMsg("No structure actually loaded, could not import DM data file.", Log.Level.Error);
						b = false;
					}

					// Check all rows
					while (b && m_form.p_result && buffer != null && buffer.Length > 0)
					{
						//Separates the different types of objects(categories and measurements).
						nRowLength += buffer.Length;

                        string value = "";
						//DATAMANAGER(0)
						if (!getData(ref buffer, ref pos, ref value))
						{
							Log.Instance.LogMsg("Problem to read RouteID during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}
						string newRouteID = value;
						// The previous route ID starts empty, so the first row always creates a
						// route node. The ID kept in PointNodeID then serves as the parent of
						// point nodes until the route changes.
						if (newRouteID != txtMeasurementRouteID)
						{
							PointNodeID = CreateNode(newRouteID, newRouteID,
									((int)RouteNodeID), trans);
							if (PointNodeID == null)
							{
								Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
								b = false;
								break;
							}
						}

						//ORDER(1), skip
						if (!getData(ref buffer, ref pos, ref value))
						{
							Log.Instance.LogMsg("Problem to read Order during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}

						try
						{
							// The order column is only checked to be an integer; the result is
							// discarded and plays no part in the tree.
							Convert.ToInt32(value);
						} 
						catch
						{
							Log.Instance.LogMsg("Problem to convert Order during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}

						//PointID
						if (!getData(ref buffer, ref pos, ref value))
						{
							Log.Instance.LogMsg("Problem to read PointID during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}
						string newPointID = value;
						// As with routes, only the previous row's IDs are compared; a new route
						// also gets its own point node.
						if (newRouteID != txtMeasurementRouteID || newPointID != txtMeasurementPointID)
						{
							CatNodeID = CreateNode(newPointID, newPointID, ((int)PointNodeID), trans);
							if (CatNodeID == null)
							{
								Log.Instance.LogMsg("Error while node creation, during DM data import.", Log.Level.Error);
								b = false;
								break;
							}
						}

						//SensorID
						if (!getData(ref buffer, ref pos, ref value))
						{
							Log.Instance.LogMsg("Problem to read SensorID during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}
						
                        int newSensorID;
                        try
                        {
                            newSensorID = Convert.ToInt32(value);
                        } 
						catch 
						{
							Log.Instance.LogMsg("Problem to convert SensorID during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}
						
                        //SensorName
						if (!getData(ref buffer, ref pos, ref value))
						{
							Log.Instance.LogMsg("Problem to read SensorName during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}

						// en-US is used so that the English month abbreviation written below
						// parses back whatever the current culture is.
						CultureInfo frompairculture = new CultureInfo("en-US");

						//Date
						if (!getData(ref buffer, ref pos, ref value))
						{
							Log.Instance.LogMsg("Problem to read Date during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}
						string txtMeasurementDate = value;

						//Time
						if (!getData(ref buffer, ref pos, ref value))
						{
							Log.Instance.LogMsg("Problem to read Time during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}
						string txtMeasurementTime = value;

						DateTime dtMeasurementdate;
						try
						{
							// The date column is split on '/' as month, day and year. It is
							// rebuilt as dd/MMM/yyyy with an English month and joined with the
							// time column before parsing. A date with fewer than three parts, or
							// with an out-of-range month or day, throws and ends the import.
							string[] sDateTime = txtMeasurementDate.Split('/');
							DateTime TempDate = new DateTime(Convert.ToInt32(sDateTime[2]), Convert.ToInt32(sDateTime[0]), Convert.ToInt32(sDateTime[1]));
							txtMeasurementDate = TempDate.ToString("dd/MMM/yyyy", frompairculture);
							dtMeasurementdate = Convert.ToDateTime(txtMeasurementDate + " " + txtMeasurementTime, frompairculture);
						} 
						catch (Exception Ex)
						{
							b = false;
							Log.Instance.LogMsg("Problem to convert DateTime during import DM data file: " + Ex.Message, Log.Level.Error);
							break;
						}

						//ContactType
						if (!getData(ref buffer, ref pos, ref value))
						{
							Log.Instance.LogMsg("Problem to read Contact Type during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}
						string newContactType = value;
						
                        //MFL Type (only if present)
						string newMFLType = "";
						// Read only when the first row had exactly ten tabs; otherwise the MFL
						// type stays empty.
						if (iColumn == 10)
						{
							if (!getData(ref buffer, ref pos, ref value))
							{
								Log.Instance.LogMsg("Problem to read MFL Type during import DM data file.", Log.Level.Error);
								b = false;
								break;
							}
							newMFLType = value;
						}


						// A new category is made when route, point, sensor, contact type or MFL
						// type differs from the previous row. Otherwise the measurement joins the
						// current CatNode, so repeated rows for one sensor share a category.
						if (newRouteID != txtMeasurementRouteID || newPointID != txtMeasurementPointID ||
							newSensorID != iSensorID || newContactType != sContactType || newMFLType != sMFLType) 
						{
							CatNode = CreateCategory(newSensorID, newContactType,
											newMFLType, ((int)CatNodeID), trans);
							if (CatNode == null)
							{
								Log.Instance.LogMsg("Problem while measurement node creation during import DM data file.", Log.Level.Error);
								b = false;
								break;
							}
						}

						// Stored only after the category exists, so the next row is compared with
						// the values that built the current nodes.
						txtMeasurementRouteID = newRouteID;
						txtMeasurementPointID = newPointID;
						iSensorID = newSensorID;
						sContactType = newContactType;
						sMFLType = newMFLType;

						//Measurement value
						if (!getData(ref buffer, ref pos, ref value))
						{
							Log.Instance.LogMsg("Problem to read Measurement value during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}
						
                        NumberFormatInfo format = new NumberFormatInfo();
						// The decimal separator is fixed to '.', so values parse the same way
						// under any current culture.
						format.NumberDecimalSeparator = ".";
						double txtMeasurement;
                        try
                        {
                            txtMeasurement = Convert.ToDouble(value, format);
                        } 
						catch
						{
							Log.Instance.LogMsg("Problem to convert measurement value during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}

						// No instrument serial is passed, and this call is not given Trans.
						if (!CreateMeasurement(txtMeasurement, 
                                dtMeasurementdate, 
                                CatNode,
                                null))
						{
							Log.Instance.LogMsg("Problem while measurement data creation during import DM data file.", Log.Level.Error);
							b = false;
							break;
						}
						
                        // Progress is characters read over file size: 5,000 characters read from a
                        // 20,000-byte file gives 25. Line breaks are not counted, so after a clean
                        // run the bar is set to 100 explicitly.
                        m_form.m_DelegateUpdateProgressBar((int)(((float)nRowLength / (float)fileSize) * 100));

						buffer = dataFile.ReadLine();
					}
					if (b)
                        m_form.m_DelegateUpdateProgressBar((int)(((float)fileSize/(float)fileSize) * 100));
					else
						m_form.p_result = false;
				} // read
			}
			catch (Exception exc)
			{
				// Any exception from opening or reading the file, or from the node calls, ends up
				// here and is treated like a failed row.
				b = false;
				m_form.p_result = false;
                Log.Instance.LogMsg(exc.Message, Log.Level.Error);
				Console.WriteLine("The file could not be read:");
				Console.WriteLine(exc.Message);
			}
			finally
			{
				// Completed when nothing failed and p_result stayed true. String4 is shown when
				// only p_result turned false, and String5 when b is false.
				if (b && m_form.p_result)
					m_form.Invoke(m_form.m_DelegateProcessCompleted);
				else if (b)
					m_form.Invoke(m_form.m_DelegateProcessCancelled,
						_ResManager.GetString("String4", BLShared.CurrentUICulture));
				else 
					m_form.Invoke(m_form.m_DelegateProcessCancelled,
						_ResManager.GetString("String5", BLShared.CurrentUICulture).Replace("\\n", "\n"));
				m_EventStopped.Set();
			}

			return b;
		}

		// --------------------- Helper iterators --------------------------------

		private bool getData(ref string buffer, ref int pos, ref string value)
		{
			bool b = true;

			// Takes the text up to the first tab and cuts it and the tab from the buffer:
			// "R1\t3\t..." gives "R1" and leaves "3\t...". It returns false when no tab is left,
			// so the last field must also end with a tab.
			pos = buffer.IndexOf('\t');
			if (pos < 0)
				b = false;
			else
			{
				value = buffer.Substring(0, pos);
				buffer = buffer.Remove(0, pos + 1);
			}
			return b;
		}

        /// <summary>
        /// Creates nodes in DB. This methods delegate NodeBusinessLogic to insert them
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="nodeName170"></param>
        /// <param name="parentID"></param>
        /// <param name="Trans"></param>
        /// <returns></returns>
        public Nullable<int> CreateNode(string nodeName,
			string nodeName170,
            int parentID, IDbTransaction Trans)
		{
			// A null ID signals that the node could not be saved; Import treats that as a failure.
			Nullable<int> id = _NodeManager.SaveTreeNodeAndRetrieveID(parentID, nodeName, nodeName170, Trans);

			return id;
		}


        /// <summary>
        /// This method create pseudo categories into memory and recovery them ID from DB, 
        /// according to the informations into the line of DM data file.
        /// </summary>
        /// <param name="sensorID"></param>
        /// <param name="contactType"></param>
        /// <param name="MFLType"></param>
        /// <param name="parentOfCategories"></param>
        /// <param name="Trans"></param>
        /// <returns></returns>
		public MeasurementNode CreateCategory(int sensorID, string contactType, 
			string MFLType, int parentOfCategories, IDbTransaction Trans)
		{
            // Stays null when the sensor ID has no mapping below; Import then logs an error and
            // stops.
            MeasurementNode catME = null;
            string sensorCode = string.Empty;

            switch (sensorID)
            {
                case 22:
                    // Any contact type not listed, including an empty one, uses the default code.
                    switch (contactType)
                    {
                        default:
                            sensorCode = "0x0209";  //B Standard
                            break;

                        case "M":
                            sensorCode = "0x0229";  //B Medium-Range
                            break;

                        case "SM":
                            sensorCode = "0x0219";  //B Super-Medium-Range
                            break;

                        case "23":
                            sensorCode = "0x0219";  //B Super-Medium-Range
                            break;

                        case "US":
                            sensorCode = "0x0239";  //B Ultrasonic
                            break;

                        case "24":
                            sensorCode = "0x0229";  //B Medium-Range
                            break;

                        case "25":
                            sensorCode = "0x0239";  //B Ultrasonic
                            break;
                    }
                    break;

                case 17:
                    // The match is exact, so the named types match only with their leading space.
                    // Each numeric code maps to the same sensor code as one of the named types.
                    switch (MFLType)
                    {
                        default:
                            sensorCode = "0x0A00"; //MFL
                            break;

                        case "LP200":
                            sensorCode = "0x0A01";  //MFL Low Power 200 mV/mA
                            break;

                        case "1":
                            sensorCode = "0x0A01";  //MFL Low Power 200 mV/mA
                            break;

                        case " LP1K":
                            sensorCode = "0x0A02";  //MFL Low Power 1 V/mA
                            break;

                        case "7":
                            sensorCode = "0x0A02";  //MFL Low Power 1 V/mA
                            break;

                        case " LP5K":
                            sensorCode = "0x0A03";  //MFL Low Power 5 V/mA
                            break;

                        case "0":
                            sensorCode = "0x0A03";  //MFL Low Power 5 V/mA
                            break;

                        case " HP25":
                            sensorCode = "0x0A04";  //MFL High Power 205 mV/mA
                            break;

                        case "2":
                            sensorCode = "0x0A04";  //MFL High Power 205 mV/mA
                            break;

                        case " HP1K":
                            sensorCode = "0x0A05";  //MFL High Power 1 V/mA
                            break;

                        case "3":
                            sensorCode = "0x0A05";  //MFL High Power 1 V/mA
                            break;
                    }
                    break;

                case 0:
                    sensorCode = "0x020A";  //Ultrawave Very High Power Shear
                    break;

                case 5:
                    sensorCode = "0x020B";  //Ultrawave	Cable Tensioning (immersion)
                    break;

                case 6:
                    sensorCode = "0x0203";  //Ultrawave	150°C Compression
                    break;

                case 7:
                    sensorCode = "0x0202";  //Ultrawave	High Temperature Compression
                    break;

                case 8:
                    sensorCode = "0x0204";  //Ultrawave	Extreme Temperature Compression
                    break;

                case 9:
                    sensorCode = "0x0205";  //Ultrawave	High Resolution (40MHz) Compression
                    break;

                case 10:
                    sensorCode = "0x0201";  //Ultrawave	High Power Compression
                    break;

                case 18:
                    sensorCode = "0x0209";  //Ultrawave	Low Power Compression
                    break;

                case 19:
                    sensorCode = "0x0901";  //Ultrawave	High Power bolt Shear
                    break;

                case 20:
                    sensorCode = "0x0601";  //Ultrawave	35 mm Drillable Bolt Compression
                    break;

                case 21:
                    sensorCode = "0x0801";  //Ultrawave	M30 Bolt Compression
                    break;

                case 23:
                    sensorCode = "0x0901";  //Ultrawave	High Power bolt Shear
                    break;
            }

			// retrieve sensorName
			if (sensorCode != string.Empty)
			{
				Sensor.SensorBusinessLogic SenMan = new Sensor.SensorBusinessLogic();
				Sensor.Sensor sen = SenMan.RetrieveSensor(sensorCode);

				string sensorName = string.Empty;
				// An extended sensor that is neither heterodyned nor raw dynamic ends up with an
				// empty category name.
				if (sen.IsExtended)
				{
					if (sen.IsDynamicHeterodyned)
						sensorName = sen.SensorName + "(DY-Ht)";
					else if (sen.IsDynamicRaw)
						sensorName = sen.SensorName + "(DY-Rw)";
				}
				else
				{
					if (sen.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Ultrasound_Basic)
					{
						if (sen.IsStaticHeterodyned)
							sensorName = sen.SensorName + "(ST-Ht)";
						else if (sen.IsStaticRaw)
							sensorName = sen.SensorName + "(ST-Rw)";
						else
							sensorName = sen.SensorName;
					}
					else
						sensorName = sen.SensorName;
				}

                // The counter is increased even when the save returns null, because the result is
                // not checked here.
                catME = _NodeManager.SaveCategoryAndRetrieve(sensorName, parentOfCategories, sensorCode, Trans);

                _Counter.NewCategories += 1;
			}

            return catME;
		}


        /// <summary>
        /// Delegate DB insert to MeasureBusinessLogic
        /// </summary>
        /// <param name="measure"></param>
        /// <param name="dateTimeMeas"></param>
        /// <param name="parentOfMeasurements"></param>
        /// <param name="instSerial"></param>
		public bool CreateMeasurement(double measure, DateTime dateTimeMeas,
									  MeasurementNode parentOfMeasurements, int? instSerial)
		{
            bool b = false;

            Measurement.MeasurementBusinessLogic MeasureMan = new Measurement.MeasurementBusinessLogic(parentOfMeasurements);
            
            // The value is rounded to one decimal with .NET's default to-even rounding: 12.34
            // becomes 12.3 and 12.25 becomes 12.2.
            if (MeasureMan.SaveMeasurement(dateTimeMeas, Math.Round(measure, 1), true, false, instSerial))
            {
                 _Counter.NewMeasurements += 1;
                 b = true;
            }

            return b;
        }

		#endregion

        #endregion Methods

    }
}
