/*
 * Sends the success or failure page from ResponseTemplate as the UTF-8 body of an HttpListener
 * response, then closes the output stream.
 */
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Listener;

internal class ResponseWriter
{
	private readonly ResponseTemplate _template = new();

	internal Task WriteSuccess(HttpListenerContext context)
	{
		string text = _template.Success();
		return WriteText(context, text);
	}

	internal Task WriteFailure(HttpListenerContext context)
	{
		string text = _template.Failure();
		return WriteText(context, text);
	}

	private Task WriteText(HttpListenerContext context, string text)
	{
		HttpListenerResponse response = context.Response;
		var buffer = Encoding.UTF8.GetBytes(text);
		// The length comes from the encoded byte count rather than the character count, because
		// non-ASCII characters take several bytes in UTF-8.
		response.ContentLength64 = buffer.Length;
		// Closing the output stream in the continuation ends the response. The close runs whether
		// the write completed or faulted.
		return response.OutputStream
			.WriteAsync(buffer, 0, buffer.Length)
			.ContinueWith(_ => response.OutputStream.Close());
	}
}
