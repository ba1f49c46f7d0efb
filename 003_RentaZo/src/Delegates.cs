/*
 * Callback types for cancelling a transfer and showing a MainForm popup of a PopupTypes kind.
 */
namespace RentaZo
{
	public delegate void DelegateCancelTransfer();

	public delegate void DelegatePopupNew(string caption, string text, string footerTxt, MainForm.PopupTypes popupType);
}
