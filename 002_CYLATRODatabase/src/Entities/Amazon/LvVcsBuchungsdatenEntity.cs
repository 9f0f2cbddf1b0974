namespace CYLATRO.Database.Entities.Amazon
{
    /// <summary>
    /// View für Ausgabe Buchungsdaten einer Amazon Transaktion im VCS Format
    /// </summary>
    public class LvVcsBuchungsdatenEntity : LvVcsBuchungsdatenEntityBase
    { 
        #region Default
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="LvVcsBuchungsdatenEntity"/> Klasse.
        /// </summary>		
        public LvVcsBuchungsdatenEntity() 
        { 
        }
        #endregion
    }
}
