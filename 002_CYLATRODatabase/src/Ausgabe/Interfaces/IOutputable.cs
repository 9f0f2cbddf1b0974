using System;
using System.Collections;
using System.Collections.Generic;

namespace CYLATRO.Database.Ausgabe.Interfaces;

/// <summary>
/// Base output.
/// </summary>
public interface IOutputable
{
    /// <summary>
    ///   Vorgangsid der Ausgabe.
    /// </summary>
    string Vorgangsid { get; }

    /// <summary>
    /// Ausgabeid.
    /// </summary>
    int Id { get; }

    /// <summary>
    /// Wird ausgelöst, wenn die Ausgabe beginnt.
    /// </summary>
    void OnOutputStarting();

    /// <summary>
    /// Wird ausgelöst, nach dem die Ausgabe beendet wurde.
    /// </summary>
    /// <param name="exception">Exception, die bei der Ausgabe aufgetreten ist oder null, wenn alles fehlerfrei verlief.</param>
    void OnOutputFinished(Exception exception);
}

/// <summary>
/// Interface für Aufzählungen von <see cref="IOutputable"/>.
/// </summary>
public interface IOutputables : IEnumerable<IOutputable>
{
    /// <summary>
    /// Wird vor der Ausgabe aufgerufen.
    /// </summary>
    void PrepareForOutput();
}
