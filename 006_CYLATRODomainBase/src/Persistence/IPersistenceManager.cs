using System.Collections;

namespace CYLATRO.Domain.Base.Persistence
{
    /// <summary>
    /// Implementors of this interface are able to intercept persistence execution.
    /// </summary>
    /// <remarks>Every manager belongs to one persistence layer. This means to make a difference between BLL Extensions, NHibernate instance, etc.</remarks>
    public interface IPersistenceManager
    {
        /// <summary>
        /// Gets called before the objects are saved.
        /// </summary>
        /// <param name="items">List of the objects to save</param>
        /// <param name="args">Argument to this event.</param>
        void OnSaving(IEnumerable items, SavingEventArgs args);

        /// <summary>
        /// Gets called after the objects were saved.
        /// </summary>
        /// <param name="items">List of the objects to save</param>
        /// <param name="args">Argument to this event.</param>
        void OnSaved(IEnumerable items, SavedEventArgs args);

        /// <summary>
        /// Gets called before the objects are deleted.
        /// </summary>
        /// <param name="items">List of the objects to delete.</param>
        void OnDeleting(IEnumerable items);

        /// <summary>
        /// Gets called after the objects were deleted.
        /// </summary>
        /// <param name="items">List of the objects to delete.</param>
        void OnDeleted(IEnumerable items);

        /// <summary>
        /// Gets called before the objects are loaded.
        /// </summary>
        /// <param name="items">List of the objects to load.</param>
        void OnLoading(IEnumerable items);

        /// <summary>
        /// Gets called after the objects were loaded.
        /// </summary>
        /// <param name="items">List of the objects loaded.</param>
        void OnLoaded(IEnumerable items);

        /// <summary>
        /// Occurs, when the cache should be validated.
        /// </summary>
        event System.EventHandler CacheCheckRequest;

        /// <summary>
        /// Forces the decorator to check its cache
        /// </summary>
        void ForceCacheCheck();
    }
}
