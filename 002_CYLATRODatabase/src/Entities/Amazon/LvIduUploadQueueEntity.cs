namespace CYLATRO.Database.Entities.Amazon
{
    /// <summary>
    /// View für Warteschlange IDU PDFs
    /// </summary>
    public class LvIduUploadQueueEntity : LvIduUploadQueueEntityBase
    { 
        #region Default
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="LvIduUploadQueueEntity"/> Klasse.
        /// </summary>		
        public LvIduUploadQueueEntity() 
        { 
        }
        #endregion
    }
}
