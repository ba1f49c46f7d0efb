/*
 * Exception that logs its message, with module and function names, at error level as soon as it is
 * constructed.
 */
using System;

namespace RentaZo
{
    public class DBUsedException : Exception
    {
        public DBUsedException(String ErrorMessage, String ModuleName, String FunctionName)
            : base(ErrorMessage)
        {
            Log.Instance.LogMsg(ErrorMessage + ": Module Name - " + ModuleName + " : FunctionName - " + FunctionName, Log.Level.Error);
        }
    }
}
