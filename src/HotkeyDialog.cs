/*
 * Modal dialog that captures one hotkey: a message filter registered with the application reports
 * each captured Hotkey, which enables OK and shows its formatted text. Releasing a key or mouse
 * button, or clicking OK, names the hotkey, removes the filter and closes with DialogResult.OK.
 * Pointing at OK switches the filter's flag off, so the release-to-close handlers wait while the
 * pointer is over the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class HotkeyDialog : Form
{
	// FIELDS //

	public Hotkey CapturedHotkey;
	private string _HkName;
	public bool isConfirmed;

	private System.ComponentModel.IContainer components;

	// Message filter (this form handles own messages).
	private HotkeyMessageFilter _MessageFilter = new HotkeyMessageFilter();

	// METHODS //

	public HotkeyDialog(string _HKeyName)
	{
		InitializeComponent();

		_MessageFilter.AddHandler(this._OnLocalHotkeyChanged);
		// The filter stays registered application-wide until _Close removes it.
		Application.AddMessageFilter(_MessageFilter);

		this._HkName = _HKeyName;
		UiHelpers.DisableButtonFocus(this);
	}

	private void _OnLocalHotkeyChanged(Hotkey _HKey)
	{
		// OK starts disabled, so it can only be clicked once a hotkey has arrived.
		this._OkButton.Enabled = true;
		this.CapturedHotkey = _HKey;
		this._InfoLabel.Text = UiHelpers.FormatHotkey(this.CapturedHotkey);
	}

	private void _Close()
	{
		if (this.CapturedHotkey != null) {
			this.CapturedHotkey.Name = this._HkName;
			this.ActiveControl = null;
		}
		// Only _Close sets this flag, so _OnFormClosing rejects every other way the user closes it.
		this.isConfirmed = true;

		this._MessageFilter.RemoveHandler(this._OnLocalHotkeyChanged);
		Application.RemoveMessageFilter(_MessageFilter);
		DialogResult = DialogResult.OK;
		Close();
	}

	private void _OnKeyUp(object _Sender, KeyEventArgs _Args)
	{
		// Closes only when the filter flag is on and a hotkey has been captured; otherwise the key
		// release is ignored.
		if (_MessageFilter.filterEnabled && this.CapturedHotkey != null) {
			this._Close();
		}
	}

	private void _OnMouseUp(object _Sender, MouseEventArgs _Args)
	{
		if (this._MessageFilter.filterEnabled && this.CapturedHotkey != null) {
			this._Close();
		}
	}

	private void _OnFormClosing(object _Sender, FormClosingEventArgs _Args)
	{
		if (!isConfirmed && _Args.CloseReason == CloseReason.UserClosing) {
			_Args.Cancel = true;
		}
	}

	private void _OnClick(object _Sender, EventArgs _Args)
	{
		this._Close();
	}

	private void _OnMouseEnter(object _Sender, EventArgs _Args)
	{
		_MessageFilter.filterEnabled = false;
	}

	private void _OnMouseLeave(object _Sender, EventArgs _Args)
	{
		_MessageFilter.filterEnabled = true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		this._OkButton = new System.Windows.Forms.Button();
		this._InfoLabel = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// OkButton
		// 
		this._OkButton.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
		this._OkButton.Enabled = false;
		this._OkButton.FlatAppearance.BorderSize = 0;
		this._OkButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
		this._OkButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(218, 218, 218);
		this._OkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this._OkButton.Location = new System.Drawing.Point(135, 95);
		this._OkButton.Name = "_OkButton";
		this._OkButton.Size = new System.Drawing.Size(131, 32);
		this._OkButton.TabIndex = 3;
		this._OkButton.TabStop = false;
		this._OkButton.Text = "Ok";
		this._OkButton.UseVisualStyleBackColor = false;
		this._OkButton.Click += new System.EventHandler(this._OnClick);
		this._OkButton.MouseEnter += new System.EventHandler(this._OnMouseEnter);
		this._OkButton.MouseLeave += new System.EventHandler(this._OnMouseLeave);
		// 
		// InfoLabel
		// 
		this._InfoLabel.Location = new System.Drawing.Point(12, 9);
		this._InfoLabel.Name = "_InfoLabel";
		this._InfoLabel.Size = new System.Drawing.Size(377, 103);
		this._InfoLabel.TabIndex = 2;
		this._InfoLabel.Text = "Set Hotkey";
		this._InfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this._InfoLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this._OnMouseUp);
		// 
		// HkForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		this.ClientSize = new System.Drawing.Size(401, 149);
		this.ControlBox = false;
		this.Controls.Add(this._OkButton);
		this.Controls.Add(this._InfoLabel);
		this.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Margin = new System.Windows.Forms.Padding(4);
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "_HotkeysForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Set Hotkey";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._OnFormClosing);
		this.KeyUp += new System.Windows.Forms.KeyEventHandler(this._OnKeyUp);
		this.MouseUp += new System.Windows.Forms.MouseEventHandler(this._OnMouseUp);
		this.ResumeLayout(false);

	}

	private System.Windows.Forms.Button _OkButton;
	private System.Windows.Forms.Label _InfoLabel;
}
