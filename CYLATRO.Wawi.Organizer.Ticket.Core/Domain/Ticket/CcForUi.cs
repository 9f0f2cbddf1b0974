namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket
{
    /// <summary>A copy receiver of a message as the details show it.</summary>
    public sealed class CcForUi
    {
        public CcForUi(string responseAddress)
        {
            ResponseAddress = responseAddress;
        }

        public string ResponseAddress { get; }
    }
}
