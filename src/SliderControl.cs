/*
 * Draws a horizontal slider itself: a 3-pixel track inset 7 pixels at each end, a fill up to the
 * thumb and a 12-pixel round thumb. Pressing or dragging with the left button converts the mouse x
 * into a value. SetValue clamps that value to the range, repaints at once and raises the
 * value-changed listeners only when the value really changes. Hover, pressed and enabled state
 * pick the colours.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Threading;

public sealed class SliderControl : System.Windows.Forms.Control
{
    public SliderControl()
        : base()
    {
        // All drawing happens in OnPaint on a double buffer, and any resize repaints the whole
        // control.
        SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
    }

    #region Fields

    /// <summary>
    /// The range defaults to 0..100; the setters neither reorder the bounds nor re-clamp the
    /// current value.
    /// </summary>
    private int piMin;
    private int mcValue;
    private EventHandler OnScrollHandler;
    private bool pcOver;
    private bool pcDown;
    private int miMax = 100;

    #endregion

    #region Properties

    public int GetMinimum()
    {
        return piMin;
    }

    public void SetMinimum(int aiValue)
    {
        piMin = aiValue;
    }

    public int GetMaximum()
    {
        return miMax;
    }

    public void SetMaximum(int aiValue)
    {
        miMax = aiValue;
    }

    public int GetValue()
    {
        return mcValue;
    }

    public void SetValue(int aiValue)
    {
        // Example with range 0..100: 150 becomes 100 and -5 becomes 0; a value equal to the
        // current one does nothing, so no event fires.
        int liClamped = Math.Max(GetMinimum(), Math.Min(GetMaximum(), aiValue));
        if (mcValue != liClamped)
        {
            mcValue = liClamped;
            Invalidate();
            // Update paints immediately, so the thumb has already moved when listeners run.
            Update();
            OnScrollHandler?.Invoke(this, EventArgs.Empty);
        }
    }

    public void AddValueChangedListener(EventHandler aoValue)
    {
        // Lock-free add: if another thread swaps the delegate between the read and
        // CompareExchange, the loop retries with the newer value; removal works the same way.
        EventHandler lo_oEvent = OnScrollHandler;
        EventHandler lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            EventHandler lo_oVal = (EventHandler)Delegate.Combine(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<EventHandler>(ref OnScrollHandler, lo_oVal, lo_oTmp);
        } while (lo_oEvent != lo_oTmp);
    }

    public void RemoveValueChangedListener(EventHandler aoValue)
    {
        EventHandler lo_oEvent = OnScrollHandler;
        EventHandler lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            EventHandler lo_oVal = (EventHandler)Delegate.Remove(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<EventHandler>(ref OnScrollHandler, lo_oVal, lo_oTmp);
        } while (lo_oEvent != lo_oTmp);
    }

    #endregion

    #region protected methods

    protected override void OnMouseEnter(EventArgs e)
    {
        pcOver = true;
        Invalidate();
        base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        pcOver = false;
        // Leaving also ends the pressed look, even if the button is still held.
        pcDown = false;
        Invalidate();
        base.OnMouseLeave(e);
    }

    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
        pcDown = true;
        SetValueFromX(e.X);
        Invalidate();
        base.OnMouseDown(e);
    }

    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
        pcDown = false;
        Invalidate();
        base.OnMouseUp(e);
    }

    protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {
        // Only left-button drags move the value; a press with any button is handled in
        // OnMouseDown.
        if (e.Button == System.Windows.Forms.MouseButtons.Left)
        {
            SetValueFromX(e.X);
        }
        base.OnMouseMove(e);
    }

    private void SetValueFromX(int aiValue)
    {
        // Example: Width 114 gives a 100-pixel track from x=7 to x=107; x=57 gives 0.5 and, with
        // range 0..100, value 50. An x left of 7 gives the minimum, right of 107 the maximum, and
        // the cast truncates.
        int liTrackWidth = Width - 14;
        float lsPercent = (float)Math.Max(0, Math.Min(aiValue - 7, liTrackWidth)) / liTrackWidth;
        int liNewValue = GetMinimum() + (int)(lsPercent * (GetMaximum() - GetMinimum()));
        if (liNewValue != mcValue)
        {
            SetValue(liNewValue);
        }
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
        System.Drawing.Graphics g = e.Graphics;
        g.Clear(BackColor);

        int y = Height / 2 - 1;
        // Draw track background
        System.Drawing.Rectangle trackRect = new System.Drawing.Rectangle(7, y, Width - 14, 3);
        using (System.Drawing.SolidBrush csTrackBrush = new System.Drawing.SolidBrush(Theme.DefaultBackground))
        {
            g.FillRectangle(csTrackBrush, trackRect);
        }

        // Draw value fill
        int thumbX = GetThumbX();
        // The fill spans from the left inset to the thumb centre, so it is empty at the minimum.
        int fillWidth = ((thumbX) - 7);

        System.Drawing.Rectangle fillRect = new System.Drawing.Rectangle(7, y, fillWidth, 3);

        // Fill
        System.Drawing.Color lsFillColor = pcDown ? Theme.BorderDeep : (pcOver ? Theme.BorderMedium : Theme.BorderLight);
        // Thumb
        System.Drawing.Color lsThumbColor = pcDown ? Theme.ActiveBorderDeep : (pcOver ? Theme.ActiveBorderMedium : Theme.ActiveBorderLight);

        // A disabled slider uses one colour for fill and thumb, ignoring hover and press.
        if (!this.Enabled)
        {
            lsFillColor = Theme.LightBorder;
            lsThumbColor = Theme.LightBorder;
        }

        using (System.Drawing.SolidBrush csFillBrush = new System.Drawing.SolidBrush(lsFillColor))
        {
            g.FillRectangle(csFillBrush, fillRect);
        }

        // Set after the rectangles are drawn, so only the thumb ellipse is smoothed.
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

        // Draw thumb
        System.Drawing.Rectangle thumbRect = new System.Drawing.Rectangle(thumbX - 6, (Height / 2) - 6, 12, 12);
        using (System.Drawing.SolidBrush csThumbBrush = new System.Drawing.SolidBrush(lsThumbColor))
        {
            g.FillEllipse(csThumbBrush, thumbRect);
        }
    }

    #endregion


    #region public methods

    public int GetThumbX()
    {
        float lsPercent = 0;
        // Inverse of SetValueFromX: value 50 in 0..100 on Width 114 gives 7 + 50 = 57.
        lsPercent = (float)(GetValue() - GetMinimum()) / (float)(GetMaximum() - GetMinimum());
        return 7 + (int)(lsPercent * (Width - 14));
    }

    /// <summary>
    /// Same mapping as SetValueFromX, but it returns the value without changing the slider.
    /// </summary>
    public int GetValueAtX (int X)
    {
        int liTrackWidth = Width - 14;
        float lsPercent = (float)Math.Max(0, Math.Min(X - 7, liTrackWidth)) / liTrackWidth;
        return GetMinimum() + (int)(lsPercent * (GetMaximum() - GetMinimum()));
    }

    #endregion
}
