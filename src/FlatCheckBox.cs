/*
 * Draws a flat check box entirely in OnPaint: a 16-pixel square at the left, a check mark when
 * checked, and the text beside it. The four mouse overrides set two flags and invalidate, so every
 * enter, leave, press and release repaints the square in the normal, hover or pressed color, with
 * pressed winning over hover. The colors sit in fields behind get/set methods that do not
 * invalidate, so a new color appears only at the next repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public sealed class FlatCheckBox : System.Windows.Forms.CheckBox
{
	private bool _MouseIsOver = false;
	private bool _MouseIsDown = false;

	private Color _CheckBackColor = Color.White;
	private Color _CheckHoverColor = Color.LightGray;
	private Color _CheckDownColor = Color.Gray;
	private Color _CheckSignColor = Color.Black;

	public FlatCheckBox()
	{
		// UserPaint hands all drawing to OnPaint, AllPaintingInWmPaint with double buffering keeps
		// the repaints from the mouse flags from flickering, and ResizeRedraw repaints on every
		// size change.
		this.SetStyle(
			ControlStyles.UserPaint |
			ControlStyles.AllPaintingInWmPaint |
			ControlStyles.OptimizedDoubleBuffer |
			ControlStyles.ResizeRedraw, true);

		this.FlatStyle = FlatStyle.Flat;
		this.FlatAppearance.BorderSize = 0;
	}

	public Color GetBoxBackColor() { return this._CheckBackColor; }
	public void SetBoxBackColor(Color value) { this._CheckBackColor = value; }
	public Color GetHoverBoxColor() { return this._CheckHoverColor; }
	public void SetHoverBoxColor(Color value) { this._CheckHoverColor = value; }
	public Color GetPressedBoxColor() { return this._CheckDownColor; }
	public void SetPressedBoxColor(Color value) { this._CheckDownColor = value; }
	public Color GetCheckMarkColor() { return this._CheckSignColor; }
	public void SetCheckMarkColor(Color value) { this._CheckSignColor = value; }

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
		// Clear fills the whole client area with BackColor, painting over anything the base call
		// drew.
		g.Clear(this.BackColor);

		int boxSize = 16;

		// Vertically centered box bounds.
		int boxY = (this.Height - boxSize) / 2 + 1;
		// With Height 24, boxY is (24 - 16) / 2 + 1 = 5, so the square covers rows 5 to 20.
		Rectangle boxRect = new Rectangle(
			0, boxY, boxSize, boxSize);

		// Interpolation off for pixel-perfect rendering.
		g.SmoothingMode = SmoothingMode.None;

		// Box background color.
		Color boxColor;
		if (_MouseIsDown) boxColor = this.GetPressedBoxColor();
		else if (_MouseIsOver) boxColor = this.GetHoverBoxColor();
		else boxColor = this.GetBoxBackColor();

		using (Brush backgroundBrush = new SolidBrush(boxColor)) {
			g.FillRectangle(backgroundBrush, boxRect);
		}

		// If checked, draw sign inside box.
		if (this.Checked) {
			// Interpolation on for AA.
			g.SmoothingMode = SmoothingMode.AntiAlias;

			using (Pen p = new Pen(this.GetCheckMarkColor(), 1.6f) {
				StartCap = LineCap.Round,
				EndCap = LineCap.Round
			}) {
				// For a square at y 5, the mark runs from (3, 13) down to (6, 16) and up to (12,
				// 9); every point is taken from boxRect, so the mark moves with the square.
				Point p1 = new Point(boxRect.Left + 3,        boxRect.Top + boxSize / 2);
				Point p2 = new Point(boxRect.Left + 6,        boxRect.Bottom - 5);
				Point p3 = new Point(boxRect.Right - 4,       boxRect.Top + 4);

				g.DrawLines(p, new Point[] { p1, p2, p3 });
			}
		}

		// Text bounds.
		Rectangle textRect = new Rectangle(
			boxSize + 8, 0, this.Width - boxSize - 4, this.Height);
		System.Windows.Forms.TextRenderer.DrawText(
			g, this.Text, this.Font, textRect,
			this.ForeColor,
			TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
	}
}
