/*
 * Holds one row of FulfillmentNetwork.vFulfillerLieferscheinWarehouseInfo: two length-limited
 * strings, three integer references and one tinyint value. Each property routes through the
 * EntityBase Get and Set helpers with its protected backing field. CopyTo overrides the base hook
 * so that all six fields are transferred to another instance in one step, without calling the
 * setters. No property is marked as key.
 */
using System.Data.SqlTypes;
using System.Xml.Serialization;
using JetBrains.Annotations;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using CYLATRO.Database.Entities;

namespace CYLATRO.Database.Entities.FulfillmentNetwork
{
  /// <inheritdoc />
  public class VFulfillerLieferscheinWarehouseInfoEntity : VFulfillerLieferscheinWarehouseInfoEntityBase
  {
    /// <inheritdoc />
    public VFulfillerLieferscheinWarehouseInfoEntity()
    {
    }
  }

  /// <summary>
  /// Represents a database entity.
  /// <para>This code was generated.</para>
  /// </summary>
  [Table("vFulfillerLieferscheinWarehouseInfo", Schema = "FulfillmentNetwork")]
  public class VFulfillerLieferscheinWarehouseInfoEntityBase : EntityBase
  {
    /// <summary>
    /// cOutboundId is a varchar limited to 255 characters by MaxLength; cBestellNr further down is
    /// limited to 50.
    /// </summary>
    protected string _outboundId;
    protected int _bestellungId;
    protected string _bestellNr;
    protected int _lieferscheinId;
    protected int _warenLagerId;
    /// <summary>
    /// Typed as byte because the column is tinyint, so only the values 0 through 255 fit, and wider
    /// integers need an explicit cast before assignment.
    /// </summary>
    protected byte _lagerplatzVerwaltung;

    /// <summary>
    /// Mapped to <c>cOutboundId</c>.
    /// </summary>
    [Column("cOutboundId", TypeName = "varchar")]
    [MaxLength(255)]
    public virtual string OutboundId
    {
      get => Get(_outboundId);
      set => Set(ref _outboundId, value);
    }
    
    /// <summary>
    /// Mapped to <c>kBestellung</c>.
    /// </summary>
    [Column("kBestellung", TypeName = "int")]
    public virtual int BestellungId
    {
      get => Get(_bestellungId);
      set => Set(ref _bestellungId, value);
    }
    
    /// <summary>
    /// Mapped to <c>cBestellNr</c>.
    /// </summary>
    [Column("cBestellNr", TypeName = "varchar")]
    [MaxLength(50)]
    public virtual string BestellNr
    {
      get => Get(_bestellNr);
      set => Set(ref _bestellNr, value);
    }
    
    /// <summary>
    /// Mapped to <c>kLieferschein</c>.
    /// </summary>
    [Column("kLieferschein", TypeName = "int")]
    public virtual int LieferscheinId
    {
      get => Get(_lieferscheinId);
      set => Set(ref _lieferscheinId, value);
    }
    
    /// <summary>
    /// Mapped to <c>kWarenLager</c>.
    /// </summary>
    [Column("kWarenLager", TypeName = "int")]
    public virtual int WarenLagerId
    {
      get => Get(_warenLagerId);
      set => Set(ref _warenLagerId, value);
    }
    
    /// <summary>
    /// Mapped to <c>nLagerplatzVerwaltung</c>.
    /// </summary>
    [Column("nLagerplatzVerwaltung", TypeName = "tinyint")]
    public virtual byte LagerplatzVerwaltung
    {
      get => Get(_lagerplatzVerwaltung);
      set => Set(ref _lagerplatzVerwaltung, value);
    }

    protected override void CopyTo(EntityBase item)
    {
      // Any item that is neither this base type nor a subclass of it makes the cast null, and the
      // copy is skipped without an error.
      var entity = item as VFulfillerLieferscheinWarehouseInfoEntityBase;
      if (entity != null)
      {
          // Fields are written directly rather than through the properties, so whatever Set does
          // on assignment does not run for the target instance.
          entity._outboundId = _outboundId;
          entity._bestellungId = _bestellungId;
          entity._bestellNr = _bestellNr;
          entity._lieferscheinId = _lieferscheinId;
          entity._warenLagerId = _warenLagerId;
          entity._lagerplatzVerwaltung = _lagerplatzVerwaltung;
      }
    }
  }
}
