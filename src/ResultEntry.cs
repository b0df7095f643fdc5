/// <summary>
/// Structure holding a time value and its text
/// </summary>
public sealed class ResultEntry
{
    #region fields

    /// <summary>
    /// Holds whatever Value type the timer mode passed in: Int64 or TimeSpan.
    /// </summary>
    public object Value = 0;
    public string Label = string.Empty;

    #endregion fields

    public ResultEntry(object aoTime, string asLabel)
    {
        Value = aoTime;
        Label = asLabel;
    }

    #region methods

    public override string ToString()
    {
        // Returns only the label; JoinEntries and list displays rely on this.
        return Label;
    }

    #endregion methods
}
