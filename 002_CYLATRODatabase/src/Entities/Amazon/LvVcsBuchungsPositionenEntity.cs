namespace CYLATRO.Database.Entities.Amazon
{
    /// <summary>
    /// View für Ausgabe Buchungsdaten einer Amazon Transaktion im VCS Format
    /// </summary>
    public class LvVcsBuchungsPositionenEntity : LvVcsBuchungsPositionenEntityBase
    { 
        #region Default
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="LvVcsBuchungsPositionenEntity"/> Klasse.
        /// </summary>		
        public LvVcsBuchungsPositionenEntity() 
        { 
        }
        #endregion
    }
}
