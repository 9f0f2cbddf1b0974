/*
 * Builds the starting HTML for a reply to a ticket message: blank lines, the user's signature, a
 * horizontal rule, a metadata block about the quoted message, and then that message's HTML. The
 * metadata block depends on who created the ticket. For a ticket created by a user it gives the
 * creation date and time. Otherwise it gives the sender address and the send date, and in both
 * cases the subject follows. Text taken from the message is HTML-encoded before it is inserted
 * into the resource masks.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System.Net;
using System.Text;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.CreateMessage
{
    internal static class HtmlMessageBuilder
    {
        /// <summary>
        /// An empty table with only a bottom border, which draws a full-width line above the quoted
        /// part.
        /// </summary>
        const string HorizontalSeparator = "<table style=\"border-bottom: 1px solid black; width:100%;\"><tr><td></td></tr></table>";

        const string NewLine = "<br /> <br />";

        /// <summary>
        ///  Erstellt Vorlage für Antwortnachricht.
        /// </summary>
        /// <param name="latestIncomingTicketEntry">Neueste eingehende Nachricht, um auszulesen ob Nachricht die erste ist oder nicht</param>
        /// <param name="isUserCreatedTicket"><c>True</c> wenn Ticket durch CYLATRO-Wawi-Benutzer erstellt wurde, sonst <c>false</c>.</param>
        /// <param name="matchingSignature">Beinhaltet die Signatur, die an die jeweilige Nachrichten angefügt wird </param>
        /// <returns>Erstelltes HTML</returns>
        internal static string BuildHtmlMessageFor(TicketdetailsNachrichtMitInhalt latestIncomingTicketEntry, bool isUserCreatedTicket, Core.Domain.ExternalCommunication.OutboundCommunication.UserSignature matchingSignature)
        {
            // A missing signature becomes an empty string, so the reply still has the same
            // blank-line layout.
            var signature = matchingSignature == null ? string.Empty : matchingSignature.SignatureHtml;

            // Falls back to an empty HTML document when the message has no stored HTML content.
            var quotedHtmlContent = latestIncomingTicketEntry.HtmlContentsVorVorgangserkennung ?? "<html><body /></html>";
            var messageMetadata = new StringBuilder();


            if (isUserCreatedTicket)
            {
                messageMetadata.AppendFormat(Resources.Ticketdetails_TicketBeantworten_Editor_Metainformationen_ErstelltHtmlMask,
                            latestIncomingTicketEntry.Nachricht.Erstelldatum.ToLongDateString(),
                            latestIncomingTicketEntry.Nachricht.Erstelldatum.ToLongTimeString());
            }
            else
            {
                // A null sender channel, or a null send date in the next mask, gives a null
                // argument, and string formatting renders that as an empty field instead of
                // failing.
                messageMetadata.AppendFormat(Resources.Ticketdetails_TicketBeantworten_Editor_Metainformationen_AbsenderHtmlMask,
                            WebUtility.HtmlEncode(latestIncomingTicketEntry.Nachricht.AbsenderAntwortkanal?.ResponseAddress));
                messageMetadata.AppendFormat("{0}{1}", NewLine,
                    string.Format(Resources.Ticketdetails_TicketBeantworten_Editor_Metainformationen_GesendetHtmlMask,
                        latestIncomingTicketEntry.Nachricht.Sendedatum?.ToLongDateString(),
                        latestIncomingTicketEntry.Nachricht.Sendedatum?.ToLongTimeString()));
            }

            messageMetadata.AppendFormat("{0}{1}", NewLine, string.Format(Resources.Ticketdetails_TicketBeantworten_Editor_Metainformationen_BetreffHtmlMask,
                WebUtility.HtmlEncode(latestIncomingTicketEntry.Nachricht.Betreff)));

            // The eight parts are joined with CRLF in this order: blank, signature, blank,
            // separator, blank, metadata, blank, quoted HTML.
            return string.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n{4}\r\n{5}\r\n{6}\r\n{7}", NewLine, signature, NewLine, HorizontalSeparator, NewLine, messageMetadata, NewLine,quotedHtmlContent);
        }

    }
}
