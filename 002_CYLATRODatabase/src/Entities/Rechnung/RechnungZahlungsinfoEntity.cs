#region Imports

using CYLATRO.Data.Contracts.Keys;

#endregion

namespace CYLATRO.Database.Entities.Rechnung
{
  /// <summary>
  /// Entity to interact with table <code>Rechnung.RechnungZahlungsinfo</code>.
  /// </summary>
  public class RechnungZahlungsinfoEntity : CYLATRO.Database.Entities.Rechnung.RechnungZahlungsinfoEntityBase
  {
    private RechnungKey _rechnungKey;

    #region Public Properties

    /// <summary>
    /// Gets or sets <see cref="RechnungKey"/> of this instance.
    /// </summary>
    /// <value>
    /// The ID of the record.
    /// </value>
    public RechnungKey RechnungKey
    {
      get
      {
        return _rechnungKey;
      }

      set
      {
        if (this.Set(ref _rechnungKey, value, "RechnungKey"))
        {
          // The key replaces the mapped column, so RechnungId is marked dirty explicitly;
          // otherwise a changed key would not be seen as a change of kRechnung.
          MarkDirty("RechnungId");
        }
      }
    }

    /// <summary>
    /// Gets or sets RechnungId .
    /// </summary>
    /// <value>
    /// The ID of the record.
    /// </value>
    public override int RechnungId
    {
      get
      {
        // Delegates to the key, so reading the ID before a key is assigned depends on the default
        // value of RechnungKey; the base field _rechnungId is never used here.
        return this.RechnungKey.kRechnung;
      }

      set
      {
        // Always builds a new key, so the base setter and its change tracking for RechnungId are
        // bypassed; tracking goes through the RechnungKey setter.
        this.RechnungKey = new RechnungKey(value);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is empty.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is empty; otherwise, <c>false</c>.
    /// </value>
    public bool IsEmpty
    {
      get
      {
        // Empty means every payment field is blank or whitespace, Typ is 0 and there is no due
        // date; RechnungId is ignored, so a keyed record can still count as empty.
        return string.IsNullOrWhiteSpace(KontoInhaber)
               && string.IsNullOrWhiteSpace(Bankname)
               && string.IsNullOrWhiteSpace(IBAN)
               && string.IsNullOrWhiteSpace(BIC)
               && string.IsNullOrWhiteSpace(PuiZahlungsinfo)
               && Typ == 0
               && Faelligkeitsdatum == null
               && string.IsNullOrWhiteSpace(Verwendungszweck)
               && string.IsNullOrWhiteSpace(ReferenzEmail)
               && string.IsNullOrWhiteSpace(MandatsReferenz)
               && string.IsNullOrWhiteSpace(EndToEndID)
               && string.IsNullOrWhiteSpace(GlaeubigerID);
      }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is changed.
    /// </summary>
    /// <value>
    ///   <c>true</c> if entity is changed; otherwise, <c>false</c>.
    /// </value>
    public bool IsChanged
    {
      get
      {
        return this.IsDirty();
      }
    }
    #endregion
  }
}
