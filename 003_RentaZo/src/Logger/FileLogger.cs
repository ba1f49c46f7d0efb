using System;
using System.Diagnostics;
using System.IO;
using RentaZo.Base_Classes;

namespace RentaZo.Logger
{
    // Logger class writing every message with its level to the log file in the program's Log
    // folder, where the unhandled-exception handler of PredMainStart writes generalErrorLog.txt
    public class FileLogger : ILog
    {
        private static string _LogFolder = BLShared.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA\\UAS\\Log";
        public static string LogFileName = _LogFolder + "\\UASLog.txt";

        private StreamWriter writer;

        //Constructor: creates the Log folder if needed and appends to the log file
        public FileLogger()
        {
            try
            {
                Directory.CreateDirectory(_LogFolder);
                writer = new StreamWriter(LogFileName, true);
                writer.AutoFlush = true;
            }
            catch (Exception)
            {
                // p_Status turns false, and the Log hands this logger no messages
                writer = null;
            }
        }

        //Terminate function: closes the log file
        public void Terminate()
        {
            lock (this)
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
        }

        //log message for every log level, with the time and the level
        public void LogMsg(string logMessage, Log.Level level)
        {
            lock (this)
            {
                // Another thread may have terminated the logger since the Log checked p_Status
                if (writer != null)
                    writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + ": " + logMessage);
            }
        }

        //Deactivate itself: the log file is closed as at Terminate
        public void Deactivate()
        {
            Terminate();
        }

        //Logger itself identified as "FileLogger"
        public override string ToString()
        {
            return "FileLogger";
        }

        //false when the log file could not be opened, or after Terminate
        public Boolean p_Status
        {
            get
            {
                return writer != null;
            }
        }
    }
}

namespace RentaZo
{
    public partial class Log
    {
        // Shows the file the FileLogger writes (Ctrl+L in the main form)
        public void ViewLog()
        {
            Process.Start(Logger.FileLogger.LogFileName);
        }
    }
}
