/*
 * Reads a fixed set of device descriptors (version strings, serial, board and equipment numbers,
 * board issue and process id) from an XML file with root "DeviceInformation" and keeps them as
 * string properties. The parameterless constructor builds the path from the all-users public
 * folder, "\Documents\", the company label and "\UAS\device.xml"; the other constructor takes any
 * file name. LoadDeviceInfo is the entry point: it calls OpenDocument to load the file into the
 * base class's document, clears every property, fills each one from ReadElement with its tag, and
 * logs the result through ToString. Load and read failures are logged and swallowed there, so
 * callers see empty or stale values rather than an exception.
 */
using System;
using System.IO;
using RentaZo.Database;
using RentaZo.Sensor;


namespace RentaZo.Base_Classes.XML
{
	/// <summary>
	/// Reads the device information (versions, serial and board numbers)
	/// from the device XML file using the .NET XML classes.
	/// </summary>
	internal class XMLDeviceInfo : XML
	{
        /// <summary>
        /// Backing fields for the public properties; they start null and are set to empty strings
        /// only once LoadDeviceInfo has opened the file successfully.
        /// </summary>
        private string m_infoVersion;
        private string m_firmwareVersion;
        private string m_kernelVersion;
        private string m_fpgaVersion;
        private string m_ubootVersion;
        private string m_PCBId;
        private string m_PCBNr;
        private string m_eqNr;
        private string m_PCBIssue;
        private string m_procesId;
        //
        // XML element tags
        //
        private string m_infoVersionTag = "InfoVersion";
        private string m_firmwareVersionTag = "FirmwareVersion";
        private string m_kernelVersionTag = "KernelVersion";
        private string m_fpgaVersionTag = "FpgaVersion";
        private string m_ubootVersionTag = "UBootVersion";
        /// <summary>
        /// The serial number is read from the "SerialNr" element into p_PCBId; element names differ
        /// from property names here and for "ProcesID", so a rename must change both sides
        /// together.
        /// </summary>
        private string m_PCBIdTag = "SerialNr";
        private string m_PCBIssueTag = "PcbIssue";
        private string m_procesIdTag = "ProcesID";
        private string m_PCBNrTag = "PcbNr";
        private string m_eqNrTag = "EqNr";

		private static string _CompanyLabel = "MINENOR";
        /// <summary>
        /// Static, so the folder is looked up once when the type is initialized and is shared by
        /// every instance; only the parameterless constructor uses it.
        /// </summary>
        private static string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();

		// ****************************************************************************
		/// <summary>
		/// constructor
		/// </summary>
        public XMLDeviceInfo()
            : base(m_MyDocFolder + "\\Documents\\" + _CompanyLabel + "\\UAS\\device.xml"
			    , "DeviceInformation")
		{
		}
		
		// ****************************************************************************
		/// <summary>
		/// constructor
		/// </summary>
        public XMLDeviceInfo(string filename)
            : base(filename, "DeviceInformation")
		{
		}
		
		// ****************************************************************************
		/// <summary>
		/// OpenDocument
		/// </summary>
		public override void OpenDocument()
		{
			// Only missing-directory and missing-file errors are logged here; each is rethrown as
			// a plain Exception carrying just the message, so callers lose the original exception
			// type and stack trace. Any other load error passes through unlogged and unchanged.
			try 
			{
				m_xmlDoc.Load(p_FileName);
				Log.Instance.LogMsg("Opening XML config file " + p_FileName, Log.Level.Verbose);
			}
			catch (DirectoryNotFoundException directoryException) 
			{
				Log.Instance.LogMsg("XML config file " + p_FileName + "not found", Log.Level.Error) ;
                throw new Exception(directoryException.Message);
			}
			catch (FileNotFoundException fileExp)
			{
				Log.Instance.LogMsg("XML config file " + p_FileName + "not found", Log.Level.Error);
                throw new Exception(fileExp.Message);
			}
		}
		
