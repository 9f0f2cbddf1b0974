/*
 * Enumerates five outcomes of an output-channel existence check; the code that returns each one
 * defines its meaning.
 */
namespace CYLATRO.Wawi.Organizer.Ticket
{
    public enum EnsureOutputChannelExistsResult
    {
        KanaeleBereitsVorhanden,
        AusgangskanalWurdeAngelegt,
        StandardAusgangskanalWurdeAngelegtOderGesetzt,
        KeinAusgangskanalVorhanden,
        KeinStandardAusgangskanalVorhanden,
    }
}
