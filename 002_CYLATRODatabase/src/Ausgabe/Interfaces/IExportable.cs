using System;

namespace CYLATRO.Database.Ausgabe.Interfaces
{
    /// <summary>
    /// Eine Ausgabe die an einen Exporteur übertragen werden kann.
    /// </summary>
    public interface IExportable : IOutputable
    {
        /// <summary>
        /// Wird ausgelöst, wenn der Export beginnt.
        /// </summary>
        void OnExportStarting();

        /// <summary>
        /// Wird ausgelöst, nach dem der Export beendet wurde.
        /// </summary>
        /// <param name="exception">Exception, die beim Export aufgetreten ist oder null, wenn alles fehlerfrei verlief.</param>
        void OnExportFinished(Exception exception);
    }
}
