using System.Collections.Generic;

namespace CYLATRO.Domain.Base
{
    /// <summary>
    /// Enthält eine Auflistung der <see cref="ChangeTrackingObject"/>s, die innerhalb des Scopes verändert und gespeichert werden.
    /// </summary>
    /// <typeparam name="TEntity">Typ der Datenobjekte</typeparam>
    /// <remarks>Diese Klasse überwacht neue Datensätze (<see cref="ChangeTrackingObject.Id"></see> <c>!=</c> <see cref="IIdentifiable.Id"/> <c>.IsSpecialValue()</c>) selbstständig</remarks>
    public interface IEntityMap<out TEntity> : global::System.IDisposable
        where TEntity : ChangeTrackingObject, IChangeTrackingObject, new()
    {
        /// <summary>
        /// Alle Objekte dieses NHibernate-Repositoriums erneut in diesem Scope abfragen.
        /// </summary>
        IEnumerable<TEntity> Entities { get; }
    }
}
