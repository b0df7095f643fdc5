/*
 * Connects the main form to one run timer. Form buttons, global hotkeys and named-pipe clients all
 * call the same start/pause, split and reset handlers, which move PlaybackState between Zero,
 * Running and Paused and play a matching sound. Settings choose one of three timer classes;
 * UpdateTimerClass swaps it in, and each of its ticks goes through RefreshTimer onto the UI thread
 * to redraw the time. GetTimerValue reads total and round-relative time from whichever timer is
 * active, for the display, for splits and for pipe queries. The constructor runs the form's
 * message loop, so load, settings and close handling all happen inside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

public sealed partial class AppController
{
    private MainForm view;
    /// <summary>
    /// Holds a StopwatchTimerControl, ElapsedTimer or MicroTimerControl, depending on the config
    /// flags; GetTimerValue casts it back by reading the same flags.
    /// </summary>
    private ComponentBase timer;
    private HotkeyMonitor globalHotkeyManager;
    private VolumeController audioManager;
    private PlaybackState timerState;
    /// <summary>
    /// Set on load when the micro timer can't be used, and passed to the settings form on every
    /// open.
    /// </summary>
    private bool microTimerUnavailable;
    private List<PipeServer> pipeClients = new List<PipeServer>();
    /// <summary>
    /// Application.Run blocks until the form closes, so the constructor only returns after the
    /// program's UI has ended; every handler has to be attached before that call.
    /// </summary>
    public AppController(MainForm view)
    {
        audioManager = new VolumeController();

        this.view = view;
        this.view.AddSettingsClickHandler(new EventHandler(this.SettingsButtonClick));
        this.view.AddLoadHandler(new EventHandler(this.OnViewLoad));
        this.view.AddUpdateCheckHandler(new EventHandler(this.OnCheckForUpdateButtonClick));
        this.view.AddClosedHandler(new EventHandler(this.OnViewFormClosed));
        this.view.AddStartPauseHandler(new EventHandler(this.OnStartPauseButtonClick));
        this.view.AddSplitHandler(new EventHandler(this.OnRoundButtonClick));
        this.view.AddResetHandler(new EventHandler(this.OnResetButtonClick));
        this.view.AddExportHandler(new EventHandler(this.OnExportTimesClick));
        Application.Run(view);
    }

    private PlaybackState GetTimerState()
    {
        return this.timerState;
    }

    /// <summary>
    /// State changes go through here so the form's buttons and display always reflect the current
    /// PlaybackState.
    /// </summary>
    private void SetTimerState(PlaybackState value)
    {
        this.timerState = value;
        this.view.SetPlaybackState(this.timerState);
    }

    /// <summary>
    /// Settings are loaded first because every later step reads Timer.Config.
    /// </summary>
    private void OnViewLoad(object sender, EventArgs e)
    {
        SettingsPersistence.LoadSettings();
        this.view.ReloadView();

        // When the micro timer isn't available, a saved micro-timer choice is switched to the
        // stopwatch timer before UpdateTimerClass reads the flags, so a usable timer is built.
        if (!UiHelpers.IsMicroTimerAvailable())
        {
            if (Timer.Config.RadUseMicroTimer)
            {
                Timer.Config.RadUseMicroTimer = false;
                Timer.Config.RadUseTimer = true;
            }

            microTimerUnavailable = true;
        }

        this.UpdateSounds();
        this.ReloadHotkeys();
        this.UpdateTimerClass();
        this.view.SetScrolls();
        this.view.ResizeView();
        this.view.SetPlaybackState(this.GetTimerState());
        this.view.RefreshList();
        this.UpdatePipeClients();

        if (Timer.Config.CkStartTimerOnProgramStart)
        {
            // Starts the run as if the start button had been clicked; this must come after
            // UpdateTimerClass, otherwise the timer would be null.
            OnStartPauseButtonClick(null, null);
        }
    }

    private void OnCheckForUpdateButtonClick(object sender, EventArgs e)
    {
        if (Timer.Config.CkCheckForUpdates)
        {
            UiHelpers.CheckForUpdates(this.view);
        }
    }

    /// <summary>
    /// Tears down every existing pipe and builds a fresh set from the current settings, so it is
    /// safe to call again after each settings change.
    /// </summary>
    private void UpdatePipeClients()
    {
        foreach (PipeServer client in this.pipeClients)
        {
            // Each pipe's toggle, round and reset commands are mapped to start/pause, split and
            // reset; the removals must match the additions below.
            client.RemoveToggleListener(new EventHandler(OnStartPauseButtonClick));
            // New delegate instances can remove the old ones because delegates compare equal when
            // they have the same target and method.
            client.RemoveRoundListener(new EventHandler(OnRoundButtonClick));
            client.RemoveResetListener(new EventHandler(OnResetButtonClick));

            // The providers answer pipe queries: GetTimeForNewSplit for the time,
            // GetTimerStateText for the state.
            client.RemoveTimeProvider(new PipeServer.ResponseProvider(this.GetTimeForNewSplit));
            client.RemoveStateProvider(new PipeServer.ResponseProvider(this.GetTimerStateText));
            client.Shutdown();
        }

        this.pipeClients.Clear();
        if (Timer.Config.CkUseIpcPipes)
        {
            // Pipes are numbered from 1: with NbPipeClientsAmount 3, pipes 1, 2 and 3 are made,
            // and with 0 none are.
            for (int i = 1; i <= Timer.Config.NbPipeClientsAmount; i++)
            {
                PipeServer pipe = new PipeServer(view, i);
                pipe.AddToggleListener(new EventHandler(OnStartPauseButtonClick));
                pipe.AddRoundListener(new EventHandler(OnRoundButtonClick));
                pipe.AddResetListener(new EventHandler(OnResetButtonClick));

                pipe.AddTimeProvider(new PipeServer.ResponseProvider(this.GetTimeForNewSplit));
                pipe.AddStateProvider(new PipeServer.ResponseProvider(this.GetTimerStateText));

                this.pipeClients.Add(pipe);
                // Start is called only after all listeners and providers are attached, so a
                // command that arrives at once has a handler.
                pipe.Start();
            }
        }
    }

    private void UpdateTimerClass()
    {
        // The old timer is detached from OnTimerTick and disposed before a new one is made, so
        // two timers never drive the display.
        this.view.ResetDisplay();
        if (this.timer != null)
        {
            if (this.timer is StopwatchTimerControl)
            {
                ((StopwatchTimerControl) this.timer).RemoveElapsed(new StopwatchTimerControl.ElapsedHandler(this.OnTimerTick));
            }

            if (this.timer is ElapsedTimer)
            {
                ((ElapsedTimer) this.timer).RemoveElapsed(new ElapsedTimer.ElapsedHandler(this.OnTimerTick));
            }

            if (this.timer is MicroTimerControl)
            {
                ((MicroTimerControl) this.timer).RemoveTickHandler(new TickLoop.TickEventHandler(this.OnTimerTick));
            }

            this.timer.Dispose();
        }

        // These are separate ifs, not else-ifs: if more than one flag were set, a later check
        // would replace the timer made by an earlier one, and micro beats seconds beats stopwatch.
        if (Timer.Config.RadUseTimer)
        {
            this.timer = new StopwatchTimerControl();
            ((StopwatchTimerControl) this.timer).AddElapsed(new StopwatchTimerControl.ElapsedHandler(this.OnTimerTick));
        }
        if (Timer.Config.RadUseSecondsTimer)
        {
            this.timer = new ElapsedTimer();
            ((ElapsedTimer) this.timer).AddElapsed(new ElapsedTimer.ElapsedHandler(this.OnTimerTick));
        }
        if (Timer.Config.RadUseMicroTimer)
        {
            this.timer = new MicroTimerControl();
            ((MicroTimerControl) this.timer).AddTickHandler(new TickLoop.TickEventHandler(this.OnTimerTick));
        }
    }

    /// <summary>
    /// One overload per timer delegate type, so the same method group can be added to and removed
    /// from each of the three timer classes.
    /// </summary>
    private void OnTimerTick(object sender, StopwatchTimerEventArgs e)
    {
        this.RefreshTimer();
    }

    private void OnTimerTick(object sender, ElapsedTimerEventArgs e)
    {
        this.RefreshTimer();
    }

    private void OnTimerTick(object sender, TickEventArgs e)
    {
        this.RefreshTimer();
    }

    /// <summary>
    /// Invoke runs UpdateTimer on the UI thread and blocks the timer's thread until it finishes.
    /// Any exception from it, such as one raised once the form is gone during closing, is swallowed
    /// so it never reaches the timer's thread.
    /// </summary>
    private void RefreshTimer()
    {
        try
        {
            this.view?.Invoke(new MethodInvoker(this.UpdateTimer));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Item1 is the total time and Item2 is the time since the round start marked by
    /// MarkRoundStart. Both are TimeSpan, except in micro timer mode, where both are long ticks;
    /// both are null if no timer is selected.
    /// </summary>
    private ValueTuple<object, object> GetTimerValue()
    {
        if (Timer.Config.RadUseTimer)
        {
            StopwatchTimerControl timer = (StopwatchTimerControl) this.timer;
            // Both values are truncated before the subtraction, so the two shown times agree to
            // the millisecond: a total of 12.3456 s and a round start of 5.0009 s give 12.345 and
            // an elapsed of 7.345.
            TimeSpan now = UiHelpers.TruncateToMilliseconds(timer.GetElapsed());
            TimeSpan sub = UiHelpers.TruncateToMilliseconds((TimeSpan) timer.GetRoundStart());
            TimeSpan elapsed = now - sub;

            return new ValueTuple<object, object>(now, elapsed);
        }
        else if (Timer.Config.RadUseSecondsTimer)
        {
            ElapsedTimer timer = (ElapsedTimer) this.timer;
            // The same truncation at whole seconds: a total of 12.9 s and a round start of 5.5 s
            // become 12 and 5, giving an elapsed of 7.
            TimeSpan now = UiHelpers.TruncateToSeconds(timer.GetElapsed());
            TimeSpan sub = UiHelpers.TruncateToSeconds((TimeSpan) timer.GetRoundStart());
            TimeSpan elapsed = now - sub;

            return new ValueTuple<object, object>(now, elapsed);
        }
        else if (Timer.Config.RadUseMicroTimer)
        {
            MicroTimerControl timer = (MicroTimerControl) this.timer;

            // The micro timer values are raw ticks with no truncation; the view receives longs
            // here instead of TimeSpans.
            long now = timer.GetTicks();
            long sub = (long)timer.GetRoundStart();
            long elapsed = now - sub;

            return new ValueTuple<object, object>(now, elapsed);
        }
        else
        {
            return new ValueTuple<object, object>(null, null);
        }
    }

    /// <summary>
    /// The hotkey handler is detached before the monitor is disposed, and the pipes are shut down
    /// so their threads don't call back into a closed form.
    /// </summary>
    private void OnViewFormClosed(object sender, EventArgs e)
    {
        this.timer?.Dispose();
        if (this.globalHotkeyManager != null)
        {
            this.globalHotkeyManager.RemovePressedHandler(new HotkeyMonitor.PressedHandler(this.OnGlobalHotkey));
            this.globalHotkeyManager.Dispose();
        }

        this.audioManager?.Reset();

        foreach (PipeServer client in this.pipeClients)
        {
            client?.Shutdown();
        }
    }

    /// <summary>
    /// The monitor is created once and kept. Every call stops polling and clears the old keys, then
    /// registers the three configured hotkeys and resumes polling only if hotkeys are allowed;
    /// otherwise it stays stopped.
    /// </summary>
    public void ReloadHotkeys()
    {
        if (this.globalHotkeyManager == null)
        {
            this.globalHotkeyManager = new HotkeyMonitor();
            this.globalHotkeyManager.AddPressedHandler(new HotkeyMonitor.PressedHandler(this.OnGlobalHotkey));
        }

        if (this.globalHotkeyManager != null)
        {
            this.globalHotkeyManager.StopPolling();
            this.globalHotkeyManager.ClearHotkeys();
            if (Timer.Config.CkAllowHotkeys)
            {
                this.globalHotkeyManager.AddHotkey(Timer.Config.HkAction);
                this.globalHotkeyManager.AddHotkey(Timer.Config.HkRound);
                this.globalHotkeyManager.AddHotkey(Timer.Config.HkReset);
                this.globalHotkeyManager.StartPolling();
            }
        }
    }

    /// <summary>
    /// HotkeyContext carries the pressed key and this controller into Invoke, so the matching
    /// handler runs on the UI thread and the monitor's thread waits for it.
    /// </summary>
    private void OnGlobalHotkey(Hotkey hotkey)
    {
        AppController.HotkeyContext parameter = new AppController.HotkeyContext();
        parameter.PressedKey = hotkey;
        parameter.Controller = this;
        // While UiHelpers reports the form named by this decoded string as open, hotkeys are
        // dropped and none of the handlers run.
        if (UiHelpers.IsFormOpen(StringResources.DecodeString(633372853)))
        {
            return;
        }

        this.view.Invoke(new MethodInvoker(parameter.Handle));
    }

    /// <summary>
    /// DialogResult is read right after the presenter is built, so the settings dialog has been
    /// shown and closed by then. Only on OK are settings saved and every dependent part rebuilt.
    /// </summary>
    private void SettingsButtonClick(object sender, EventArgs e)
    {
        using (Timer.Views.SettingsForm settingsForm = new Timer.Views.SettingsForm(this.microTimerUnavailable))
        {
            new SettingsPresenter(settingsForm);
            if (settingsForm.DialogResult == DialogResult.OK)
            {
                SettingsPersistence.SaveSettings();
                this.ReloadHotkeys();
                this.audioManager.SetAllVolumes(Timer.Config.TrackSoundsVolume);
                // This replaces the timer object and resets the display, while timerState keeps
                // its value.
                this.UpdateTimerClass();
                this.UpdatePipeClients();
                this.view.ApplySettings();
                this.view.SetScrolls();
                this.view.ResizeView();
                this.view.SetPlaybackState(this.GetTimerState());
                this.view.UpdateListboxSize();
                this.view.RefreshList();
            }
        }
    }

    /// <summary>
    /// Registers four sounds whose files sit next to the executing assembly. Their keys are the
    /// same decoded strings PlaySound uses: the first for start and resume, the second for pause,
    /// the third for a split and the fourth for reset.
    /// </summary>
    private void UpdateSounds()
    {
        string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        this.audioManager.AddEntry(StringResources.DecodeString(633380312), Path.Combine(path, StringResources.DecodeString(633380292)), Timer.Config.TrackSoundsVolume);
        this.audioManager.AddEntry(StringResources.DecodeString(633379387), Path.Combine(path, StringResources.DecodeString(633379367)), Timer.Config.TrackSoundsVolume);
        this.audioManager.AddEntry(StringResources.DecodeString(633379354), Path.Combine(path, StringResources.DecodeString(633379334)), Timer.Config.TrackSoundsVolume);
        this.audioManager.AddEntry(StringResources.DecodeString(633379453), Path.Combine(path, StringResources.DecodeString(633379433)), Timer.Config.TrackSoundsVolume);
    }

    private void PlaySound(string sound)
    {
        if (Timer.Config.CkAllowSounds)
        {
            this.audioManager.PlayAsync(sound);
        }
    }

    /// <summary>
    /// A state machine on each press: Zero starts a fresh run, Running pauses, and Paused resumes.
    /// Each branch plays its sound only after the state is updated.
    /// </summary>
    private void OnStartPauseButtonClick(object sender, EventArgs e)
    {
        if (this.GetTimerState() == PlaybackState.Zero)
        {
            this.timer.Start(false);
            this.SetTimerState(PlaybackState.Running);
            this.PlaySound(StringResources.DecodeString(633380312));
        }
        else if (this.GetTimerState() == PlaybackState.Running)
        {
            this.timer.Pause();
            this.SetTimerState(PlaybackState.Paused);
            this.PlaySound(StringResources.DecodeString(633379387));
        }
        else if (this.GetTimerState() == PlaybackState.Paused)
        {
            // With timer-sub on, a split taken while paused clears the stored mark on resume;
            // SetRoundPending(false) makes this happen only once.
            if (Timer.Config.CkUseTimerSub && this.timer.IsRoundPending())
            {
                this.timer.MarkRoundStart(null);
                this.timer.SetRoundPending(false);
            }

            this.timer.Resume();

            this.SetTimerState(PlaybackState.Running);
            this.PlaySound(StringResources.DecodeString(633380312));
        }
    }

    /// <summary>
    /// While the timer is running, the split's total time becomes the new round start, so the next
    /// elapsed is measured from here. For example, at a total of 30.000 with a mark at 10.000, the
    /// split shows 30.000 and 20.000, and the mark moves to 30.000. When the timer isn't running,
    /// the mark is left pending for the resume branch to handle.
    /// </summary>
    private void OnRoundButtonClick(object sender, EventArgs e)
    {
        if (!this.view.CanSplit())
        {
            return;
        }

        ValueTuple<object, object> timerValue = GetTimerValue();
        object time = timerValue.Item1;
        object elapsed = timerValue.Item2;

        if (this.GetTimerState() == PlaybackState.Running)
        {
            this.timer.MarkRoundStart(time);
        }
        else
        {
            this.timer.SetRoundPending(true);
        }

        // The split sound plays only if the view reports that it accepted the split.
        if (this.view.AddSplit(time, elapsed))
        {
            this.PlaySound(StringResources.DecodeString(633379354));
        }
    }

    /// <summary>
    /// After reset, the state is Zero, so UpdateTimer ignores later ticks until the next start.
    /// </summary>
    private void OnResetButtonClick(object sender, EventArgs e)
    {
        if (!this.view.CanReset())
        {
            return;
        }

        this.timer.Reset();
        this.SetTimerState(PlaybackState.Zero);
        this.PlaySound(StringResources.DecodeString(633379453));
    }

    /// <summary>
    /// Answers pipe time queries with the text for the split that would be added next, numbered one
    /// past the current entry count (4 entries give 5); no entry is added here.
    /// </summary>
    private string GetTimeForNewSplit()
    {
        ValueTuple<object, object> timerValue = GetTimerValue();
        object time = timerValue.Item1;
        object elapsedTime = timerValue.Item2;
        int num = TimingCalculator.GetInstance().GetEntries().Count + 1;
        return TimingCalculator.GetInstance().EvaluateTimings(ref time, ref elapsedTime, ref num);
    }

    /// <summary>
    /// The enum name, for example "Running", is what pipe clients receive as the state.
    /// </summary>
    private string GetTimerStateText()
    {
        return this.GetTimerState().ToString();
    }

    /// <summary>
    /// Writes the joined entries to the chosen file, replacing any existing content, and then shows
    /// the path in a confirmation box. Nothing is written if the dialog is cancelled.
    /// </summary>
    private void OnExportTimesClick(object sender, EventArgs e)
    {
        SaveFileDialog saveFileDialog1 = new SaveFileDialog();

        saveFileDialog1.Filter = StringResources.DecodeString(633379420);
        saveFileDialog1.Title = StringResources.DecodeString(633379514);
        saveFileDialog1.FileName = StringResources.DecodeString(633379500);
        saveFileDialog1.RestoreDirectory = true;

        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            File.WriteAllText(saveFileDialog1.FileName, TimingCalculator.GetInstance().JoinEntries());
            MessageBox.Show(StringResources.DecodeString(633379484) + saveFileDialog1.FileName, StringResources.DecodeString(633379575), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// In the Zero state, a late tick leaves the display alone, so the time shown after a reset
    /// isn't overwritten.
    /// </summary>
    private void UpdateTimer()
    {
        if (this.GetTimerState() == PlaybackState.Zero)
        {
            return;
        }

        ValueTuple<object, object> timerValue = GetTimerValue();
        object time = timerValue.Item1;
        object elapsed = timerValue.Item2;

        this.view.ShowTime(time, elapsed);
    }
    private sealed partial class HotkeyContext
    {
        public Hotkey PressedKey;
        public AppController Controller;

        /// <summary>
        /// Runs on the UI thread: the pressed hotkey starts/pauses, takes a round or resets.
        /// </summary>
        public void Handle()
        {
            // The checks run in this order, so if the same keys were assigned to two actions,
            // start/pause wins over round, and round wins over reset.
            if (this.PressedKey.Equals(Timer.Config.HkAction))
            {
                this.Controller.OnStartPauseButtonClick(null, null);
            }
            else if (this.PressedKey.Equals(Timer.Config.HkRound))
            {
                this.Controller.OnRoundButtonClick(null, null);
            }
            else if (this.PressedKey.Equals(Timer.Config.HkReset))
            {
                this.Controller.OnResetButtonClick(null, null);
            }
        }
    }
}
