using System;
using System.Drawing;
using System.Windows.Forms;

namespace RentaZo
{
    /// <summary>
    /// A skinned popup that rises from the bottom right corner of the screen, stays a while and
    /// sinks again, like a taskbar notification. The background bitmap gives its shape (pixels of
    /// the transparent colour are left out), the close bitmap a close button; the title and the
    /// content are written into their rectangles and, when clickable, raise their click events.
    /// </summary>
    public class TaskbarNotifier : Form
    {
        private enum TaskbarStates
        {
            Hidden,
            Appearing,
            Visible,
            Disappearing
        }

        /// <summary>
        /// Milliseconds between two animation steps.
        /// </summary>
        private const int m_Interval = 10;

        private Bitmap m_BackgroundBitmap;
        private Bitmap m_CloseBitmap;
        private Point m_CloseBitmapLocation;
        private Rectangle m_TitleRectangle;
        private Rectangle m_ContentRectangle;
        private string m_TitleText = string.Empty;
        private string m_ContentText = string.Empty;
        private bool m_CloseClickable = true;
        private bool m_TitleClickable;
        private bool m_ContentClickable = true;
        private bool m_EnableSelectionRectangle = true;
        private bool m_KeepVisibleOnMouseOver = true;
        private bool m_ReShowOnMouseOver;
        private bool m_MouseOverPopup;
        private bool m_MouseOverClose;
        private bool m_MouseOverTitle;
        private bool m_MouseOverContent;
        private TaskbarStates m_TaskbarState = TaskbarStates.Hidden;
        private int m_TimeToStay;
        private int m_IncrementShow;
        private int m_IncrementHide;
        private Timer m_Timer = new Timer();
        private Font m_TitleFont = new Font("Arial", 11, FontStyle.Bold);
        private Font m_ContentFont = new Font("Arial", 10, FontStyle.Regular);

        public event EventHandler CloseClick;
        public event EventHandler TitleClick;
        public event EventHandler ContentClick;

        public TaskbarNotifier()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            DoubleBuffered = true;
            m_Timer.Tick += new EventHandler(OnTimer);
        }

        public Rectangle TitleRectangle
        {
            set { m_TitleRectangle = value; }
        }

        public Rectangle ContentRectangle
        {
            set { m_ContentRectangle = value; }
        }

        public bool CloseClickable
        {
            set { m_CloseClickable = value; }
        }

        public bool TitleClickable
        {
            set { m_TitleClickable = value; }
        }

        public bool ContentClickable
        {
            set { m_ContentClickable = value; }
        }

        /// <summary>
        /// Frames the clickable title or content while the mouse is over it.
        /// </summary>
        public bool EnableSelectionRectangle
        {
            set { m_EnableSelectionRectangle = value; }
        }

        /// <summary>
        /// The popup does not start sinking while the mouse is over it.
        /// </summary>
        public bool KeepVisibleOnMousOver
        {
            set { m_KeepVisibleOnMouseOver = value; }
        }

        /// <summary>
        /// A popup that is sinking rises again when the mouse comes over it.
        /// </summary>
        public bool ReShowOnMouseOver
        {
            set { m_ReShowOnMouseOver = value; }
        }

        /// <summary>
        /// The popup takes the bitmap's size; its pixels of transparentColor are not part of it.
        /// </summary>
        public void SetBackgroundBitmap(Bitmap image, Color transparencyColor)
        {
            m_BackgroundBitmap = image;
            // The form takes the bitmap's size, so the region, built in bitmap coordinates, covers
            // it exactly.
            Size = image.Size;
            Region = RegionFromBitmap(image, transparencyColor);
        }

        /// <summary>
        /// The close button is drawn at position, with its pixels of transparentColor left out.
        /// </summary>
        public void SetCloseBitmap(Bitmap image, Color transparencyColor, Point position)
        {
            m_CloseBitmap = image;
            // MakeTransparent changes the caller's bitmap itself.
            m_CloseBitmap.MakeTransparent(transparencyColor);
            m_CloseBitmapLocation = position;
        }

