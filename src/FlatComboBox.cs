/*
 * Paints a flat, borderless drop-down list: OnPaint draws the closed face with its text and a
 * chevron, and OnDrawItem paints each row of the open list. The mouse and drop-down handlers
 * update the hover, pressed and just-closed flags and the hovered row, then call Invalidate and
 * Update so the face repaints at once. While the list is open the face shows the pressed color,
 * and after it closes _justClosed holds the face at the plain background until the next mouse
 * event. All colors are read from the static Theme fields at paint time.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public sealed class FlatComboBox : System.Windows.Forms.ComboBox
{
	private int _hoveredIndex = -1;

	private bool _mouseIsOver = false;
	private bool _mouseIsDown = false;
	/// <summary>
	/// Set only by _OnDropDownClosed and cleared by every enter, leave, down, up and drop-down
	/// handler; while true, OnPaint ignores the hover and pressed colors.
	/// </summary>
	private bool _justClosed = false;

	public FlatComboBox()
	{
		this.DropDownStyle = ComboBoxStyle.DropDownList;
		this.FlatStyle = FlatStyle.Flat;
		this.SetStyle(
			ControlStyles.UserPaint |
			ControlStyles.AllPaintingInWmPaint |
			ControlStyles.OptimizedDoubleBuffer |
			ControlStyles.ResizeRedraw, true);

		// Owner drawing sends every list row through OnDrawItem.
		this.DrawMode = DrawMode.OwnerDrawVariable;

		this.MouseEnter += _OnMouseEnter;
		this.MouseDown += _OnMouseDown;
		this.MouseLeave += _OnMouseLeave;
		this.MouseUp += _OnMouseUp;

		this.DropDown += _OnDropDown;
		this.DropDownClosed += _OnDropDownClosed;
		// Mouse moves track the hovered row.
		this.MouseMove += _OnMouseMove;

		this.TabStop = false;
	}

	private void _OnMouseEnter(object _Sender, EventArgs _Args)
	{
		_justClosed = false;
		_mouseIsOver = true;
		this.Invalidate();
		// Update right after Invalidate repaints synchronously, so the new state is on screen
		// before the handler returns.
		this.Update();
	}
	private void _OnMouseLeave(object _Sender, EventArgs _Args)
	{
		_justClosed = false;
		_mouseIsOver = false;
		this.Invalidate();
		this.Update();
	}

	private void _OnMouseDown(object _Sender, MouseEventArgs _Args)
	{
		_justClosed = false;
		_mouseIsDown = true;
		this.Invalidate();
		this.Update();
	}
	private void _OnMouseUp(object _Sender, MouseEventArgs _Args)
	{
		_justClosed = false;
		_mouseIsDown = false;
		this.Invalidate();
		this.Update();
	}

	private void _OnDropDown(object _Sender, EventArgs _Args)
	{
		_justClosed = false;
		_mouseIsDown = true;
		this.Invalidate();
		this.Update();
	}
	private void _OnDropDownClosed(object _Sender, EventArgs _Args)
	{
		// OnPaint uses the plain background just after the list closes.
		_justClosed = true;
		_mouseIsDown = false;
		if (_hoveredIndex != -1) {
			_hoveredIndex = -1;
		}
		// If dropdown was closed process is done forcibly.
		Form activeForm = Form.ActiveForm;
		if (activeForm != null) {
			activeForm.ActiveControl = null;
		}
		this.Invalidate();
		this.Update();
	}

	private void _OnMouseMove(object _Sender, MouseEventArgs _Args)
	{
		if (this.DroppedDown) {

			// Detect current row in list.
			int row = _Args.Y / this.ItemHeight;

			// Mouse is over an item.
			if (row >= 0 && row < this.Items.Count) {

				// The row is Y / ItemHeight, so with ItemHeight 15 a Y of 40 gives row 2; a
				// repaint happens only when the row changes, and a row outside 0 to Items.Count -
				// 1 resets the index to -1.
				if (_hoveredIndex != row) {
					_hoveredIndex = row;
					this.Invalidate();
					this.Update();
				}

			// Mouse isn't over items but index was not reset.
			} else if (_hoveredIndex != -1) {

				_hoveredIndex = -1;
				this.Invalidate();
				this.Update();
			}
		}
	}

	/// <summary>
	/// The getter ignores any assigned value and always returns the Theme color.
	/// </summary>
	public override Color BackColor { get { return Theme.ButtonBackground; } }

	public override Color ForeColor { get { return Theme.TextColor; } }

	protected override CreateParams CreateParams
	{
		get
		{
			CreateParams cp = base.CreateParams;
			cp.Style &= ~0x800000;     // Turn off WS_BORDER.
			cp.ExStyle &= ~0x00000200; // Turn off WS_EX_CLIENTEDGE.
			return cp;
		}
	}

	protected override void OnDrawItem(DrawItemEventArgs _Args)
	{
		// Do not process the event if no item can be drawn
		// in the drop-down list.
		if (_Args.Index < 0 || _Args.Index >= this.Items.Count) {
			return;
		}

		string itemText = this.GetItemText(this.Items[_Args.Index]);

		bool _IsItemSelected = (_Args.State & DrawItemState.Selected) == DrawItemState.Selected;
		// A row counts as hovered only while the list is open.
		bool _IsItemHovered = this.DroppedDown && (_Args.Index == _hoveredIndex);

		Color backColor;

		// Selection wins over hover, and a disabled control fills every row with BackColor;
		// selected rows still get SelectionText as their text color when disabled.
		if (!this.Enabled) backColor = this.BackColor;
		else if (_IsItemSelected && _IsItemHovered) backColor = Theme.SelectionBackground;
		else if (_IsItemSelected) backColor = Theme.SelectionBackground;
		else if (_IsItemHovered) backColor = Theme.HoverBackground;
		else backColor = Theme.ButtonBackground;

		Color foreColor = this.Enabled ? this.ForeColor : Theme.DisabledTextColor;

		using (SolidBrush b = new SolidBrush(backColor)) {
			_Args.Graphics.FillRectangle(b, _Args.Bounds);
		}

		TextRenderer.DrawText(_Args.Graphics, itemText, this.Font, _Args.Bounds,
			_IsItemSelected ? Theme.SelectionText : foreColor, TextFormatFlags.VerticalCenter);
	}

	protected override void OnPaint(PaintEventArgs _Args)
	{
		base.OnPaint(_Args);

		Graphics g = _Args.Graphics;

		// Disabled shows BackColor first, then pressed wins over hover.
		Color backColor =
			!this.Enabled ? this.BackColor :
			_mouseIsDown ? Theme.PressedBackground :
			_mouseIsOver ? Theme.HoverBackground : this.BackColor;
		g.Clear(_justClosed ? this.BackColor : backColor);

		Rectangle rect = new Rectangle(
			3, 0,
			this.Width - 18, this.Height);
		TextRenderer.DrawText(g, this.Text, this.Font, rect,
			this.Enabled ? this.ForeColor : Theme.DisabledTextColor,
			TextFormatFlags.VerticalCenter);

		// With Width 120 and Height 24, the arrow bounds are (102, 8, 10, 8), whose center (107,
		// 12) gives the chevron points (104, 10), (107, 13) and (110, 10).
		Rectangle arrowRect = new Rectangle(
			this.Width - 18,
			(this.Height - 8) / 2,
			10,
			8);
		_DrawClassicArrow(g, arrowRect, this.Enabled ? this.ForeColor : Theme.DisabledTextColor);
	}

	private void _DrawClassicArrow(Graphics g, Rectangle arrowBounds, Color arrowColor)
	{
		using (Pen arrowPen = new Pen(arrowColor, 1.6f)) {
			arrowPen.StartCap = LineCap.Round;
			arrowPen.EndCap = LineCap.Round;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			int cx = arrowBounds.Left + arrowBounds.Width / 2;
			int cy = arrowBounds.Top + arrowBounds.Height / 2;
			Point p1 = new Point(cx - 3, cy - 2);
			Point p2 = new Point(cx,     cy + 1);
			Point p3 = new Point(cx + 3, cy - 2);

			g.DrawLine(arrowPen, p1, p2);
			g.DrawLine(arrowPen, p3, p2);
		}
	}

	/// <summary>
	/// Clean up any resources being used. Release unmanaged and managed resources.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Detaches every handler the constructor attached before the base class disposes the
		// control.
		if (disposing) {
			this.MouseEnter -= _OnMouseEnter;
			this.MouseLeave -= _OnMouseLeave;
			this.MouseDown -= _OnMouseDown;
			this.MouseUp -= _OnMouseUp;
			this.DropDown -= _OnDropDown;
			this.DropDownClosed -= _OnDropDownClosed;
			this.MouseMove -= _OnMouseMove;
		}
		base.Dispose(disposing);
	}
}
