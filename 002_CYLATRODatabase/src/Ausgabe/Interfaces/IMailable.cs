using System;

namespace CYLATRO.Database.Ausgabe.Interfaces
{
    /// <summary>
    /// Eine Ausgabe die per Mail an einen Empfänger übertragen werden kann.
    /// </summary>
    public interface IMailable : IOutputable
    {
        /// <summary>
        /// E-Mail Empfänger.
        /// </summary>
        string cMailEmpfaenger { get; }

        /// <summary>
        /// Wird ausgelöst, wenn das Senden der Mail beginnt.
        /// </summary>
        void OnMailingStarting();

        /// <summary>
        /// Wird ausgelöst, nach dem das Mailsenden beendet wurde.
        /// </summary>
        /// <param name="exception">Exception, die beim Mailsenden aufgetreten ist oder null, wenn alles fehlerfrei verlief.</param>
        void OnMailingFinished(Exception exception);
    }
}
