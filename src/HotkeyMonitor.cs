using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

/// <summary>
/// Polls key state on a timer instead of registering system hotkeys, and queues handler calls to
/// one background thread so callbacks run off the timer thread in the order they were raised.
/// </summary>
public sealed class HotkeyMonitor : IDisposable
{
	#region External APIs

	[DllImport("user32.dll")]
	private static extern short GetAsyncKeyState(Keys vKey);

	[DllImport("user32.dll")]
	public static extern short GetAsyncKeyState(int vKey);

	#endregion


	#region Constructor and Disposal

	public HotkeyMonitor()
	{
		this._KeysPressedTimer = new System.Timers.Timer() { Interval = 30 };
		this._KeysPressedTimer.Elapsed += _OnTimeElapsed;

		// Dedicated thread that runs event delegates.
		new Thread(() => {
			// Blocks until an action is queued and ends only after CompleteAdding has been called
			// and the queue is drained.
			foreach (var _Event in this._PendingEvents.GetConsumingEnumerable()) {
				_Event();
			}
		}) { IsBackground = true }.Start();
	}

	public void Dispose()
	{
		// Each monitor has its own queue, so completing it here stops delivery for this monitor
		// alone.
		this._PendingEvents.CompleteAdding();

		if (this._KeysPressedTimer.Enabled) {
			this._KeysPressedTimer.Stop();
		}
		this._KeysPressedTimer.Dispose();

		lock (this._Hotkeys) this._Hotkeys.Clear();
	}

	#endregion


	#region Private Members

	private System.Timers.Timer _KeysPressedTimer;

	private List<Hotkey> _Hotkeys = new List<Hotkey>();

	#endregion


	#region Events

	private BlockingCollection<Action> _PendingEvents = new BlockingCollection<Action>();

	public delegate void PressedHandler(Hotkey hotkey);

	private PressedHandler _PressedHandlers;

	public delegate void ReleasedHandler(Hotkey hotkey);

	private ReleasedHandler _ReleasedHandlers;

	public void AddPressedHandler(PressedHandler handler)
	{
		PressedHandler previous;
		PressedHandler current = this._PressedHandlers;
		// Lock-free add: retries until no other thread has swapped the handler list between the
		// read and the exchange.
		do {
			previous = current;
			var combination = (PressedHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref this._PressedHandlers, combination, previous);
		} while (current != previous);
	}
	public void RemovePressedHandler(PressedHandler handler)
	{
		PressedHandler previous;
		PressedHandler current = this._PressedHandlers;
		do {
			previous = current;
			var combination = (PressedHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref this._PressedHandlers, combination, previous);
		} while (current != previous);
	}

	public void AddReleasedHandler(ReleasedHandler handler)
	{
		ReleasedHandler previous;
		ReleasedHandler current = this._ReleasedHandlers;
		do {
			previous = current;
			var combination = (ReleasedHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref this._ReleasedHandlers, combination, previous);
		} while (current != previous);
	}
	public void RemoveReleasedHandler(ReleasedHandler handler)
	{
		ReleasedHandler previous;
		ReleasedHandler current = this._ReleasedHandlers;
		do {
			previous = current;
			var combination = (ReleasedHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref this._ReleasedHandlers, combination, previous);
		} while (current != previous);
	}

	#endregion


	#region Methods

	/// <summary>
	/// True only while the timer is running.
	/// </summary>
	public bool IsPolling() { return this._KeysPressedTimer.Enabled; }

	/// <summary>
	/// Disable all hotkeys and clear them from memory.
	/// </summary>
	public void ClearHotkeys()
	{
		if (this._KeysPressedTimer.Enabled) {
			this._KeysPressedTimer.Stop();
		}

		// Stop does not wait for a tick already running, so the list is changed under its lock.
		lock (this._Hotkeys) this._Hotkeys.Clear();
	}

	/// <summary>
	/// Add a hotkey definition to avoid conflicts;
	/// hotkeys must be enabled after loading.
	/// </summary>
	public void AddHotkey(Hotkey newHotkey)
	{
		if (this._KeysPressedTimer.Enabled) {
			this._KeysPressedTimer.Stop();
		}

		// Null, unnamed or keyless hotkeys are ignored without notice, and polling stays stopped
		// until StartPolling is called.
		if (newHotkey != null &&
			!string.IsNullOrEmpty(newHotkey.Name) &&
			newHotkey.HasKeys) {
			lock (this._Hotkeys) this._Hotkeys.Add(newHotkey);
		}
	}

	/// <summary>
	/// Enable all hotkeys that have been loaded.
	/// </summary>
	public void StartPolling()
	{
		// With no hotkeys loaded the timer is never started.
		if (this._Hotkeys.Count > 0) {
			this._KeysPressedTimer.Start();
		}
	}

