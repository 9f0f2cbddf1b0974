/*
 * Checks whether a server port accepts a TCP connection and returns the outcome as a result object
 * instead of throwing. A socket failure is wrapped in a connection exception whose message names
 * the channel.
 */
using System.Net.Sockets;
using System.Threading.Tasks;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.InboundCommunication
{
    public class TcpConnectionTester : Core.Domain.InboundCommunication.IInputChannelConnectionTester
    {
        public async Task<MailServerConnectionResult> IsConnectionAvailableAsync(string channelName, string serverAdress, int portNumber)
        {
            try
            {
                using (var tcpClient = new TcpClient())
                {
                    // The using block closes the socket right after a successful connect, so only
                    // reachability is tested.
                    await tcpClient.ConnectAsync(serverAdress, portNumber);
                    return new MailServerConnectionResult(true, exception: null);
                }
            }
            catch (SocketException ex)
            {
                // Only SocketException becomes a failed result; any other exception propagates to
                // the caller.
                var connectionException = new MailServerConnectionException(string.Format(Resources.TicketListe_MailSync_FehlerBeimVerbindungsaufbau, channelName), ex);
                return new MailServerConnectionResult(false, connectionException);
            }
        }
    }
}
