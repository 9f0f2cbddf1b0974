namespace CYLATRO.Database.Entities.Products
{
  /// <summary>
  /// Entitiy for accessing data of records from table <code>dbo.tArtikelBeschreibung</code>.
  /// </summary>
  public class ArtikelBeschreibungEntity : CYLATRO.Database.Entities.Products.ArtikelBeschreibungEntityBase
  {
  }
}
