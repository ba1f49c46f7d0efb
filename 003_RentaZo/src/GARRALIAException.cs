/*
 * Creating this exception logs its message, module and function names at error level, even if it
 * is never thrown.
 */
using System;

namespace RentaZo
{
    public class GARRALIAException : Exception
    {
        public GARRALIAException(string ErrorMessage, string ModuleName, string FunctionName)
            : base(ErrorMessage)
        {
            Log.Instance.LogMsg(ErrorMessage + ": Module Name - " + ModuleName + " : FunctionName - " + FunctionName, Log.Level.Error);
        }
    }
}
