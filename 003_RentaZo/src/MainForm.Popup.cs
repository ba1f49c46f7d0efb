namespace RentaZo
{
    public partial class MainForm
    {
        /// <summary>
        /// What a popup of ShowPopupNew tells about; UASupdate: a newer program version is on
        /// offer, and a click on its content opens the update window.
        /// </summary>
        public enum PopupTypes
        {
            UASupdate
        }

        /// <summary>
        /// Shows the taskbar popup with the caption as its title and the text with the footer line
        /// below it as its content.
        /// </summary>
        public void ShowPopupNew(string caption, string text, string footerTxt, PopupTypes popupType)
        {
            m_popupType = popupType;
            ShowPopUp(caption, text + "\n" + footerTxt);
        }
    }
}
