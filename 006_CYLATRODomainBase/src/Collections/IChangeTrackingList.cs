using System.Collections.Generic;
using System.Collections.Specialized;

namespace CYLATRO.Domain.Base.Collections
{
    /// <summary>
    /// Bietet Methoden für die veränderungsgetriggerte Persistenz von ChangeTrackingObjects innerhalb einer Liste an.
    /// </summary>
    /// <typeparam name="T">Typ der Objekte in der Liste</typeparam>
    public interface IChangeTrackingList<out T>: INotifyCollectionChanged
    {
        /// <summary>
        /// Enumeriert die Einträge mit dem Status ItemAdded
        /// </summary>
        /// <returns>Auflistung der betreffenden Einträge</returns>
        IEnumerable<T> GetAddedItems();

        /// <summary>
        /// Enumeriert die Einträge mit dem Status ItemDeleted
        /// </summary>
        /// <returns>Auflistung der betreffenden Einträge</returns>
        IEnumerable<T> GetDeletedItems();
        
        /// <summary>
        /// Enumeriert die Einträge mit dem Status ItemModified
        /// </summary>
        /// <returns>Auflistung der betreffenden Einträge</returns>
        IEnumerable<T> GetModifiedItems();
    }
}
