/*
 * Callback types for reporting progress: main and sub progress text and values, hiding sub
 * progress, and import completion with a list of category IDs.
 */
using System.Collections.Generic;

namespace RentaZo.Device
{
	public delegate void HideSubProgressDelegate();

	public delegate void ImportCompleteDelegate(List<string> CategoryIDs);

	public delegate void ProgressStringDelegate(string value);

	public delegate void ProgressValueDelegate(int value);

	public delegate void SubProgressStringDelegate(string value, int maxvalue);

	public delegate void SubProgressValueDelegate(int value);
}
