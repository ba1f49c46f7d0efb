/*
 * Callback types for transfer and process events: progress bar setup and updates, a setup variant
 * carrying a text message, completion, cancellation and transfer messages, and return-command
 * requests.
 */
namespace RentaZo.IXVILIO
{
	public delegate void DelegateNeedReturnCommand();

	public delegate void DelegateProcessCancelled(string msg);

	public delegate void DelegateProcessCompleted();

	public delegate void DelegateSetupProgressBar(int min, int max, int value);

	public delegate void DelegateSetupProgressBarSync170(int min, int max, int value, string textMsg);

	public delegate void DelegateTransferCompleted(string msg);

	public delegate void DelegateUpdateProgressBar(int value);
}
