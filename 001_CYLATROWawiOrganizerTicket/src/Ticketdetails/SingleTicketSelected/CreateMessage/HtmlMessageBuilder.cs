/*
 * Builds the initial HTML body of a reply. In order it contains spacing, the user's signature, a
 * horizontal rule, a metadata block and the quoted HTML of the newest incoming message. The
 * metadata comes from resource masks formatted with the current culture. It shows the creation
 * date and time for tickets the user created, and otherwise the sender address with the sent date
 * and time; the subject line is always appended.
 */
using System.Globalization;
using System.Text;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.CreateMessage
{
    internal static class HtmlMessageBuilder
    {
        /// <summary>
        /// A one-cell table with only a bottom border, used as a full-width divider.
        /// </summary>
        private const string HorizontalSeparator = "<table style=\"border-bottom: 1px solid black; width:100%;\"><tr><td></td></tr></table>";
        /// <summary>
        /// Used as a spacer between every section.
        /// </summary>
        private const string NewLine = "<br /> <br />";

        internal static string BuildHtmlMessageFor(TicketdetailsNachrichtMitInhalt neuesteEingehendeNachricht,
            bool ticketVonBenutzerAngelegt,
            UserSignature matchingSignature)
        {
            // A missing signature becomes an empty string, so its slot stays empty and the layout
            // is unchanged.
            string htmlSignature = matchingSignature?.SignatureHtml ?? string.Empty;
            // Falls back to an empty HTML document when the message has no content.
            string messageText = neuesteEingehendeNachricht.HtmlContentsVorVorgangserkennung
                                 ?? "<html><body /></html>";

            StringBuilder metaInformationBuilder = new StringBuilder();
            if (ticketVonBenutzerAngelegt)
            {
                metaInformationBuilder.AppendFormat(CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_TicketBeantworten_Editor_Metainformationen_ErstelltHtmlMask,
                    neuesteEingehendeNachricht.Nachricht.Erstelldatum.ToLongDateString(),
                    neuesteEingehendeNachricht.Nachricht.Erstelldatum.ToLongTimeString());
            }
            else
            {
                metaInformationBuilder.AppendFormat(CultureInfo.CurrentCulture,
                    Resources
                        .Ticketdetails_TicketBeantworten_Editor_Metainformationen_AbsenderHtmlMask,
                    neuesteEingehendeNachricht.Nachricht.AbsenderAntwortkanal?.ResponseAddress);
                // Sendedatum is nullable; when it is null, the date and time placeholders in the
                // mask are filled with empty text.
                metaInformationBuilder.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}", NewLine,
                    string.Format(CultureInfo.CurrentCulture,
                        Resources
                            .Ticketdetails_TicketBeantworten_Editor_Metainformationen_GesendetHtmlMask,
                        neuesteEingehendeNachricht.Nachricht.Sendedatum?.ToLongDateString(),
                        neuesteEingehendeNachricht.Nachricht.Sendedatum?.ToLongTimeString()));
            }

            metaInformationBuilder.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}", NewLine, string.Format(
                CultureInfo.CurrentCulture,
                Resources
                    .Ticketdetails_TicketBeantworten_Editor_Metainformationen_BetreffHtmlMask,
                neuesteEingehendeNachricht.Nachricht.Betreff));

            // The output is NewLine, signature, NewLine, separator, NewLine, metadata, NewLine and
            // message text, each part except the last followed by CRLF. The builder is passed as
            // an argument and rendered through ToString.
            return string.Format("{0}\r\n" + "{1}\r\n" + "{2}\r\n" + "{3}\r\n" + "{4}\r\n" + "{5}\r\n" + "{6}\r\n" +
                                 "{7}", NewLine, htmlSignature, NewLine, HorizontalSeparator, NewLine,
                metaInformationBuilder, NewLine, messageText);
        }
    }
}
