/*
 * Logging contract: messages carry a Log.Level, and Terminate, Deactivate and p_Status expose
 * lifecycle state.
 */
namespace RentaZo.Logger
{
	public interface ILog
	{
		void LogMsg(string logMessage, Log.Level level);
		void Terminate();
		void Deactivate();

		bool p_Status { get; }
	}
}
