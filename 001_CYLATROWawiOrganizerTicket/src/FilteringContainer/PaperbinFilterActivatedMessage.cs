/*
 * Empty marker message whose arrival alone signals that the paper bin filter was switched on.
 */
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer
{
  [SuppressMessage("ReSharper", "UnusedType.Global")]
  [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
  internal sealed class PaperbinFilterActivatedMessage
  {
    public PaperbinFilterActivatedMessage()
    {
    }
  }
}
