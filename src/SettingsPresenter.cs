/*
 * Drives a settings form as a modal dialog: the constructor subscribes to the form's events and
 * then shows it, blocking until it closes. Load and save go through UiHelpers, each set handler
 * opens a HotkeyDialog and keeps the old hotkey when none comes back, and each clear handler sets
 * the form's field to null.
 */
using System;

public sealed class SettingsPresenter
{
	// Fields //

	private Timer.Views.SettingsForm _Form;

	// Constructor //
	public SettingsPresenter(Timer.Views.SettingsForm _Form)
	{
		this._Form = _Form;

		this._Form.SaveSettings += this._OnSave;
		this._Form.LoadSettings += this._OnLoad;
		this._Form.CancelSettings += this._OnCancel;

		this._Form.SetHotkeyAction += this._OnSetActionHotkey;
		this._Form.ClearHotkeyAction += this._OnClearActionHotkey;
		this._Form.SetHotkeyRound += this._OnSetRoundHotkey;
		this._Form.ClearHotkeyRound += this._OnClearRoundHotkey;
		this._Form.SetHotkeyReset += this._OnSetResetHotkey;
		this._Form.ClearHotkeyReset += this._OnClearResetHotkey;

		// Needs to be after all event-handlers have been initialized.
		this._Form.ShowDialog();
	}

	// System.Windows.Forms.Form Events //
	private void _OnLoad(object _Sender, EventArgs _Args)
	{
		UiHelpers.ApplyConfigProperties(this._Form);
	}

	// Custom Events //
	private void _OnSave(object _Sender, EventArgs _Args)
	{
		UiHelpers.SaveConfigProperties(this._Form);

		// Setting DialogResult before Close makes ShowDialog return OK; the cancel handler does
		// the same with Cancel.
		this._Form.DialogResult = System.Windows.Forms.DialogResult.OK;
		this._Form.Close();
	}

	private void _OnCancel(object _Sender, EventArgs _Args)
	{
		this._Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this._Form.Close();
	}

	// Set Hotkeys //
	private void _OnSetActionHotkey(object _Sender, EventArgs _Args)
	{
		// A cancelled dialog returns null, and the existing hotkey is kept.
		this._Form._HkAction = this._SetHotkey(Resources.GetStrStart()) ?? this._Form._HkAction;
	}

	private void _OnClearActionHotkey(object _Sender, EventArgs _Args)
	{
		// Null marks the action hotkey as unset; the round and reset clear handlers do the same
		// for their fields.
		this._Form._HkAction = null;
	}

	private void _OnSetRoundHotkey(object _Sender, EventArgs _Args)
	{
		this._Form._HkRound = this._SetHotkey(Resources.GetStrRound()) ?? this._Form._HkRound;
	}

	private void _OnClearRoundHotkey(object _Sender, EventArgs _Args)
	{
		this._Form._HkRound = null;
	}

	private void _OnSetResetHotkey(object _Sender, EventArgs _Args)
	{
		this._Form._HkReset = this._SetHotkey(Resources.GetStrReset()) ?? this._Form._HkReset;
	}

	private void _OnClearResetHotkey(object _Sender, EventArgs _Args)
	{
		this._Form._HkReset = null;
	}

	// Method //
	private Hotkey _SetHotkey(string _Name)
	{
		Hotkey _Hotkey = null;

		// Open HotkeySet dialog and get new Hotkey from it.
		using (var _hkForm = new HotkeyDialog(_Name)) {
			// Any result other than OK leaves the hotkey null, and the using block disposes the
			// dialog once its hotkey has been read.
			if (_hkForm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				  _Hotkey = _hkForm.CapturedHotkey;
			  }
		}

		// Remove focus from the form's controls.
		this._Form.ActiveControl = null;

		// Return New Hotkey.
		return _Hotkey;
	}
}
