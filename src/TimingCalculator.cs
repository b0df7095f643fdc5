/*
 * Turns a timer reading into display text by loading it into an expression evaluator's variables
 * and evaluating the format string chosen by the active timer mode in Timer.Config. One shared
 * instance also keeps the list of result entries, and JoinEntries joins their labels one per line.
 * In each mode the first reading comes from aoTime. When the second timer is enabled and
 * aoRoundTime is not null, a second set of variables with the suffix 2 is added and the two-timer
 * format is used.
 */
using CodingSeb.ExpressionEvaluator;
using System;
using System.Collections.Generic;
using System.ComponentModel;

/// <summary>
/// Classes and methods for timing rounds
/// </summary>
public sealed class TimingCalculator
{
    // Tramsform text with {...} blocks to time values.
    private ExpressionEvaluator pcExpressionEvaluator;

    // Store all times and strings generated
    private BindingList<ResultEntry> pcRoundTimes = new BindingList<ResultEntry>();
    /// <summary>
    /// Index of the settings dialog's tab that was open last; -1 means none yet.
    /// </summary>
    public int SettingsTabIndex = -1;

    /// <summary>
    /// Private, so the only instance is the one held in pcSelf.
    /// </summary>
    private TimingCalculator()
    {
        // Create default time variables available in the format expression
        pcExpressionEvaluator = new ExpressionEvaluator();
        // Every variable name is declared with 0, so each exists before the first real evaluation.
        pcExpressionEvaluator.Variables = new Dictionary<string, object>
        {
            { "CurMinHour", 0 },
            { "CurMinMin", 0 },
            { "CurMinSec", 0 },
            { "CurMinMS", 0 },
            { "CurMinStick", 0 },

            { "CurMinTotalHr", 0 },
            { "CurMinTotalMin", 0 },
            { "CurMinTotalSec", 0 },
            { "CurMinTotalMS", 0 },
            { "CurMinRaw", 0 },
            { "RunCount", 0 },

            { "CurMinHour2", 0 },
            { "CurMinMin2", 0 },
            { "CurMinSec2", 0 },
            { "CurMinMS2", 0 },
            { "CurMinStick2", 0 },

            { "CurMinTotalHr2", 0 },
            { "CurMinTotalMin2", 0 },
            { "CurMinTotalSec2", 0 },
            { "CurMinTotalMS2", 0 },
            { "CurMinRaw2", 0 },
        };
        // Warms up the evaluator once at startup with a constant that uses none of the variables;
        // an empty expression would throw here.
        pcExpressionEvaluator.Evaluate("0");
    }

    #region methods

    /// <summary>
    /// Created by the type initializer, which the runtime runs once before the type is first used.
    /// </summary>
    private static TimingCalculator pcSelf = new TimingCalculator();

    public static TimingCalculator GetInstance()
    {
        return pcSelf;
    }

    /// <summary>
    /// Returns the live list, so additions and removals are seen by anything bound to it.
    /// </summary>
    public BindingList<ResultEntry> GetEntries()
    {
        return pcRoundTimes;
    }

    public void SetEntries(BindingList<ResultEntry> aoVal)
    {
        // Code still holding the previous list keeps that list and does not see the new one.
        pcRoundTimes = aoVal;
    }

