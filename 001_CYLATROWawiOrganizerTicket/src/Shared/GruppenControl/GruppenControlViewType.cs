/*
 * Picks the Simple or Extended display of the GruppenControl.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.GruppenControl
{
 public enum GruppenControlViewType
 {
  Simple,
  Extended
 }
}