        /// <summary>
        /// Shows the popup with this title and content: it rises during timeToShow, stays for
        /// timeToStay and sinks during timeToHide (all in milliseconds).
        /// </summary>
        public void Show(string title, string content, int timeToShow, int timeToStay, int timeToHide)
        {
            m_TitleText = title;
            m_ContentText = content;
            m_TimeToStay = timeToStay;
            // Steps are whole multiples of m_Interval ms, at least one, so a time below 10 ms
            // causes no division by zero. E.g. timeToShow 500 and Height 150 give 50 steps of 3
            // px; with Height 100 and timeToShow 2000, 100/200 rounds to 0 and the floor of 1 px
            // makes the rise take 100 ticks instead of 200.
            int steps = Math.Max(1, timeToShow / m_Interval);
            m_IncrementShow = Math.Max(1, Height / steps);
            steps = Math.Max(1, timeToHide / m_Interval);
            m_IncrementHide = Math.Max(1, Height / steps);

            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // Only a hidden popup is placed just under the working area. A popup already shown
            // rises from where it is, and one already up goes straight back to Visible, which
            // restarts its stay time.
            if (m_TaskbarState == TaskbarStates.Hidden)
            {
                Location = new Point(workingArea.Right - Width - 1, workingArea.Bottom - 1);
                base.Show();
            }
            m_TaskbarState = TaskbarStates.Appearing;
            m_Timer.Interval = m_Interval;
            m_Timer.Start();
            Invalidate();
        }

        /// <summary>
        /// The popup is shown without taking focus from the active window.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void OnTimer(object sender, EventArgs e)
        {
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            switch (m_TaskbarState)
            {
                case TaskbarStates.Appearing:
                    // The last step snaps to the resting position instead of overshooting it.
                    if (Top - m_IncrementShow > workingArea.Bottom - Height)
                    {
                        Top -= m_IncrementShow;
                    }
                    else
                    {
                        Top = workingArea.Bottom - Height;
                        m_TaskbarState = TaskbarStates.Visible;
                        // One tick covers the whole stay. Timer.Interval rejects values below 1,
                        // so the floor keeps a zero or negative timeToStay valid.
                        m_Timer.Interval = Math.Max(1, m_TimeToStay);
                    }
                    break;
                case TaskbarStates.Visible:
                    // While the mouse holds the popup, this check repeats after each further stay
                    // interval.
                    if (!(m_KeepVisibleOnMouseOver && m_MouseOverPopup))
                    {
                        m_TaskbarState = TaskbarStates.Disappearing;
                        m_Timer.Interval = m_Interval;
                    }
                    break;
                case TaskbarStates.Disappearing:
                    if (m_ReShowOnMouseOver && m_MouseOverPopup)
                    {
                        // The interval is already m_Interval here, so the popup rises again at the
                        // animation pace from its current height.
                        m_TaskbarState = TaskbarStates.Appearing;
                    }
                    else if (Top + m_IncrementHide < workingArea.Bottom)
                    {
                        Top += m_IncrementHide;
                    }
                    else
                    {
                        HidePopup();
                    }
                    break;
            }
        }

        private void HidePopup()
        {
            // The timer stops before the form hides, so no later tick moves a hidden popup.
            m_Timer.Stop();
            m_TaskbarState = TaskbarStates.Hidden;
            Hide();
        }

