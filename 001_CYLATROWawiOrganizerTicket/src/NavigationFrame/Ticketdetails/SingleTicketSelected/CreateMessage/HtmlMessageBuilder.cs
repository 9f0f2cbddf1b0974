/*
 * Builds the initial HTML body of a reply. The result has, in order, the signature, a horizontal
 * rule, a block of facts about the newest incoming message and that message's own HTML, with
 * blank-line breaks between the parts. For a ticket a user created, the facts are the creation
 * date and time; otherwise they are the sender and the sent date and time. The subject line is
 * added in both cases.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System.Globalization;
using System.Text;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal static class HtmlMessageBuilder
    {
        private const string HorizontalSeparator = "<table style=\"border-bottom: 1px solid black; width:100%;\"><tr><td></td></tr></table>";
        private const string NewLine = "<br /> <br />";

        internal static string BuildHtmlMessageFor(
            TicketdetailsNachrichtMitInhalt neuesteEingehendeNachricht,
            bool ticketVonBenutzerAngelegt,
            UserSignature matchingSignature)
        {
            // A missing signature gives an empty string, so the signature slot is left blank
            // rather than failing.
            var signatureHtml = matchingSignature == null ? string.Empty : matchingSignature.SignatureHtml;

            // When the message has no HTML content, an empty HTML document is used in its place.
            var metaInformationHtmlPart = neuesteEingehendeNachricht.HtmlContentsVorVorgangserkennung ?? "<html><body /></html>";

            var originalMessageAndOtherMetaInformation = new StringBuilder();

            if (ticketVonBenutzerAngelegt)
            {
                originalMessageAndOtherMetaInformation.AppendFormat(
                    CultureInfo.CurrentCulture,
                    Resources.Ticketdetails_TicketBeantworten_Editor_Metainformationen_ErstelltHtmlMask,
                    neuesteEingehendeNachricht.Nachricht.Erstelldatum.ToLongDateString(),
                    neuesteEingehendeNachricht.Nachricht.Erstelldatum.ToLongTimeString());
            }
            else
            {
                // A missing sender channel gives a null argument, which string formatting writes
                // as empty text.
                originalMessageAndOtherMetaInformation.AppendFormat(
                    CultureInfo.CurrentCulture,
                    Resources.Ticketdetails_TicketBeantworten_Editor_Metainformationen_AbsenderHtmlMask,
                    neuesteEingehendeNachricht.Nachricht.AbsenderAntwortkanal?.ResponseAddress);

                originalMessageAndOtherMetaInformation.AppendFormat(
                    CultureInfo.CurrentCulture,
                    "{0}{1}",
                    NewLine,
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.Ticketdetails_TicketBeantworten_Editor_Metainformationen_GesendetHtmlMask,
                        neuesteEingehendeNachricht.Nachricht.Sendedatum?.ToLongDateString(),
                        neuesteEingehendeNachricht.Nachricht.Sendedatum?.ToLongTimeString()));
            }

            originalMessageAndOtherMetaInformation.AppendFormat(
                CultureInfo.CurrentCulture,
                "{0}{1}",
                NewLine,
                string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_TicketBeantworten_Editor_Metainformationen_BetreffHtmlMask, neuesteEingehendeNachricht.Nachricht.Betreff));

            // Adds a CRLF between the parts. The resulting layout is: breaks, signature, breaks,
            // rule, breaks, metadata block, breaks, original HTML.
            return $"{NewLine}\r\n{signatureHtml}\r\n{NewLine}\r\n{HorizontalSeparator}\r\n{NewLine}\r\n{originalMessageAndOtherMetaInformation}\r\n{NewLine}\r\n{metaInformationHtmlPart}";
        }
    }
}
