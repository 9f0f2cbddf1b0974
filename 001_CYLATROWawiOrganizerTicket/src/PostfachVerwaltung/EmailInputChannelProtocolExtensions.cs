/*
 * Extension method giving the abbreviation shown for a mail protocol: POP3, IMAP or SMTP; any
 * other value throws ArgumentOutOfRangeException.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using System;
using CYLATRO.Mailing;

public static class EmailInputChannelProtocolExtensions
{
    public static string GetDisplayString(this Protocol protocol)
    {
        return protocol switch
        {
            Protocol.Pop3 => "POP3",
            Protocol.Imap => "IMAP",
            Protocol.Smtp => "SMTP",
            _ => throw new ArgumentOutOfRangeException(nameof(protocol), protocol, null),
        };
    }
}