        private Rectangle CloseRectangle
        {
            // Empty when there is no close bitmap, so the close button is never hit.
            get { return m_CloseBitmap == null ? Rectangle.Empty : new Rectangle(m_CloseBitmapLocation, m_CloseBitmap.Size); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            m_MouseOverPopup = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_MouseOverPopup = false;
            // Clearing the flags drops any highlight left from the last move.
            m_MouseOverClose = m_MouseOverTitle = m_MouseOverContent = false;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            m_MouseOverPopup = true;
            // Areas that are not clickable are never marked, so they neither highlight nor raise a
            // click.
            m_MouseOverClose = m_CloseClickable && CloseRectangle.Contains(e.Location);
            m_MouseOverTitle = m_TitleClickable && m_TitleRectangle.Contains(e.Location);
            m_MouseOverContent = m_ContentClickable && m_ContentRectangle.Contains(e.Location);
            Cursor = (m_MouseOverClose || m_MouseOverTitle || m_MouseOverContent) ? Cursors.Hand : Cursors.Default;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left)
                return;
            // The hover flags are set independently, so where rectangles overlap, close wins over
            // title and title over content. Close and content hide the popup before raising their
            // event, so a handler may call Show again; a title click leaves it up.
            if (m_MouseOverClose)
            {
                HidePopup();
                if (CloseClick != null)
                    CloseClick(this, EventArgs.Empty);
            }
            else if (m_MouseOverTitle)
            {
                if (TitleClick != null)
                    TitleClick(this, EventArgs.Empty);
            }
            else if (m_MouseOverContent)
            {
                HidePopup();
                if (ContentClick != null)
                    ContentClick(this, EventArgs.Empty);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (m_BackgroundBitmap != null)
                e.Graphics.DrawImage(m_BackgroundBitmap, 0, 0, m_BackgroundBitmap.Width, m_BackgroundBitmap.Height);
            else
                base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (m_CloseBitmap != null)
                g.DrawImage(m_CloseBitmap, m_CloseBitmapLocation);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            format.Trimming = StringTrimming.EllipsisWord;
            using (Brush titleBrush = new SolidBrush(m_MouseOverTitle ? Color.Blue : Color.Black))
                g.DrawString(m_TitleText, m_TitleFont, titleBrush, m_TitleRectangle, format);
            using (Brush contentBrush = new SolidBrush(m_MouseOverContent ? Color.Blue : Color.Black))
                g.DrawString(m_ContentText, m_ContentFont, contentBrush, m_ContentRectangle, format);

            if (m_EnableSelectionRectangle)
            {
                if (m_MouseOverTitle)
                    ControlPaint.DrawBorder3D(g, m_TitleRectangle, Border3DStyle.Etched);
                if (m_MouseOverContent)
                    ControlPaint.DrawBorder3D(g, m_ContentRectangle, Border3DStyle.Etched);
            }
        }

        /// <summary>
        /// The region of the bitmap's pixels that are not of the transparent colour, built a row
        /// run at a time.
        /// </summary>
        private static Region RegionFromBitmap(Bitmap bitmap, Color transparencyColor)
        {
            // Each row is cut into runs of pixels that differ from the key, each run a rectangle
            // one pixel high. E.g. a row key,key,A,A,A,key,B gives (2,y,3,1) and (6,y,1,1). ToArgb
            // compares alpha too, so only pixels equal in all four channels are left out.
            Region region = new Region(Rectangle.Empty);
            int key = transparencyColor.ToArgb();
            for (int y = 0; y < bitmap.Height; y++)
            {
                int x = 0;
                while (x < bitmap.Width)
                {
                    while (x < bitmap.Width && bitmap.GetPixel(x, y).ToArgb() == key)
                        x++;
                    int start = x;
                    while (x < bitmap.Width && bitmap.GetPixel(x, y).ToArgb() != key)
                        x++;
                    // A row that ends in key pixels leaves an empty run, which is skipped.
                    if (x > start)
                        region.Union(new Rectangle(start, y, x - start, 1));
                }
            }
            return region;
        }

        /// <summary>
        /// The timer and fonts belong to the popup; the bitmaps come from the caller and are not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Timer.Dispose();
                m_TitleFont.Dispose();
                m_ContentFont.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
