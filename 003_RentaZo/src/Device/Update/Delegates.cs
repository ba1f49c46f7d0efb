/*
 * Progress bar callbacks: one sets min, max and value, and one updates only the value.
 */
namespace RentaZo.Device.Update
{
	public delegate void DelegateSetupProgressBar(int min, int max, int value);

	public delegate void DelegateUpdateProgressBar(int value);
}
