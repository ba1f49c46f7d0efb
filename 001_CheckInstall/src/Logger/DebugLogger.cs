    #region using directives

    using CheckInstall.Logger;

    #endregion

    namespace CheckInstall.Logger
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
