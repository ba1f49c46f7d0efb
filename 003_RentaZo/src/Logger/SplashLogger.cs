using System;
using RentaZo.Base_Forms;

namespace RentaZo.Logger
{
    // Logger class to display information in a splash screen
    public class SplashLogger : ILog
    {
        private SplashForm splash;

        //Constructor 
        public SplashLogger()
        {
            splash = new SplashForm();
            // The splash form is shown as soon as the logger is created.
            splash.Show();
        }

        //Terminate function
        public void Terminate()
        {
        }
        //log message for specific log level
        public void LogMsg(string logMessage, Log.Level level)
        {
            // Only the two splash levels are shown. All other levels are ignored.
            if (level == Log.Level.SplashLog)
            {
                splash.DisplayText(logMessage);
                // Update repaints the form at once, so the text appears even while the UI thread
                // is busy.
                splash.Update();
            }
            if (level == Log.Level.SplashLicence)
            {
                splash.DisplayLicence(logMessage);
                splash.Update();
            }

        }

        //Deactivate itself
        public void Deactivate()
        {
            splash.Visible = false;
            splash.Update();
            splash.Close();
            // After this, calls to LogMsg with a splash level throw, because splash is null.
            splash = null;
        }

        //Logger itself identified as "SplashLogger"
        public override string ToString()
        {
            return "SplashLogger";
        }

        //function implemented to be consistent with other loggers
        public Boolean p_Status
        {
            get
            {
                return true;
            }
        }
    }
}
