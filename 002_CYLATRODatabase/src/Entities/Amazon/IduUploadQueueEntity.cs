namespace CYLATRO.Database.Entities.Amazon
{
    /// <summary>
    /// Warteschlange IDU PDFs
    /// </summary>
    public class IduUploadQueueEntity : IduUploadQueueEntityBase
    { 
        #region Default
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="IduUploadQueueEntity"/> Klasse.
        /// </summary>		
        public IduUploadQueueEntity() 
        { 
        }
        #endregion
    }
}