	/// <summary>
	/// Disable all hotkeys without loosing those added earlier.
	/// </summary>
	public void StopPolling() { this._KeysPressedTimer.Stop(); }

	#endregion


	#region Event Handling

	private void _OnTimeElapsed(object _Sender, ElapsedEventArgs _Args)
	{
		// Errors are swallowed so one failed poll does not stop the timer; the next tick simply
		// tries again.
		try {
			lock (this._Hotkeys) _RaiseHotkeyEvents();
		} catch {}
	}

	//
	// Modifier keys are checked on both sides, so a hotkey with
	// Control, Shift or Alt matches whichever of the two keys is pressed.
	//

	private void _RaiseHotkeyEvents()
	{
		// Caches each key's state for this tick, so hotkeys sharing a key read it from the OS only
		// once and see the same value.
		Dictionary<Keys, bool> _Keys = new Dictionary<Keys, bool>();

		// Variables declared outside loops.
		bool _KeyFound, _KeyIsPressed = false;

		// Pressed statuses of the hotkeys before this check.
		bool[] _Pressed = new bool[_Hotkeys.Count];

		foreach (var _Item in _Hotkeys.Select((_Hotkey, _Index) => new { Index = _Index, Hotkey = _Hotkey })) {

			// Index of Hotkey in list of hotkeys.
			int _Index = _Item.Index;

			// Hotkey being looked at.
			Hotkey _Hotkey = _Item.Hotkey;

			// A Hotkey shouldn't be Pressed again until one of its
			// keys are released.
			_Pressed[_Index] = _Hotkey.Pressed;

			// Go through keys of Hotkey.
			foreach (HotkeyKey _HotkeyKey in _Hotkey.Keys) {

				// Is key already pressed (there are Hotkeys
				// with equal keys)?
				bool _IsAlreadyPressed = false;
				_KeyFound = _Keys.TryGetValue(_HotkeyKey.Key, out _IsAlreadyPressed);

				// New key.
				if (!_KeyFound) {

					// Check real status because key can have left or right side.
					if (UiHelpers.IsControlKey(_HotkeyKey.Key)) {

						_KeyIsPressed = _IsPressed(Keys.Control) || _IsPressed(Keys.ControlKey) ||
										_IsPressed(Keys.LControlKey) || _IsPressed(Keys.RControlKey);
					} else if (UiHelpers.IsShiftKey(_HotkeyKey.Key)) {

						_KeyIsPressed = _IsPressed(Keys.Shift) || _IsPressed(Keys.ShiftKey) ||
										_IsPressed(Keys.LShiftKey) || _IsPressed(Keys.RShiftKey);
					} else if (UiHelpers.IsAltKey(_HotkeyKey.Key)) {

						_KeyIsPressed = _IsPressed(Keys.Alt) || _IsPressed(Keys.Menu) ||
										_IsPressed(Keys.LMenu) || _IsPressed(Keys.RMenu);
					} else {
						_KeyIsPressed = _IsPressed(_HotkeyKey.Key);
					}
				}

				// Process key.
				if (!_KeyFound && _KeyIsPressed || _KeyFound && _IsAlreadyPressed) {
					_HotkeyKey.Pressed = true;
					if (!_KeyFound) _Keys.Add(_HotkeyKey.Key, true);
				} else if (!_KeyFound && !_KeyIsPressed || _KeyFound && !_IsAlreadyPressed) {
					if (_Hotkey.Pressed && this._ReleasedHandlers != null) {
						// Released fires for each key of a pressed hotkey that is found up, so a
						// hotkey with two keys up in one tick raises it twice.
						_PendingEvents.Add(() => this._ReleasedHandlers(_Hotkey));
					}
					_HotkeyKey.Pressed = false;
					if (!_KeyFound) _Keys.Add(_HotkeyKey.Key, false);
				}
			}

			// Requirement: hotkey was not pressed before and
			//              now all of its keys are pressed.
			if (!_Pressed[_Index] && _Hotkey.Keys.All(_HotkeyKey => _HotkeyKey.Pressed) &&
			    this._PressedHandlers != null) {

				// Fires once per press: the previous state has to be unpressed and every key has
				// to be down now.
				_PendingEvents.Add(() => this._PressedHandlers(_Hotkey));
			}
		}
	}

	/// <summary>
	/// The high bit of GetAsyncKeyState means the key is down at the moment of the call.
	/// </summary>
	private bool _IsPressed(Keys p) { return (GetAsyncKeyState(p) & 0x8000) == 0x8000; }

	private bool _IsPressed(int p) { return (GetAsyncKeyState(p) & 0x8000) == 0x8000; }

	#endregion
}
