/*
 * Gives a ListBox that paints its own rows with theme colours and sizes its horizontal scrollbar
 * to the widest item. The constructor switches to fixed owner drawing and creates one brush per
 * colour; OnDrawItem uses them on each repaint and Dispose releases them. Each row is drawn into
 * an off-screen buffer and then copied onto the control with a GDI BitBlt. The scroll width is
 * recalculated whenever the font or the selection changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class OwnerDrawListBox : ListBox
{
    /// <summary>
    /// Selected rows use this brush and the selected text colour; all other rows are filled with
    /// the back colour brush.
    /// </summary>
    Brush _selectedBackColorBrush;
    Brush _selectedForeColorBrush;
    Brush _backColorBrush;
    Brush _enabledForeColorBrush;
    Brush _disabledForeColorBrush;

    StringFormat _stringFormat = new StringFormat();

    /// <summary>
    /// All five brushes are created here and freed only in Dispose(true), so they live as long as
    /// the control.
    /// </summary>
    public OwnerDrawListBox()
    {
        Color back = Theme.LightSurface;

        // Fixed owner drawing makes every row the same height and routes all painting through
        // OnDrawItem.
        DrawMode = DrawMode.OwnerDrawFixed;

        this.BackColor = back;
        HorizontalScrollbar = true;
        BorderStyle = BorderStyle.None;

        _selectedBackColorBrush = new SolidBrush(Theme.SelectionBackground);
        _selectedForeColorBrush = new SolidBrush(Theme.SelectionText);
        _backColorBrush = new SolidBrush(back);
        _disabledForeColorBrush = new SolidBrush(Theme.SubtleText);
        _enabledForeColorBrush = new SolidBrush(Theme.Ink);

        _stringFormat.LineAlignment = StringAlignment.Center;
        _stringFormat.FormatFlags = StringFormatFlags.NoWrap;
        _stringFormat.Trimming = StringTrimming.None;
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        // An index outside Items can arrive, for example -1 while the list is empty, and would
        // make Items[e.Index] throw.
        if (e.Index < 0 || e.Index >= Items.Count)
            return;

        //https://stackoverflow.com/a/39712255
        BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;

        // The x of 6 gives a left margin before the text, and the y of -1 shifts the row up by one
        // pixel.
        Rectangle rect = new Rectangle(6, -1, e.Bounds.Width, e.Bounds.Height);

        // Drawing goes to a buffer first so that the row shows up in one copy and does not
        // flicker.
        using (BufferedGraphics bufferedGraphics = currentContext.Allocate(e.Graphics, rect))
        {
            Graphics g = bufferedGraphics.Graphics;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            g.FillRectangle((e.State & DrawItemState.Selected) == DrawItemState.Selected ? _selectedBackColorBrush : _backColorBrush, rect);

            // Formatting with "{0}" turns a null item into an empty string rather than throwing.
            var text = string.Format("{0}", Items[e.Index]) ?? string.Empty;
            // Selected is checked before Disabled, so a row that is both selected and disabled
            // gets the selection text colour.
            var color = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? ((SolidBrush)_selectedForeColorBrush).Color : (e.State & DrawItemState.Disabled) == DrawItemState.Disabled ? ((SolidBrush)_disabledForeColorBrush).Color : ((SolidBrush)_enabledForeColorBrush).Color;

            TextRenderer.DrawText(g, text, e.Font, rect, color, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);

            // The finished buffer is copied from its origin onto the row's real bounds on the
            // control's surface.
            NativeMethods.BitBlt(e.Graphics, e.Bounds, g, new Point(0, 0));
        }
    }

    /// <summary>
    /// Set the correct horizontal bar since ListBox does not follow the font size preference.
    /// </summary>
    private void UpdateHorizontalBar()
    {
        // The result starts at 0, so an empty list gives an extent of 4.
        int hScroll = 0;
        using (Graphics g = this.CreateGraphics())
        {
            foreach (var item in Items)
            {
                // The unbounded width together with NoPadding measures each item on a single line,
                // the same way OnDrawItem draws it.
                int _width = TextRenderer.MeasureText(string.Format("{0}", item), this.Font, new Size(int.MaxValue, 0), TextFormatFlags.NoPadding).Width;
                if (_width > hScroll)
                {
                    hScroll = _width;
                }
            }
        }
        HorizontalExtent = hScroll + 4; //add padding
    }

    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        UpdateHorizontalBar();
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
        base.OnSelectedIndexChanged(e);
        UpdateHorizontalBar();
    }

    /// <summary>
    /// Brushes and the string format are freed only when disposing is true, that is, on an explicit
    /// Dispose and not from the finalizer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _stringFormat.Dispose();
            _selectedBackColorBrush.Dispose();
            _selectedForeColorBrush.Dispose();
            _backColorBrush.Dispose();
            _disabledForeColorBrush.Dispose();
            _enabledForeColorBrush.Dispose();
        }
        base.Dispose(disposing);
    }

    public static partial class NativeMethods
    {
        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "BitBlt", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop);

        /// <summary>
        /// Copies the source graphics, from sourceLocation, onto bounds of the target (SRCCOPY).
        /// </summary>
        public static bool BitBlt(Graphics target, Rectangle bounds, Graphics source, Point sourceLocation)
        {
            // Both device contexts stay locked until ReleaseHdc, so the finally block releases
            // them even if the copy throws.
            IntPtr hdcDest = target.GetHdc();
            IntPtr hdcSrc = source.GetHdc();
            try
            {
                return BitBlt(hdcDest, bounds.X, bounds.Y, bounds.Width, bounds.Height, hdcSrc, sourceLocation.X, sourceLocation.Y, 0x00CC0020);
            }
            finally
            {
                source.ReleaseHdc(hdcSrc);
                target.ReleaseHdc(hdcDest);
            }
        }
    }
}
