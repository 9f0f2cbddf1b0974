using System;
using System.ComponentModel;

namespace CYLATRO.Database.Ausgabe.Interfaces;

/// <summary>
/// Eine Ausgabe die an einen Faxserver übertragen werden kann.
/// </summary>
public interface IFaxable : IOutputable
{
    /// <summary>
    /// Interne Faxnummer des Empfängers.
    /// </summary>
    [Browsable(false)]
    string FaxNummer { get; }

    /// <summary>
    /// Interner Faxname des Empfängers.
    /// </summary>
    [Browsable(false)]
    string FaxEmpfaenger { get; }

    /// <summary>
    /// Wird ausgelöst, wenn das Senden des Faxes beginnt.
    /// </summary>
    void OnFaxingStarting();

    /// <summary>
    /// Wird ausgelöst, nach dem das Faxsenden beendet wurde.
    /// </summary>
    /// <param name="exception">Exception, die beim Faxsenden aufgetreten ist oder null, wenn alles fehlerfrei verlief.</param>
    void OnFaxingFinished(Exception exception);
}
