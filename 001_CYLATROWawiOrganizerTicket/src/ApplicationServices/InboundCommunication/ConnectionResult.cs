/*
 * Enumerates three connection outcomes: success, failure worth retrying, and final failure.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication
{
    internal enum ConnectionResult
    {
        Successfull,
        FailedShouldRetry,
        FailedFinal,
    }
}
