/// <summary>
/// Holds one update-check result: the version as a decimal, which UpdateFormOnResult compares with
/// the running assembly, the download Url, and release-note lines. The version starts at zero, Logs
/// starts as an empty list and Url as null.
/// </summary>
public sealed class VersionInfo
{
    private decimal _version = new decimal(0);
    private string _url;
    private System.Collections.Generic.List<string> _logs = new System.Collections.Generic.List<string>();

    /// <summary>
    /// App version
    /// </summary>
    public decimal version
    {
        get { return _version; }
        set { _version = value; }
    }
    /// <summary>
    /// Download Url
    /// </summary>
    public string Url
    {
        get { return _url; }
        set { _url = value; }
    }
    /// <summary>
    /// Logs
    /// </summary>
    /// <returns>Version Logs</returns>
    public System.Collections.Generic.List<string> Logs
    {
        get { return _logs; }
        set { _logs = value; }
    }
}
