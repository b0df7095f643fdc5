/*
 * Wraps a borderless TextBox, docked to fill, in a panel of the same light gray, with suggestions
 * drawn from the recently used list. A click on the panel outside the text box focuses the box
 * with the caret at the end. Text, font, read-only state and a text-changed listener are all
 * forwarded to the inner box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class AutoCompleteBox : Panel
{
    #region Fields

    TextBox txtInput;
    /// <summary>
    /// Holds only the latest handler given to AddTextChangedListener, which is the one Dispose
    /// detaches.
    /// </summary>
    EventHandler mcTextChangedHandler;

    #endregion Fields

    #region Constructor

    public AutoCompleteBox() : base()
    {
        this.AutoSize = false;
        this.BorderStyle = BorderStyle.None;

        // Text = this.Text runs while txtInput is still null, so the getter gives an empty string
        // here.
        txtInput = new TextBox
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
        this.Controls.Add(txtInput);

        // Update text\ set focus
        this.MouseClick += new MouseEventHandler(TextBox_Click);
    }

    #endregion Constructor

    #region Event Handlers

    /// <summary>
    /// The caret goes to the end with nothing selected, so typing appends to the existing text.
    /// </summary>
    private void TextBox_Click (object sender, MouseEventArgs e)
    {
        if (txtInput != null)
        {
            txtInput.Focus();
            txtInput.SelectionStart = txtInput.Text.Length;
            txtInput.SelectionLength = 0;
        }
    }

    #endregion
    #region Properties

    [Category("Appearance")]
    [Browsable(true)]
    [Description("The actual text value entered by the user.")]
    public override string Text
    {
        // Forwards to the inner box. The base constructor can read Text before txtInput is
        // assigned, so the getter returns an empty string while it is still null.
        get { return this.txtInput?.Text ?? string.Empty; }
        set
        {
            if (this.txtInput != null) { this.txtInput.Text = value; }
        }
    }

    #endregion Properties

    #region public methods

    public Font GetTextFont ()
    {
        return this.txtInput?.Font;
    }

    public void SetTextFont (Font aoValue)
    {
        if (this.txtInput != null) { this.txtInput.Font = aoValue; }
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
        return txtInput.ReadOnly;
    }

    public void SetReadOnly (bool abValue)
    {
        this.txtInput.ReadOnly = abValue;
        // Only true changes the colour; passing false leaves whatever ForeColor is already set.
        if (this.txtInput.ReadOnly == true) { this.txtInput.ForeColor = Theme.MutedText; }
    }

    public void AddTextChangedListener (EventHandler aoValue)
    {
        this.mcTextChangedHandler = aoValue;
        this.txtInput.TextChanged += aoValue;
    }

    public void RemoveTextChangedListener (EventHandler aoValue)
    {
        // The stored handler is cleared even when aoValue is a different handler.
        this.txtInput.TextChanged -= aoValue;
        this.mcTextChangedHandler = null;
    }

    public void FocusTextBox()
    {
        this.txtInput.Focus();
    }

    protected override void Dispose (bool disposing)
    {
        // The panel click and the stored handler are detached before the inner box is disposed,
        // then the panel disposes itself.
        if (disposing)
        {
            this.MouseClick -= TextBox_Click;

            if (this.txtInput != null)
            {
                if (this.mcTextChangedHandler != null) { this.txtInput.TextChanged -= this.mcTextChangedHandler; this.mcTextChangedHandler = null; }
                this.txtInput.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    #endregion public methods

}
