/*
 * Declares a logging contract: leveled messages, termination, deactivation and a read-only status
 * flag.
 */
using System;
using System.Timers;


namespace CheckInstall.Logger
{
    public interface ILog
    {
        void LogMsg(String logMessage, Log.Level level);
        void Terminate();
        void Deactivate();
        Boolean p_Status { get; }
    }
}
