/*
 * Builds the HTML page returned to the browser after the login callback: one fixed page with a
 * logo, a heading and a paragraph filled with localized resource strings. Success and Failure
 * differ only in the heading, and both use the same note text. Each resource string is
 * HTML-encoded before it goes into the template, so any markup characters in a translation show as
 * plain text.
 */
using System.Net;
using CYLATRO.Wawi.Oauth.Module.Properties;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Listener;

internal class ResponseTemplate
{
	/// <summary>
	/// This is a composite format string. The doubled braces in the CSS come out as single literal
	/// braces after string.Format, {0} receives the heading and {1} the paragraph. Any new CSS rule
	/// written with single braces would make string.Format throw a FormatException.
	/// </summary>
	private static readonly string Template = "<html>" +
		                                   "<head> " +
		                                   "<style>" +
		                                   "h1{{color: #324350; font-family: museo; font-size: 40px;margin: 0;padding-left: 100px;}}" +
		                                   "p{{padding-left: 100px;}}" +
		                                   "div#logo{{float: left;}}" +
		                                   "div#container{{position: absolute; width: 400px; height: 200px; top: 50%; left: 50%; margin: -100px 0 0 -200px;}}" +
		                                   "</style> " +
		                                   "</head>" +
		                                   "<body> " +
		                                   "<div id=\"container\"> " +
		                                   "<div id=\"logo\"><svg preserveAspectRatio=\"xMinYMin meet\" xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 76.1 56.7\" width=\"76.1\" height=\"100%\"><path class=\"logo\" d=\"M68.3,0H7.8C3.5,0,0,3.5,0,7.8v41.1c0,4.3,3.5,7.8,7.8,7.8h60.5c4.3,0,7.8-3.5,7.8-7.8V7.8C76.1,3.5,72.6,0,68.3,0z M29.5,41.1c0,3.8-0.8,6.2-2.4,7.2c-1.1,0.6-3.7,1-7.8,1c-3.3,0-5.5-0.5-6.5-1.5c-1-1-1.5-3.2-1.5-6.6v-8.8h7.8v8.2c0,1.8,0.7,2.1,1.3,2.1c0.5,0,1.1-0.3,1.2-1.5V9.3h7.8V41.1z M47.3,15.6h-3.9v33.5h-7.9V15.6h-3.9V9.3h15.7V15.6z M62.5,49.1H49.9V9.3h7.8v33.2h4.8V49.1z\"></path></svg></div>" +
		                                   "<h1>{0}</h1>" +
		                                   "<p>{1}</p>" +
		                                   "</div>" +
		                                   "</body>" +
		                                   "</html>";

	internal string Success()
	{
		// Encoding happens per value rather than on the whole page, because the template's own
		// tags must stay markup.
		var htmlSafeSuccess = WebUtility.HtmlEncode(Resources.Login_Listener_Response_Success);
		var htmlSafeNote = WebUtility.HtmlEncode(Resources.Login_Listener_Response_Note);
		return string.Format(Template, htmlSafeSuccess, htmlSafeNote);
	}

	/// <summary>
	/// Builds the same page as Success, with only the heading changed.
	/// </summary>
	internal string Failure()
	{
		var htmlSafeFailure = WebUtility.HtmlEncode(Resources.Login_Listener_Response_Failure);
		var htmlSafeNote = WebUtility.HtmlEncode(Resources.Login_Listener_Response_Note);
		return string.Format(Template, htmlSafeFailure, htmlSafeNote);
	}
}
