/*
 * A numeric up/down control: a borderless TextBox on the left and a strip on the right drawn as
 * two chevron buttons. SetValue clamps to the minimum and maximum, writes the text in N format
 * with the set decimal places, and raises ValueChanged when the value changes. Pressing an arrow
 * steps once by the increment, then a 250 ms timer repeats the step while the button is held. When
 * no button is pressed, mouse moves track which arrow is hovered to pick its color. Typed text
 * changes the value at once but is rewritten only on Return.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class NumericSpinner : Panel
{
    private TextBox _textBox;
    /// <summary>
    /// Area of both arrow buttons, set by OnLayout; the mouse handlers hit-test it and OnPaint
    /// splits it into halves.
    /// </summary>
    private Rectangle _drawingRect;
    private bool _topMouseIsPressed;
    private bool _bottomMouseIsPressed;
    private bool _topIsHovered;
    private bool _bottomIsHovered;
    private System.Windows.Forms.Timer _timer;
    /// <summary>
    /// Stays true after the pointer is dragged off the arrows, so hover tracking stays suspended
    /// until MouseUp or Leave.
    /// </summary>
    private bool _mouseIsPressed;
    private decimal _value;
    private int _decimals;
    private decimal _min;
    /// <summary>
    /// A plain delegate field rather than an event, so subscribers are added and removed only
    /// through AddValueChanged and RemoveValueChanged.
    /// </summary>
    private EventHandler ValueChanged;
    private decimal _max = 100m;
    private decimal _increment = 1m;

    private enum ArrowDirection
    {
        Up,
        Down
    }

    /// <summary>
    /// The closing SetValue(_min) finds _value already equal to _min, so it raises no ValueChanged
    /// and only writes the formatted text, e.g. "0" with zero decimals.
    /// </summary>
    public NumericSpinner()
    {
        this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        BorderStyle = BorderStyle.None;
        _textBox = new TextBox() { BorderStyle = BorderStyle.None, ForeColor = Theme.TextColor, BackColor = Theme.ButtonBackground, TextAlign = HorizontalAlignment.Left, TabStop = false };
        _textBox.TextChanged += _textBox_TextChanged;
        _textBox.KeyDown += _textBox_KeyDown;
        Controls.Add(_textBox);
        this.MouseClick += NumericSpinner_MouseClick;
        this.MouseDown += NumericSpinner_MouseDown;
        this.MouseUp += NumericSpinner_MouseUp;
        this.MouseMove += NumericSpinner_MouseMove;
        this.MouseLeave += NumericSpinner_MouseLeave;
        this.Leave += NumericSpinner_Leave;
        _timer = new System.Windows.Forms.Timer() { Interval = 250 };
        _timer.Tick += Timer_Tick;

        // Init to defaults.
        SetValue(_min);
    }

    /// <summary>
    /// Only the getter is overridden, so OnPaint's Clear always uses the theme background whatever
    /// is assigned.
    /// </summary>
    public override Color BackColor
    {
        get
        {
            return Theme.ButtonBackground;
        }
    }

    public override Color ForeColor
    {
        get
        {
            return Theme.TextColor;
        }
    }

    private Padding GetPadding() => Theme.ItemMargin;

    /// <summary>
    /// Typed text is left as it is, so partial input can be completed; the value follows it within
    /// the limits, and Return shows the value as kept.
    /// </summary>
    private void _textBox_TextChanged(object sender, EventArgs e)
    {
        // The value is clamped but the text is not rewritten: with a maximum of 100, typing "150"
        // sets the value to 100 while "150" stays visible. Text that does not parse leaves the
        // value as it was.
        if (decimal.TryParse(_textBox.Text, out decimal newValue))
        {
            newValue = Math.Max(GetMinimum(), Math.Min(GetMaximum(), newValue));
            if (_value != newValue)
            {
                _value = newValue;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    private void _textBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            RecalculateValue();
        }
    }

    private void NumericSpinner_MouseClick(object sender, MouseEventArgs e) => _textBox.Focus();

    private void NumericSpinner_MouseDown(object sender, MouseEventArgs e)
    {
        // The strip is split at its vertical midpoint: with Top 3 and Height 20, middle is 13, so
        // Y=12 presses up and Y=13 presses down. The first step runs at once and the timer repeats
        // it.
        if (_drawingRect.Contains(e.Location) == true)
        {
            int middle = _drawingRect.Top + _drawingRect.Height / 2;
            if (e.Y < middle)
            {
                _topMouseIsPressed = true;
            }

            else
            {
                _bottomMouseIsPressed = true;
            }

            _mouseIsPressed = true;
            UpdateValueFromArrows();
            _timer.Start();
            Invalidate();
        }
    }

    private void NumericSpinner_MouseUp(object sender, MouseEventArgs e)
    {
        _topMouseIsPressed = _bottomMouseIsPressed = _mouseIsPressed = false;
        _timer.Stop();
        Invalidate();
    }

    private void NumericSpinner_MouseMove(object sender, MouseEventArgs e)
    {
        // Hover is tracked only while no button is held, and the control repaints only when a
        // hover flag actually changes.
        if (_mouseIsPressed == false)
        {
            int middle = _drawingRect.Top + _drawingRect.Height / 2;
            bool originalTopIsHovered = _topIsHovered;
            bool originalBottomIsHovered = _bottomIsHovered;
            if (_drawingRect.Contains(e.Location))
            {
                _topIsHovered = e.Y < middle;
                _bottomIsHovered = !_topIsHovered;
            }

            else
            {
                _topIsHovered = _bottomIsHovered = false;
            }

            if (originalTopIsHovered != _topIsHovered || originalBottomIsHovered != _bottomIsHovered)
            {
                Invalidate();
            }
        }

        else
        {
            // If dragging the mouse off of the up/down buttons, then stop updating the value.
            if (_drawingRect.Contains(e.Location) == false)
            {
                // Stepping stops, and moving back over the arrows does not resume it, because this
                // branch only clears flags; a new press is needed.
                _topMouseIsPressed = _bottomMouseIsPressed = false;
                _timer.Stop();
                Invalidate();
            }
        }

    }

    private void NumericSpinner_MouseLeave(object sender, EventArgs e)
    {
        if ((_topIsHovered == true) || (_bottomIsHovered == true))
        {
            _topIsHovered = _bottomIsHovered = false;
            Invalidate();
        }
    }

    /// <summary>
    /// Losing focus clears only _mouseIsPressed, which is enough to make Timer_Tick stop stepping.
    /// </summary>
    private void NumericSpinner_Leave(object sender, EventArgs e) => _mouseIsPressed = false;

    private void Timer_Tick(object sender, EventArgs e)
    {
        if (_mouseIsPressed == true)
        {
            // Forget watching for mouse events. Just update the value.
            UpdateValueFromArrows();
        }
    }

    /// <summary>
    /// Each step is clamped: value 99.5, increment 1, maximum 100 gives 100. The caret is then put
    /// at the end of the rewritten text.
    /// </summary>
    private void UpdateValueFromArrows()
    {
        if (_topMouseIsPressed == true)
        {
            SetValue(Math.Min(GetValue() + GetIncrement(), GetMaximum()));
        }

        else if (_bottomMouseIsPressed == true)
        {
            SetValue(Math.Max(GetValue() - GetIncrement(), GetMinimum()));
        }

        _textBox.SelectionStart = _textBox.Text.Length;
        _textBox.SelectionLength = 0;
    }

    private void RecalculateValue()
    {
        // Ignore if empty or infinite
        if (string.IsNullOrWhiteSpace(_textBox.Text) || _textBox.Text == "∞")
        {
            return;
        }

        // SetValue rewrites the text even when the value is unchanged, so a clamped "150" shows as
        // "100". The value itself is not rounded: "7.456" with two decimals keeps 7.456 but shows
        // "7.46".
        if (decimal.TryParse(_textBox.Text, out decimal newValue))
        {
            newValue = Math.Max(GetMinimum(), Math.Min(GetMaximum(), newValue));
            SetValue(newValue);
        }

        else
        {
            _textBox.Text = GetValue().ToString($"N{GetDecimalPlaces()}");
            _textBox.SelectionStart = _textBox.Text.Length;
        }
    }

    /// <summary>
    /// With padding 3 on every side and a 120 by 26 control, the text box is 98 wide and the arrow
    /// strip starts at X=101, 20 wide and 20 tall. The strip is 4 pixels wider than the 16
    /// reserved, so it reaches into the right padding. The text box is centered vertically and
    /// shifted down one pixel.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
        base.OnLayout(e);
        Padding p = GetPadding();
        int left = p.Left, top = p.Top;
        int right = p.Right, bottom = p.Bottom;

        int drawingRectWidth = 16;
        int controlWidth = Width - left - right;
        int controlHeight = Height - top - bottom;
        int _textBoxWidth = Math.Max(0, controlWidth - drawingRectWidth);
        int _textBoxHeight = _textBox.PreferredHeight; // authoritative single-line height
        int _textBoxY = top + (controlHeight - _textBoxHeight) / 2 + 1;

        _textBox.Location = new Point(left, _textBoxY);
        _textBox.Size = new Size(_textBoxWidth, _textBoxHeight);
        _drawingRect = new Rectangle(left + _textBoxWidth, top, drawingRectWidth + 4, controlHeight);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Graphics g = e.Graphics;
        g.Clear(BackColor);
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        // Colors
        Color topArrowColor = !Enabled ? Theme.LightBorder : _topMouseIsPressed ? Theme.DeepGray : _topIsHovered ? Theme.DeepMidGray : Theme.MidGray;
        Color bottomArrowColor = !Enabled ? Theme.LightBorder : _bottomMouseIsPressed ? Theme.DeepGray : _bottomIsHovered ? Theme.DeepMidGray : Theme.MidGray;
        // Separate rectangles for up and down buttons
        Rectangle topRect = new Rectangle(_drawingRect.Left, _drawingRect.Top, _drawingRect.Width, _drawingRect.Height / 2);
        // The lower button starts 2 pixels below the midpoint: with Top 3 and Height 20, the top
        // button covers 3 to 13 and the bottom button starts at 15, with each 10 tall.
        Rectangle bottomRect = new Rectangle(_drawingRect.Left, 2 + _drawingRect.Top + _drawingRect.Height / 2, _drawingRect.Width, _drawingRect.Height / 2);
        DrawUpDownButton(g, topRect, topArrowColor, ArrowDirection.Up, _topMouseIsPressed, _topIsHovered);
        DrawUpDownButton(g, bottomRect, bottomArrowColor, ArrowDirection.Down, _bottomMouseIsPressed, _bottomIsHovered);
    }

    /// <summary>
    /// Draws two lines meeting at a tip to form a chevron 8 pixels wide and 4 tall, centered in
    /// rect. For Up the tip is above the two ends, and for Down it is below them.
    /// </summary>
    private void DrawUpDownButton(Graphics g, Rectangle rect, Color arrowColor, ArrowDirection dir, bool pressed, bool hovered)
    {
        using (Pen pen = new Pen(arrowColor, 1.6f))
        {
            pen.StartCap = pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            // Proportions
            int centerX = rect.Left + rect.Width / 2;
            int centerY = rect.Top + rect.Height / 2;
            int hw = 4; // half-width
            int hh = 2; // half-height
            Point tip;
            Point a;
            Point b;
            if (dir == ArrowDirection.Up)
            {
                a = new Point(centerX - hw, centerY + hh);
                tip = new Point(centerX, centerY - hh);
                b = new Point(centerX + hw, centerY + hh);
            }

            else
            {
                a = new Point(centerX - hw, centerY - hh);
                tip = new Point(centerX, centerY + hh);
                b = new Point(centerX + hw, centerY - hh);
            }

            // Tiny chevron
            g.DrawLine(pen, a, tip);
            g.DrawLine(pen, b, tip);
        }
    }

    /// <summary>
    /// Format N adds group separators, e.g. 1234 with two decimals gives "1,234.00" under a culture
    /// that uses commas. decimal.TryParse accepts thousands separators, so the text parses back to
    /// the same value.
    /// </summary>
    private void RecalculateTextBoxText() => _textBox.Text = GetValue().ToString($"N{GetDecimalPlaces()}");

    /// <summary>
    /// The height is one measured line of "0" in the current font, rounded up, plus the vertical
    /// padding; the width is at least 80.
    /// </summary>
    public override Size GetPreferredSize(Size proposedSize)
    {
        // Measure natural height of 1 line + our padding
        int oneLineHeight;
        Size sz;
        using (Graphics g = CreateGraphics())
        {
            oneLineHeight = (int)Math.Ceiling(g.MeasureString("0", Font).Height);
            sz = new Size(Math.Max(80, proposedSize.Width), oneLineHeight + GetPadding().Vertical);
        }

        return sz;
    }

    /// <summary>
    /// Every bounds change, including ones from docking or anchoring, gets the preferred height in
    /// place of the requested one, so the control keeps its one-line height while the width passes
    /// through.
    /// </summary>
    protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
    {
        // If the parent requested a wrong height (many panels stretch), lock to our preferred.
        int preferredHeight = GetPreferredSize(new Size(width, height)).Height;
        base.SetBoundsCore(x, y, width, preferredHeight, specified & ~BoundsSpecified.Height);
    }

    public decimal GetMinimum() => _min;

    /// <summary>
    /// _value is raised to the new minimum directly, not through SetValue, so no ValueChanged is
    /// raised: a value of 3 with a new minimum of 5 becomes 5 silently. The same holds for
    /// SetMaximum.
    /// </summary>
    public void SetMinimum(decimal value)
    {
        _min = value;
        _value = Math.Max(_value, _min);
        RecalculateTextBoxText();
    }

    public decimal GetMaximum() => _max;

    public void SetMaximum(decimal value)
    {
        _max = value;
        _value = Math.Min(_value, _max);
        RecalculateTextBoxText();
    }

    public decimal GetValue() => _value;

    /// <summary>
    /// Both branches rewrite the text, so calling it with the current value still replaces edited
    /// text with the kept value.
    /// </summary>
    public void SetValue(decimal value)
    {
        decimal clamped = Math.Max(GetMinimum(), Math.Min(GetMaximum(), value));
        if (_value != clamped)
        {
            _value = clamped;
            RecalculateTextBoxText();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        else
        {
            RecalculateTextBoxText();
        }
    }

    public int GetDecimalPlaces() => _decimals;

    /// <summary>
    /// Only the display changes; the stored value is not rounded.
    /// </summary>
    public void SetDecimalPlaces(int value)
    {
        _decimals = value;
        RecalculateTextBoxText();
    }

    public decimal GetIncrement() => _increment;

    public void SetIncrement(decimal value)
    {
        _increment = value;
    }

    /// <summary>
    /// We need to implement this manually because the TextBox's ReadOnly property is not exposed.
    /// </summary>
    public bool GetReadOnly() => _textBox.ReadOnly;

    /// <summary>
    /// Only typing is blocked; the arrow buttons still change the value.
    /// </summary>
    public void SetReadOnly(bool readOnly) => _textBox.ReadOnly = readOnly;


    public override Font Font
    {
        get
        {
            return base.Font;
        }

        // The text box gets the same font, and layout reruns because the text box's
        // PreferredHeight depends on it.
        set
        {
            base.Font = value;
            _textBox.Font = value;
            PerformLayout(); // To trigger layout recalculations
        }
    }

    public void AddValueChanged(EventHandler handler)
    {
        // Combines the handler with the delegate last read and swaps the result in only if the
        // field still holds that delegate; otherwise it retries with the delegate CompareExchange
        // returned. Adding the same handler twice makes it run twice per change.
        EventHandler _handler = ValueChanged;
        EventHandler _original;
        do
        {
            _original = _handler;
            EventHandler _update = (EventHandler)Delegate.Combine(_original, handler);
            _handler = System.Threading.Interlocked.CompareExchange(ref ValueChanged, _update, _original);
        }
        while ((object)_handler != (object)_original);
    }

    public void RemoveValueChanged(EventHandler handler)
    {
        // Uses the same retry loop; Delegate.Remove drops the last matching occurrence and leaves
        // the list unchanged if the handler is not in it.
        EventHandler _handler = ValueChanged;
        EventHandler _original;
        do
        {
            _original = _handler;
            EventHandler _update = (EventHandler)Delegate.Remove(_original, handler);
            _handler = System.Threading.Interlocked.CompareExchange(ref ValueChanged, _update, _original);
        }
        while ((object)_handler != (object)_original);
    }

    public void FocusText() => _textBox?.Focus();

    protected override void Dispose(bool disposing)
    {
        // The timer is unhooked and stopped before it is disposed so no Tick runs during teardown,
        // and the text box leaves Controls before it is disposed.
        if (disposing)
        {
            // Dispose managed resources.

            // Unsubscribe event handlers first
            _timer.Tick -= Timer_Tick;

            // Stop and dispose the Timer
            _timer?.Stop();
            _timer?.Dispose();

            // Unsubscribe TextBox event handlers
            _textBox.TextChanged -= _textBox_TextChanged;
            _textBox.KeyDown -= _textBox_KeyDown;

            // Unsubscribe custom mouse and leave event handlers
            this.MouseClick -= NumericSpinner_MouseClick;
            this.MouseDown -= NumericSpinner_MouseDown;
            this.MouseUp -= NumericSpinner_MouseUp;
            this.MouseMove -= NumericSpinner_MouseMove;
            this.MouseLeave -= NumericSpinner_MouseLeave;
            this.Leave -= NumericSpinner_Leave;

            // Remove controls from the Controls collection
            if (_textBox != null)
            {
                Controls.Remove(_textBox);
            }

            // Dispose child controls
            _textBox?.Dispose();
        }

        // Call the base class's Dispose method
        base.Dispose(disposing);
    }
}
