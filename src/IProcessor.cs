/// <summary>
/// Declares interfaces for supplying a processor, stepping through its current items, and
/// refreshing.
/// </summary>
internal interface IProcessorProvider
{
    IProcessor GetProcessor();
}

internal interface IProcessor
{
    bool IsDone();
    object GetCurrent();
    void Advance();
}

internal interface IRefreshable
{
    void Refresh();
}
