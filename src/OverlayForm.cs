using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Borderless top-most form that paints a half-transparent gray rectangle over the screen;
/// everything else is see-through.
/// </summary>
public sealed class OverlayForm : Form
{
    public Rectangle overlayBounds = Rectangle.Empty;

    public OverlayForm()
    {
        this.FormBorderStyle = FormBorderStyle.None;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.Manual;
        // The back color matches TransparencyKey, so any area left unpainted is fully transparent
        // and passes mouse clicks through.
        this.BackColor = Color.Magenta;
        this.TransparencyKey = Color.Magenta;
        this.TopMost = true;
        // The form's opacity makes the gray half-transparent: an alpha brush would blend with the
        // magenta back color and no longer match the key.
        this.Opacity = 0.50;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        // An empty rectangle means nothing is drawn.
        if (overlayBounds != Rectangle.Empty)
        {
            Brush brush = new SolidBrush(Color.DarkGray);
            try
            {
                e.Graphics.FillRectangle(brush, overlayBounds);
            }
            finally
            {
                brush.Dispose();
            }
        }
    }
}
