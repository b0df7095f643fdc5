/*
 * Draws a radio button entirely in its own paint handler: a filled circle at the left edge, a
 * smaller dot inside it when checked, and the text to its right. The mouse handlers only set two
 * flags and request a repaint, and OnPaint reads those flags and the four colours to decide what
 * to draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Flat radio button drawn completely by hand, with circle colours settable per state.
/// </summary>
public sealed class ColorRadioButton : System.Windows.Forms.RadioButton
{
	private bool _MouseIsOver = false;
	/// <summary>
	/// Set by mouse down and cleared by mouse up; while true, OnPaint uses the pressed colour even
	/// when the mouse is also over the control.
	/// </summary>
	private bool _MouseIsDown = false;

	private Color _NormalBackColor = Color.White;
	private Color _HoverBackColor = Color.LightGray;
	private Color _PressedBackColor = Color.Gray;
	private Color _CheckedColor = Color.Black;

	public ColorRadioButton()
	{
		// With these styles the control paints all of itself in OnPaint, with no separate
		// background erase, and repaints fully on every size change.
		this.SetStyle(
			ControlStyles.UserPaint |
			ControlStyles.AllPaintingInWmPaint |
			ControlStyles.OptimizedDoubleBuffer |
			ControlStyles.ResizeRedraw, true);

		this.FlatStyle = FlatStyle.Flat;
		this.FlatAppearance.BorderSize = 0;
	}

	public void SetNormalBackColor(Color value) { this._NormalBackColor = value; }
	public void SetHoverBackColor(Color value) { this._HoverBackColor = value; }
	public void SetPressedBackColor(Color value) { this._PressedBackColor = value; }
	/// <summary>
	/// The setters only store the colour, and it appears on the next repaint, such as the one any
	/// mouse event below requests.
	/// </summary>
	public void SetCheckedColor(Color value) { this._CheckedColor = value; }

	protected override void OnMouseEnter(EventArgs _Args)
	{
		base.OnMouseEnter(_Args);
		this._MouseIsOver = true;
		this.Invalidate();
	}

	protected override void OnMouseLeave(EventArgs _Args)
	{
		base.OnMouseLeave(_Args);
		this._MouseIsOver = false;
		this.Invalidate();
	}

	protected override void OnMouseDown(MouseEventArgs _Args)
	{
		base.OnMouseDown(_Args);
		this._MouseIsDown = true;
		this.Invalidate();
	}

	protected override void OnMouseUp(MouseEventArgs _Args)
	{
		base.OnMouseUp(_Args);
		this._MouseIsDown = false;
		this.Invalidate();
	}

	protected override void OnPaint(PaintEventArgs _Args)
	{
		base.OnPaint(_Args);

		Graphics g = _Args.Graphics;
		// Clearing after the base paint covers whatever it drew, so only the shapes below remain.
		g.Clear(this.BackColor);

		// A 16 px circle; the extra 1 px moves it just below true centre.
		int circleSize = 16;

		// Vertically centered circle bounds.
		int circleY = (this.Height - circleSize) / 2 + 1;
		// Example: with Height 24, circleY is (24 - 16) / 2 + 1 = 5, so the circle spans y 5 to
		// 21.
		Rectangle circleRect = new Rectangle(
			0, circleY, circleSize, circleSize);

		// Interpolation on for AA.
		g.SmoothingMode = SmoothingMode.AntiAlias;

		// Circle background color.
		Color circleColor;
		if (_MouseIsDown) circleColor = this._PressedBackColor;
		else if (_MouseIsOver) circleColor = this._HoverBackColor;
		else circleColor = this._NormalBackColor;

		using (Brush backgroundBrush = new SolidBrush(circleColor)) {
			g.FillEllipse(backgroundBrush, circleRect);
		}

		// If checked, draw a dot inside the circle, inset 4 px.
		if (this.Checked) {
			// Inflating by -4 on each side leaves an 8 px dot; for that circle it spans x 4 to 12
			// and y 9 to 17.
			Rectangle dotRect = Rectangle.Inflate(circleRect, -4, -4);
			using (Brush dotBrush = new SolidBrush(this._CheckedColor)) {
				g.FillEllipse(dotBrush, dotRect);
			}
		}

		// Text bounds.
		Rectangle textRect = new Rectangle(
			circleSize + 8, 0, this.Width - circleSize - 4, this.Height);
		System.Windows.Forms.TextRenderer.DrawText(
			g, this.Text, this.Font, textRect,
			this.ForeColor,
			TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
	}
}
