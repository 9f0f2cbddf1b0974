using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.ExternalCommunication.OutboundCommunication;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.ApplicationServices
{
    public interface ISendEmailService
    {
        Task SendMessageAsync(EmailOutputChannel outputChannel, string subject, string message, TimeSpan timeout);

        Task SendMessageAsync(EmailOutputChannel outputChannel, List<CopyRecipient> ccChannels, List<BlindCopyRecipient> bccChannels, string subject,
            string message, IReadOnlyCollection<string> attachments, TimeSpan timeout);
    }
}
