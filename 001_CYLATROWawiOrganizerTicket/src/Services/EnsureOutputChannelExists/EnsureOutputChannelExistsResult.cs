namespace CYLATRO.Wawi.Organizer.Ticket.Services.EnsureOutputChannelExists
{
    /// <summary>
    /// Describes the results of the <see cref="OutputChannelExistanceService.EnsureOutputChannelExistsOrThrow{T}"/> method
    /// </summary>
    public enum EnsureOutputChannelExistsResult
    {
        /// <summary>
        /// Outcome of ensuring an output channel exists. The first three count as success and the
        /// last two mean a channel is still missing.
        /// </summary>
        KanaeleBereitsVorhanden,

        AusgangskanalWurdeAngelegt,

        StandardAusgangskanalWurdeAngelegtOderGesetzt,

        KeinAusgangskanalVorhanden,

        KeinStandardAusgangskanalVorhanden
    }
}
