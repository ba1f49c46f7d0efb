// One source for both parts: 003 compiles it as RentaZo.Log, 001 (which defines CHECKINSTALL)
// as CheckInstall.Log. Each observes the Logger.ILog of its own part.
#if CHECKINSTALL
namespace CheckInstall
#else
namespace RentaZo
#endif
{
    using System;
    using System.Collections.Generic;
    using Logger;

    // Singleton subject: hands every message to the registered loggers (observers)
    public partial class Log
    {
        public enum Level
        {
            Error,
            Warning,
            Verbose,
            // A startup step shown on the splash screen; handed to the loggers as SplashLog
            SplashMessage,
            SplashLog,
            SplashLicence
        }

        private static readonly Log _Instance = new Log();

        private readonly List<ILog> _Observers = new List<ILog>();

        private Log()
        {
        }

        public static Log Instance
        {
            get
            {
                return _Instance;
            }
        }

        public void RegisterObserver(ILog observer)
        {
            lock (_Observers)
            {
                _Observers.Add(observer);
            }
        }

        // The logger leaves the list and is deactivated (the splash logger closes its screen)
        public void UnregisterObserver(ILog observer)
        {
            bool removed;
            lock (_Observers)
            {
                removed = _Observers.Remove(observer);
            }
            if (removed)
            {
                observer.Deactivate();
            }
        }

        // Loggers identify themselves by ToString(); null when no splash logger is registered
        public ILog GetSplashLogger()
        {
            lock (_Observers)
            {
                return _Observers.Find(observer => observer.ToString() == "SplashLogger");
            }
        }

        // Messages come from the UI thread and from worker threads (transfers, device sync)
        public void LogMsg(string logMessage, Level level)
        {
            if (level == Level.SplashMessage)
            {
                level = Level.SplashLog;
            }
            ILog[] observers;
            lock (_Observers)
            {
                observers = _Observers.ToArray();
            }
            foreach (ILog observer in observers)
            {
                // A logger whose status is false has failed and gets no more messages
                if (observer.p_Status)
                {
                    observer.LogMsg(logMessage, level);
                }
            }
        }

        // Ends every logger and empties the list: messages logged afterwards reach no one,
        // and a second Terminate (Main calls it again in its finally block) does nothing
        public void Terminate()
        {
            ILog[] observers;
            lock (_Observers)
            {
                observers = _Observers.ToArray();
                _Observers.Clear();
            }
            foreach (ILog observer in observers)
            {
                observer.Terminate();
            }
        }
    }
}