		// ****************************************************************************
		/// <summary>
		/// LoadDeviceInfo
		/// </summary>
		public void LoadDeviceInfo()
		{
			//
			//Read the XML document
			//if the document cannot be read, an error message is written to the log
			try 
			{
				// OpenDocument must succeed before any ReadElement call; if it throws, control
				// jumps to the catch below before the properties are cleared, so values from an
				// earlier load survive, and on a first call they stay null.
				OpenDocument();
                // Clearing every property first means a read that fails part way leaves the later
                // properties empty instead of holding values from a previous load; properties read
                // before the failure keep their new values.
                p_infoVersion = string.Empty;
                p_firmwareVersion = string.Empty;
                p_kernelVersion = string.Empty;
                p_fpgaVersion = string.Empty;
                p_ubootVersion = string.Empty;
                p_PCBId = string.Empty;
                p_PCBIssue = string.Empty;
                p_procesId = string.Empty;
                p_PCBNr = string.Empty;
                p_eqNr = string.Empty;
                p_infoVersion = ReadElement(m_infoVersionTag);
                p_firmwareVersion = ReadElement(m_firmwareVersionTag);
                p_kernelVersion = ReadElement(m_kernelVersionTag);
                p_fpgaVersion = ReadElement(m_fpgaVersionTag);
                p_ubootVersion = ReadElement(m_ubootVersionTag);
                p_PCBId = ReadElement(m_PCBIdTag);
                p_PCBIssue = ReadElement(m_PCBIssueTag);
                p_procesId = ReadElement(m_procesIdTag);
                p_PCBNr = ReadElement(m_PCBNrTag);
                p_eqNr = ReadElement(m_eqNrTag);
		
			}
			catch (Exception cfgException) 
			{
                // The exception is logged and swallowed, so callers must inspect the properties to
                // tell whether the load worked.
                Log.Instance.LogMsg("Error reading database configuration parameters: " + cfgException.Message, Log.Level.Error);
			}
			// Runs after both success and failure, so the verbose log always shows what the
			// properties hold after the attempt.
			Log.Instance.LogMsg("Loading: " + ToString(), Log.Level.Verbose); 
		}
		// ****************************************************************************
		/// <summary>
		/// ToString
		/// </summary>
		public override string ToString()
		{
            // Produces one line such as "XMLDeviceInfo infoVersion 1.2, firmwareVersion 3.4, ..."
            // with PCBNr and eqNr listed before PCBIssue and procesId; a null property adds
            // nothing after its label, since string concatenation treats null as empty.
            string text = "XMLDeviceInfo ";
            text = text + "infoVersion " + p_infoVersion;
            text = text + ", firmwareVersion " + p_firmwareVersion;
            text = text + ", kernelVersion " + p_kernelVersion;
            text = text + ", fpgaVersion " + p_fpgaVersion;
            text = text + ", ubootVersion " + p_ubootVersion;
            text = text + ", PCBId " + p_PCBId;
            text = text + ", PCBNr " + p_PCBNr;
            text = text + ", eqNr " + p_eqNr;
            text = text + ", PCBIssue " + p_PCBIssue;
            text = text + ", procesId " + p_procesId;
            return text;
		}

        // ****************************************************************************
        // Property p_infoVersion      
        public string p_infoVersion
        {
            // Each property is a plain pass-through to its backing field with no validation;
            // LoadDeviceInfo fills them, but callers may also set them directly.
            set
            {
                m_infoVersion = value;
           }
            get
            {
                return m_infoVersion;
            }
 	    }

        // ****************************************************************************
        // Property p_firmwareVersion      
        public string p_firmwareVersion
        {
            set
            {
                m_firmwareVersion = value;
            }
            get
            {
                return m_firmwareVersion;
            }
        }

        // ****************************************************************************
        // Property p_kernelVersion      
        public string p_kernelVersion
        {
            set
            {
                m_kernelVersion = value;
            }
            get
            {
                return m_kernelVersion;
            }
        }

        // ****************************************************************************
        // Property p_fpgaVersion      
        public string p_fpgaVersion
        {
            set
            {
                m_fpgaVersion = value;
            }
            get
            {
                return m_fpgaVersion;
            }
        }

        // ****************************************************************************
        // Property p_ubootVersion      
        public string p_ubootVersion
        {
            set
            {
                m_ubootVersion = value;
            }
            get
            {
                return m_ubootVersion;
            }
        }

        // ****************************************************************************
        // Property p_PCBId -- Serial number      
        public string p_PCBId
        {
            set
            {
                m_PCBId = value;
            }
            get
            {
                return m_PCBId;
            }
        }

        // ****************************************************************************
        // Property p_PCBNr      
        public string p_PCBNr
        {
            set
            {
                m_PCBNr = value;
            }
            get
            {
                return m_PCBNr;
            }
        }

        // ****************************************************************************
        // Property p_eqNr      
        public string p_eqNr
        {
            set
            {
                m_eqNr = value;
            }
            get
            {
                return m_eqNr;
            }
        }

        // ****************************************************************************
        // Property p_PCBIssue      
        public string p_PCBIssue
        {
            set
            {
                m_PCBIssue = value;
            }
            get
            {
                return m_PCBIssue;
            }
        }
        // ****************************************************************************
        // Property p_procesId      
        public string p_procesId
        {
            // Filled from the "ProcesID" element, which is spelled differently from the property.
            set
            {
                m_procesId = value;
            }
            get
            {
                return m_procesId;
            }
        }
	 }
}
