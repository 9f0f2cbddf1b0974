using System;

namespace CYLATRO.Wawi.Amazon.Repricer.Client.Calls.Exceptions
{
    /// <summary>
    /// The repricer backend could not be reached or refused the request; the message says why.
    /// </summary>
    public class RequestFailedException : Exception
    {
        public RequestFailedException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
