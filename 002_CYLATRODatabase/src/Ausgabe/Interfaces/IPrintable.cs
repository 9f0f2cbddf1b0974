using System;

namespace CYLATRO.Database.Ausgabe.Interfaces
{
    /// <summary>
    /// Eine Ausgabe die an einen Drucker übertragen werden kann.
    /// </summary>
    public interface IPrintable : IOutputable
    {
        /// <summary>
        /// Der in der Warteschlange angezeigte Eintrag.
        /// </summary>
        string PrintJobName { get; }

        /// <summary>
        /// Wird ausgelöst, wenn der Druck beginnt.
        /// </summary>
        void OnPrintingStarting();

        /// <summary>
        /// Wird ausgelöst, nach dem der Druck beendet wurde.
        /// </summary>
        /// <param name="exception">Exception, die beim Druck aufgetreten ist oder null, wenn der Druck fehlerfrei verlief.</param>
        void OnPrintingFinished(Exception exception);
    }
}
