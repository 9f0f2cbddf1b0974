/*
 * Whether the attachments control only shows attachments or also lets them change.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl
{
 internal enum AttachmentsInteractionMode
 {
  Readonly,
  ReadWrite
 }
}
