using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A borderless panel that wraps one TextBox, so the padding and background frame the text area.
/// </summary>
public sealed class AutoCompleteBox : Panel
{
    #region Fields

    TextBox txtDeviceData;
    EventHandler mcEH;

    #endregion Fields

    #region Constructor

    public AutoCompleteBox() : base()
    {
        this.AutoSize = false;
        this.BorderStyle = BorderStyle.None;

        // The inner text box fills the panel, so padding set on the panel shows as an inner margin
        // around the text.
        txtDeviceData = new TextBox
        {
            BorderStyle = BorderStyle.None,
            AutoCompleteMode = AutoCompleteMode.Suggest,
            AutoCompleteSource = AutoCompleteSource.RecentlyUsedList,
            Dock = DockStyle.Fill,
            ForeColor = Color.Black,
            Text = this.Text,
            WordWrap = false,
            BackColor = UiHelpers.LightGrayColor,
            AcceptsReturn = false
        };

        this.BackColor = UiHelpers.LightGrayColor;
        this.Controls.Add(txtDeviceData);

        // Update text\ set focus
        this.MouseClick += new MouseEventHandler(TextBox_Click);
    }

    #endregion Constructor

    #region Section mcEH

    private void TextBox_Click (object ErrorProvider, MouseEventArgs e)
    {
        if (txtDeviceData != null)
        {
            txtDeviceData.Focus();
            // Puts the caret at the end of the text without selecting anything.
            txtDeviceData.SelectionStart = txtDeviceData.Text.Length;
            txtDeviceData.SelectionLength = 0;
        }
    }

    #endregion
    #region Properties

    [Category("Appearance")]
    [Browsable(true)]
    [Description("The actual text value entered by the user.")]
    public override string Text
    {
        // Forwards to the inner box. The base constructor can read Text before txtDeviceData is
        // assigned, so the getter returns an empty string while it is still null.
        get { return this.txtDeviceData?.Text ?? string.Empty; }
        set
        {
            if (this.txtDeviceData != null) { this.txtDeviceData.Text = value; }
        }
    }

    #endregion Properties

    #region public methods

    public Font GetTextFont ()
    {
        return this.txtDeviceData?.Font;
    }

    public void SetTextFont (Font aoValue)
    {
        if (this.txtDeviceData != null) { this.txtDeviceData.Font = aoValue; }
    }

    public Padding GetPadding ()
    {
        return this.Padding;

    }

    public void SetPadding (Padding aoValue)
    {
        this.Padding = aoValue;
    }

    public bool IsReadOnly()
    {
        return txtDeviceData.ReadOnly;
    }

    public void SetReadOnly (bool abValue)
    {
        this.txtDeviceData.ReadOnly = abValue;
        // Turning read-only off does not restore the previous text colour.
        if (this.txtDeviceData.ReadOnly == true) { this.txtDeviceData.ForeColor = Color.FromArgb(80, 80, 80); }
    }

    /// <summary>
    /// Only the most recent handler is remembered for removal in Dispose; earlier handlers stay
    /// attached.
    /// </summary>
    public void AddTextChangedListener (EventHandler aoValue)
    {
        this.mcEH = aoValue;
        this.txtDeviceData.TextChanged += aoValue;
    }

    public void RemoveTextChangedListener (EventHandler aoValue)
    {
        this.txtDeviceData.TextChanged -= aoValue;
        this.mcEH = null;
    }

    public void FocusTextBox()
    {
        this.txtDeviceData.Focus();
    }

    protected override void Dispose (bool disposing)
    {
        if (disposing)
        {
            // Drops the handlers before disposing the inner box, so no event reaches a disposed
            // control.
            this.MouseClick -= TextBox_Click;

            if (this.txtDeviceData != null)
            {
                if (this.mcEH != null) { this.txtDeviceData.TextChanged -= this.mcEH; this.mcEH = null; }
                this.txtDeviceData.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    #endregion public methods

}
