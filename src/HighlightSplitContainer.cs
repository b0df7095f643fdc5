/*
 * A SplitContainer that fills its splitter bar with a dark gray while the user drags it. The
 * constructor turns on user painting and double buffering for the container and for both panels.
 * SplitterMoving sets _splitterMoving and invalidates the splitter strip, OnPaint fills that strip
 * while the flag is set, and SplitterMoved clears the flag and invalidates again so the fill is
 * painted over.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class HighlightSplitContainer : SplitContainer
{
    private bool _splitterMoving;

    public HighlightSplitContainer()
    {
        // UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint with no separate
        // background erase, and with double buffering this keeps the strip from flickering while
        // it is repainted.
        this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        // Make inner panels also paint from our pipeline
        typeof(Control).GetMethod("SetStyle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(Panel1, new object[] { ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true });
        // SetStyle is protected on Control, so it is reached by reflection to set the same styles
        // on Panel2; the null-conditional skips the call if the lookup returns null.
        typeof(Control).GetMethod("SetStyle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.Invoke(Panel2, new object[] { ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true });
        // Hook splitter events so we can paint the SplitterRectangle in the highlight color
        SplitterMoving += HighlightSplitContainer_SplitterMoving;
        SplitterMoved += HighlightSplitContainer_SplitterMoved;
    }

    private void HighlightSplitContainer_SplitterMoving(object sender, EventArgs e)
    {
        _splitterMoving = true;
        Invalidate(SplitterRectangle);
    }

    private void HighlightSplitContainer_SplitterMoved(object sender, EventArgs e)
    {
        _splitterMoving = false;
        Invalidate(SplitterRectangle);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (_splitterMoving == true)
        {
            // Fill the splitter rectangle with the highlight color while dragging
            Rectangle r = new Rectangle(SplitterRectangle.X, SplitterRectangle.Y + 1, SplitterRectangle.Width, SplitterRectangle.Height - 2);
            // The fill is one pixel shorter at each end: a splitter at Y=100 with height 4 is
            // filled from Y=101 with height 2.
            using (Brush b = new SolidBrush(UiHelpers.DarkGrayColor))
            {
                e.Graphics.FillRectangle(b, r);
            }
        }
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            SplitterMoving -= HighlightSplitContainer_SplitterMoving;
            SplitterMoved -= HighlightSplitContainer_SplitterMoved;
        }
        base.Dispose(disposing);
    }
}
