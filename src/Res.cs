/// <summary>
/// Texts and default round formats of the settings dialog. Each default is evaluated by
/// TimingCalculator with the variables of its timer mode and gives "n(y)": the round number and
/// the time; the ...2 forms add the time of the current round after it.
/// </summary>
public static class Res
{
    public const string PipeNameInvalidText = "The pipe name prefix must be 1 to 32 characters long.";
    public const string PipeNameInvalidTitle = "Invalid pipe name";
    public const string SubConfirmClose = "Discard changes";
    public const string SubConfirmCloseText = "Close the settings without saving your changes?";
    public const string SubPopupNewRound = "New round";
    /// <summary>
    /// Added after the new-round popup text; the example matches the default format shown below.
    /// </summary>
    public const string PopupNewRoundTextPostfix = "\n\nExample: RunCount + \"(\" + CurMinSec + \")\" gives 3(12) for the third round at 12 seconds.";
    public const string SubPopupHighResTimer = "950us timer";
    public const string PopupHighResTimerTextPostfix = "\n\nUse it only where the 15ms timer is not accurate enough.";
    public const string SubPopupUpdateInterval = "Update interval";
    public const string DirInfo = "Info";
    public const string FileInfoIpc = "ipc.txt";

    /// <summary>
    /// Hours unpadded, minutes and seconds two digits, milliseconds three: round 3 at 1:02:03.456
    /// gives "3(1:02:03.456)".
    /// </summary>
    public const string CfgTimerTextDefault = "RunCount + \"(\" + CurMinHour + \":\" + CurMinMin.ToString(\"00\") + \":\" + CurMinSec.ToString(\"00\") + \".\" + CurMinMS.ToString(\"000\") + \")\"";
    /// <summary>
    /// Appends " +" and the round's own time, as in "3(1:02:03.456) +0:00:07.008".
    /// </summary>
    public const string CfgTimerText2Default = CfgTimerTextDefault + " + \" +\" + CurMinHour2 + \":\" + CurMinMin2.ToString(\"00\") + \":\" + CurMinSec2.ToString(\"00\") + \".\" + CurMinMS2.ToString(\"000\")";
    /// <summary>
    /// Drops milliseconds for the seconds timer: "3(1:02:03)".
    /// </summary>
    public const string CfgLowResTimerTextDefault = "RunCount + \"(\" + CurMinHour + \":\" + CurMinMin.ToString(\"00\") + \":\" + CurMinSec.ToString(\"00\") + \")\"";
    public const string CfgLowResTimerText2Default = CfgLowResTimerTextDefault + " + \" +\" + CurMinHour2 + \":\" + CurMinMin2.ToString(\"00\") + \":\" + CurMinSec2.ToString(\"00\")";
    /// <summary>
    /// CurMinStick follows the milliseconds with three more digits: 1:02:03.456789 gives
    /// "3(1:02:03.456789)".
    /// </summary>
    public const string CfgHighResTimerTextDefault = "RunCount + \"(\" + CurMinHour + \":\" + CurMinMin.ToString(\"00\") + \":\" + CurMinSec.ToString(\"00\") + \".\" + CurMinMS.ToString(\"000\") + CurMinStick.ToString(\"000\") + \")\"";
    /// <summary>
    /// The round's own time in the same six-digit layout: "+0:00:07.008009" for 7008009 µs.
    /// </summary>
    public const string CfgHighResTimerText2Default = CfgHighResTimerTextDefault + " + \" +\" + CurMinHour2 + \":\" + CurMinMin2.ToString(\"00\") + \":\" + CurMinSec2.ToString(\"00\") + \".\" + CurMinMS2.ToString(\"000\") + CurMinStick2.ToString(\"000\")";
}
