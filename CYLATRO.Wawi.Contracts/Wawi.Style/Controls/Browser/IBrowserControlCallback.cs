namespace CYLATRO.Wawi.Style.Controls.Browser;

/// <summary>
/// Data context of an embedded browser that exchanges web messages (JSON) with the loaded page.
/// </summary>
public interface IBrowserControlCallback
{
    /// <summary>
    /// Raised to post a message to the page.
    /// </summary>
    event WebMessageSendEventHandler WebMessageSend;

    /// <summary>
    /// Called with each message the page posts.
    /// </summary>
    Task WebMessageReceivedAsync(string webMessageAsJson, CancellationToken cancellationToken = default);
}
