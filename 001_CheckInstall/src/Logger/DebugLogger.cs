    #region using directives

#if CHECKINSTALL
    using CheckInstall.Logger;
#endif

    #endregion

    // One source for both parts: 001 (which defines CHECKINSTALL) compiles it as
    // CheckInstall.Logger.DebugLogger, 003 as RentaZo.Logger.DebugLogger.
#if CHECKINSTALL
    namespace CheckInstall.Logger
#else
    namespace RentaZo.Logger
#endif
    {
        /// <summary>
        /// Logger that discards every message; Terminate, LogMsg and Deactivate do nothing.
        /// </summary>
        public class DebugLogger : ILog
        {
            public DebugLogger()
            {
            }
    
            /// <summary>
            /// Always true, so a caller checking the status never treats this logger as failed.
            /// </summary>
            public bool p_Status
            {
                get
                {
                    return true;
                }
            }

            public void Terminate()
            {
                ;
            }

            public void LogMsg(string logMessage, Log.Level level)
            {
                ;
            }

            public void Deactivate()
            {
                ;
            }

            /// <summary>
            /// Returns the name of the underlying logger class. 
            /// </summary>
            public override string ToString()
            {
                return "DebugLogger";
            }

        }   // class DebugLogger
    }   // namespace Logger
