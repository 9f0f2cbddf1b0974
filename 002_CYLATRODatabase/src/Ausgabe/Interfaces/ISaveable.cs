using System;

namespace CYLATRO.Database.Ausgabe.Interfaces
{
    /// <summary>
    /// Eine Ausgabe die gespeichert werden kann.
    /// </summary>
    public interface ISaveable : IOutputable
    {
        /// <summary>
        /// Wird ausgelöst, wenn das Speichern beginnt.
        /// </summary>
        void OnSavingStarting();

        /// <summary>
        /// Wird ausgelöst, nach dem der Speichern beendet wurde.
        /// </summary>
        /// <param name="exception">Exception, die beim Speichern aufgetreten ist oder null, wenn alles fehlerfrei verlief.</param>
        void OnSavingFinished(Exception exception);
    }
}
