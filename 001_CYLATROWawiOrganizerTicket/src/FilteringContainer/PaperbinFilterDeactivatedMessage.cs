/*
 * Empty marker message signalling that the paper bin filter was switched off.
 */
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer
{
  [SuppressMessage("ReSharper", "UnusedType.Global")]
  public class PaperbinFilterDeactivatedMessage
  {
    public PaperbinFilterDeactivatedMessage()
    {
    }
  }
}
