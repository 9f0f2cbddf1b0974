namespace CYLATRO.Wawi.Style.Controls.Browser;

/// <summary>
/// A message (JSON) for the page of an embedded browser.
/// </summary>
public delegate void WebMessageSendEventHandler(object sender, string webMessageAsJson);
