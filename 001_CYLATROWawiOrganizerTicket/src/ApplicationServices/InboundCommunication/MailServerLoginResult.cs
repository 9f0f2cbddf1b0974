/*
 * Carries the outcome of a mail server login, a success flag plus its exception, both fixed at
 * construction.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication;

public sealed class MailServerLoginResult
{
	public MailServerLoginResult(bool success, MailServerLoginException exception)
	{
		Success = success;
		Exception = exception;
	}

	public bool Success { get; }

	public MailServerLoginException Exception { get; }
}
