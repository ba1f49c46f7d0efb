/*
 * Callback types for synchronisation updates: process info, status bar text, progress bar setup
 * and value, and thread completion.
 */
namespace RentaZo.Device.Synchronisation
{
	public delegate void DelegateProcessInfo(string s);

	public delegate void DelegateSetupProgressBar(int min, int max, int value);

	public delegate void DelegateStatusBarText(string s);

	public delegate void DelegateThreadFinished();

	public delegate void DelegateUpdateProgressBar(int value);
}
