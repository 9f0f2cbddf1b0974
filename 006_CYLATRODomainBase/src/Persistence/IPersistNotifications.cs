namespace CYLATRO.Domain.Base.Persistence
{
    /// <summary>
    /// Dieses Interface gibt an das eine Klasse sich in den Persistenz-Strom einhaken möchte.
    /// </summary>
    public interface IPersistNotifications
    {
        /// <summary>
        /// Wird Beim Abspeichern einer Klasse ausgelöst.
        /// </summary>
        /// <param name="args">Argumente zum auslösenden Ereignis.</param>
        void OnSaving(SavingEventArgs args);

        /// <summary>
        /// Wird Beim Abspeichern einer Klasse ausgelöst.
        /// </summary>
        /// <param name="args">Argumente zum auslösenden Ereignis.</param>
        void OnSaved(SavedEventArgs args); // Das Speichern wurde beendet

        /// <summary>
        /// Wird Beim Löschen einer Klasse ausgelöst. (vor dem DB-Aufruf)
        /// </summary>
        void OnDeleting();

        /// <summary>
        /// Wird Beim Löschen einer Klasse ausgelöst. (nach dem DB-Aufruf)
        /// </summary>
        void OnDeleted();

        /// <summary>
        /// Wird Beim Laden einer Klasse ausgelöst.
        /// </summary>
        void OnLoading();

        /// <summary>
        /// Wird Beim Laden einer Klasse ausgelöst.
        /// </summary>
        void OnLoaded();
    }
}
