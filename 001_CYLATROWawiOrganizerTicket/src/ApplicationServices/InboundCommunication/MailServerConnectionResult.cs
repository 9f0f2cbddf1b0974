/*
 * Reports whether connecting to a mail server worked and, on failure, can carry a
 * MailServerConnectionException. The exception's constructors are internal, so only this assembly
 * can create one, though other code can still catch it.
 */
using System;
using System.Runtime.Serialization;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication
{
 public sealed class MailServerConnectionResult
 {
  /// <summary>
  /// The exception defaults to null, and nothing ties it to the flag, so a failed result may also
  /// come without an exception.
  /// </summary>
  public MailServerConnectionResult(bool success, MailServerConnectionException exception = null)
  {
   Success = success;
   Exception = exception;
  }

  public bool Success { get; }
  public MailServerConnectionException Exception { get; }
 }

 public class MailServerConnectionException : Exception
 {
  internal MailServerConnectionException(string message) : base(message)
  {
  }

  internal MailServerConnectionException(string message, Exception innerException) : base(message, innerException)
  {
  }

  internal MailServerConnectionException(SerializationInfo info, StreamingContext context) : base(info, context)
  {
  }
 }
}
