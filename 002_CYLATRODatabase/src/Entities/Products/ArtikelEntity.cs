namespace CYLATRO.Database.Entities.Products
{
  #region Using Directives



  #endregion

  /// <summary>
  /// Entity to interact with table <code>dbo.tArtikel</code>.
  /// </summary>
  public class ArtikelEntity : CYLATRO.Database.Entities.Products.ArtikelEntityBase
  {
 
    #region Public Properties
   
    /// <summary>
    /// Gets or sets a flag indicating whether the article is orderable or not. 
    /// </summary>
    public bool IstBestellbar
    {
      get
      {
        // Any non-zero NichtBestellbar counts as not orderable, e.g. 2 reads as false.
        return this.NichtBestellbar == 0;
      }

      set
      {
        this.NichtBestellbar = (byte)(!value ? 1 : 0);
      }
    }

    /// <summary>
    /// Gets or sets a flag indicating whether the article is a stock article or not.
    /// </summary>
    public bool IstLagerartikel
    {
      get
      {
        // Only an exact "Y" counts; null, "N", "y" or any other value reads as false.
        return "Y".Equals(this.LagerAktiv);
      }

      set
      {
        // Writing always normalises to "Y" or "N".
        this.LagerAktiv = value ? "Y" : "N";
      }
    }
    #endregion
  }
}
