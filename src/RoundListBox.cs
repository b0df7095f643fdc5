/*
 * An owner-drawn ListBox whose row text comes from TimingCalculator's entries by index, not from
 * Items, which only set the row count. Each row is painted into an off-screen buffer and copied to
 * the screen with GDI BitBlt. The brushes and string format are made once in the constructor and
 * freed in Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

public sealed partial class RoundListBox : ListBox
{
    public RoundListBox()
    {
        Color dark = Theme.LightSurface;
        this.DrawMode = DrawMode.OwnerDrawFixed;
        this.BackColor = dark;

        blueBrush = new SolidBrush(Theme.SelectionBackground);
        darkBrush = new SolidBrush(dark);
        grayBrush = new SolidBrush(Color.Gray);
        blackBrush = new SolidBrush(Color.Black);

        format.LineAlignment = StringAlignment.Center;
        format.FormatFlags = StringFormatFlags.NoWrap;
        format.Trimming = StringTrimming.None;
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        // WinForms can call OnDrawItem with an index of -1 when the list is empty, so out-of-range
        // rows are skipped.
        if (e.Index < 0 || e.Index >= Items.Count) return;

        BufferedGraphicsContext context = BufferedGraphicsManager.Current;

        // The buffer has its own coordinates starting at 0,0, so the row is drawn at the origin
        // and later copied to e.Bounds.
        Rectangle bounds = new Rectangle(0, 0, e.Bounds.Width, e.Bounds.Height);
        using (BufferedGraphics buffered = context.Allocate(e.Graphics, bounds))
        {
            Graphics graphics = buffered.Graphics;
            graphics.TextRenderingHint = TextRenderingHint.SystemDefault;
            graphics.FillRectangle((e.State & DrawItemState.Selected) == DrawItemState.Selected ? blueBrush : darkBrush, bounds);

            string splitText = "";
            // Items and the entry list can differ in length; a row with no matching entry is drawn
            // with an empty string.
            if (e.Index >= 0 && e.Index <= TimingCalculator.GetInstance().GetEntries().Count - 1)
            {
                // A null entry gives only the prefix, because concatenating null adds nothing.
                splitText = StringResources.DecodeString(633375726) + TimingCalculator.GetInstance().GetEntries()[e.Index]?.Label;
            }

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                graphics.DrawString(splitText, e.Font, SystemBrushes.HighlightText, bounds, format);
            }
            else
            {
                graphics.DrawString(splitText, e.Font, (e.State & DrawItemState.Disabled) == DrawItemState.Disabled ? grayBrush : blackBrush, bounds, format);
            }

            // The buffer's content is copied directly onto the row's area of the real surface.
            RoundListBox.GdiInterop.BitBlt(e.Graphics, e.Bounds, graphics, new Point(0, 0));
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            format.Dispose();
            blueBrush.Dispose();
            darkBrush.Dispose();
            grayBrush.Dispose();
            blackBrush.Dispose();
        }

        base.Dispose(disposing);
    }

    public static partial class GdiInterop
    {
        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "BitBlt", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern bool BitBlt(IntPtr hdc, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYsrc, uint dwRop);

        /// <summary>
        /// Copies the source graphics, from sourceLocation, onto bounds of the target (SRCCOPY).
        /// </summary>
        public static bool BitBlt(Graphics target, Rectangle bounds, Graphics source, Point sourceLocation)
        {
            // GDI+ can't draw on a Graphics while its HDC is held, so both HDCs are released in
            // finally, even if BitBlt fails.
            IntPtr hdc = target.GetHdc();
            IntPtr hdcSrc = source.GetHdc();
            try
            {
                return BitBlt(hdc, bounds.X, bounds.Y, bounds.Width, bounds.Height, hdcSrc, sourceLocation.X, sourceLocation.Y, 0x00CC0020);
            }
            finally
            {
                source.ReleaseHdc(hdcSrc);
                target.ReleaseHdc(hdc);
            }
        }
    }

    private Brush blueBrush;
    private Brush darkBrush;
    private Brush grayBrush;
    private Brush blackBrush;
    private StringFormat format = new StringFormat();
}
