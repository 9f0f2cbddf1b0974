using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;

namespace CYLATRO.Wawi.CoreConnector.Contracts.Servicedesk
{
    /// <summary>What the service desk needs from the Wawi's print and document output (handed in by the host program).</summary>
    public interface IServicedeskCoreConnector
    {
        /// <summary>True when a save template exists for the record's kind, so it can be written as a document.</summary>
        bool SpeichernVorlageForVorgangsTypExists(IVorgang vorgang);

        /// <summary>Writes the record as a document into the folder and returns the file's path.</summary>
        Task<string> SaveVorgangToHardDriveAsync(IVorgang vorgang, string directory, string documentName);
    }
}