    /// <summary>
    /// Picks the format of the active timer mode, fills the evaluator variables from aoTime and,
    /// when the second timer is on, from aoRoundTime, then returns the evaluated text. If several
    /// mode flags are set, the last matching block below wins; if none is set, the format stays
    /// null.
    /// </summary>
    public string EvaluateTimings(ref object aoTime, ref object aoRoundTime, ref int alRunNumber)
    {
        string lsFormat = null;
        // High-resolution mode: aoTime must be a boxed Int64, otherwise the cast throws
        // InvalidCastException.
        if (Timer.Config.RadUseMicroTimer)
        {
            lsFormat = Timer.Config.TbHighResTimerString;
            Int64 llTimerValue = (Int64)aoTime;
            // The five parts fill the first five variables in order; the totals are computed
            // separately from the same microsecond count.
            ValueTuple<long, long, long, long, long> laParts = UiHelpers.SplitMicroseconds(llTimerValue);

            Dictionary<string, object> laExpVar = new Dictionary<string, object>
            {
                { "CurMinHour", laParts.Item1 },
                { "CurMinMin", laParts.Item2 },
                { "CurMinSec", laParts.Item3 },
                { "CurMinMS", laParts.Item4 },
                { "CurMinStick", laParts.Item5 },

                { "CurMinTotalHr", UiHelpers.MicrosToHours(llTimerValue) },
                { "CurMinTotalMin", UiHelpers.MicrosToMinutes(llTimerValue) },
                { "CurMinTotalSec", UiHelpers.MicrosToSeconds(llTimerValue) },
                { "CurMinTotalMS", UiHelpers.MicrosToMilliseconds(llTimerValue) },
                { "CurMinRaw", llTimerValue },
                { "RunCount", alRunNumber },
            };

            // The format switches to the two-timer variant only when the option is on and a round
            // time is given; otherwise the one-timer format stays.
            if (Timer.Config.CkUseTimerSub && aoRoundTime != null)
            {
                lsFormat = Timer.Config.TbHighResTimer2String;
                // In this mode aoRoundTime must also be a boxed Int64.
                Int64 llTimerValue2 = (Int64)aoRoundTime;

                ValueTuple<long, long, long, long, long> laParts2 = UiHelpers.SplitMicroseconds(llTimerValue2);

                foreach (var item in new Dictionary<string, object>
                    {
                        { "CurMinHour2", laParts2.Item1 },
                        { "CurMinMin2", laParts2.Item2 },
                        { "CurMinSec2", laParts2.Item3 },
                        { "CurMinMS2", laParts2.Item4 },
                        { "CurMinStick2", laParts2.Item5 },
                        { "CurMinTotalHr2", UiHelpers.MicrosToHours(llTimerValue2) },
                        { "CurMinTotalMin2", UiHelpers.MicrosToMinutes(llTimerValue2) },
                        { "CurMinTotalSec2", UiHelpers.MicrosToSeconds(llTimerValue2) },
                        { "CurMinTotalMS2", UiHelpers.MicrosToMilliseconds(llTimerValue2) },
                        { "CurMinRaw2", llTimerValue2 },
                    })
                {
                    // Add throws on a duplicate key; the suffixed names never clash with the first
                    // set.
                    laExpVar.Add(item.Key, item.Value);
                }
            }
            // Replaces the whole variable set, so a name missing from a mode's set, such as
            // CurMinStick in the standard and seconds modes, is not defined for that evaluation.
            pcExpressionEvaluator.Variables = laExpVar;
        }

        // Standard mode: aoTime must be a boxed TimeSpan.
        if (Timer.Config.RadUseTimer)
        {
            lsFormat = Timer.Config.TbRoundTimeString;
            // Hours fold in whole days: 1 day, 2 hours and 3 minutes gives CurMinHour 26 and
            // CurMinMin 3, while CurMinTotalHr is 26.05.
            TimeSpan lsTimeSpanValue = (TimeSpan)aoTime;
            Dictionary<string, object> laExpVar = new Dictionary<string, object>
            {
                { "CurMinHour", (lsTimeSpanValue.Days * 24 + lsTimeSpanValue.Hours) },
                { "CurMinMin", lsTimeSpanValue.Minutes },
                { "CurMinSec", lsTimeSpanValue.Seconds },
                { "CurMinMS", lsTimeSpanValue.Milliseconds },
                { "CurMinTotalHr", lsTimeSpanValue.TotalHours },
                { "CurMinTotalMin", lsTimeSpanValue.TotalMinutes },
                { "CurMinTotalSec", lsTimeSpanValue.TotalSeconds },
                { "CurMinTotalMS", lsTimeSpanValue.TotalMilliseconds },
                { "RunCount", alRunNumber }
            };

            if (Timer.Config.CkUseTimerSub && aoRoundTime != null)
            {
                lsFormat = Timer.Config.TbRoundTime2String;
                TimeSpan lsTimeSpanValue2 = (TimeSpan)aoRoundTime;
                foreach (var item in new Dictionary<string, object>
                    {
                        { "CurMinHour2", (lsTimeSpanValue2.Days * 24 + lsTimeSpanValue2.Hours) },
                        { "CurMinMin2", lsTimeSpanValue2.Minutes },
                        { "CurMinSec2", lsTimeSpanValue2.Seconds },
                        { "CurMinMS2", lsTimeSpanValue2.Milliseconds },
                        { "CurMinTotalHr2", lsTimeSpanValue2.TotalHours },
                        { "CurMinTotalMin2", lsTimeSpanValue2.TotalMinutes },
                        { "CurMinTotalSec2", lsTimeSpanValue2.TotalSeconds },
                        { "CurMinTotalMS2", lsTimeSpanValue2.TotalMilliseconds },
                    })
                {
                    laExpVar.Add(item.Key, item.Value);
                }
            }
            pcExpressionEvaluator.Variables = laExpVar;
        }

        // Seconds mode matches standard mode but has no millisecond variables; aoTime and
        // aoRoundTime must be boxed TimeSpan values.
        if (Timer.Config.RadUseSecondsTimer)
        {
            lsFormat = Timer.Config.TbLowResTimerString;
            TimeSpan lsTimeSpanValue = (TimeSpan)aoTime;
            Dictionary<string, object> laExpVar = new Dictionary<string, object>
            {
                { "CurMinHour", (lsTimeSpanValue.Days * 24 + lsTimeSpanValue.Hours) },
                { "CurMinMin", lsTimeSpanValue.Minutes },
                { "CurMinSec", lsTimeSpanValue.Seconds },
                { "CurMinTotalHr", lsTimeSpanValue.TotalHours },
                { "CurMinTotalMin", lsTimeSpanValue.TotalMinutes },
                { "CurMinTotalSec", lsTimeSpanValue.TotalSeconds },
                { "RunCount", alRunNumber }
            };

            if (Timer.Config.CkUseTimerSub && aoRoundTime != null)
            {
                lsFormat = Timer.Config.TbLowResTimer2String;
                TimeSpan lsTimeSpanValue2 = (TimeSpan)aoRoundTime;
                foreach (var item in new Dictionary<string, object>
                    {
                        { "CurMinHour2", (lsTimeSpanValue2.Days * 24 + lsTimeSpanValue2.Hours) },
                        { "CurMinMin2", lsTimeSpanValue2.Minutes },
                        { "CurMinSec2", lsTimeSpanValue2.Seconds },
                        { "CurMinTotalHr2", lsTimeSpanValue2.TotalHours },
                        { "CurMinTotalMin2", lsTimeSpanValue2.TotalMinutes },
                        { "CurMinTotalSec2", lsTimeSpanValue2.TotalSeconds },
                    })
                {
                    laExpVar.Add(item.Key, item.Value);
                }
            }
            pcExpressionEvaluator.Variables = laExpVar;

        }

        // The result is whatever the evaluator produces, turned into text by its own ToString.
        return pcExpressionEvaluator.Evaluate(lsFormat).ToString();
    }

    /// <summary>
    /// Reads the list through the singleton, which is this same instance. Each label is followed by
    /// CR LF, so a non-empty result ends with a line break and an empty list gives an empty string.
    /// </summary>
    public string JoinEntries()
    {
        string lsResult = string.Empty;
        foreach (ResultEntry oRoundTime in TimingCalculator.GetInstance().GetEntries())
        {
            // ResultEntry.ToString returns Label, so only labels are joined, not the stored time
            // values.
            lsResult += oRoundTime.ToString() + "\r\n";
        }
        return lsResult;
    }

    #endregion methods
}
