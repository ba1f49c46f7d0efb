/*
 * Progress callbacks: one sets up a bar with min, max and value, and one passes download progress
 * arguments.
 */
namespace RentaZo.UASUpdate
{
	public delegate void DelegateSetupProgressBar(int min, int max, int value);

	public delegate void DelegateUpdateProgressBar(DownloadProgressChangedArgs e);
}
