/*
 * Maps rows of dbo.vWartungChannels onto an entity with one string and three integer columns, each
 * property reading and writing its protected backing field through the EntityBase Get and Set
 * helpers. CopyTo overrides the base hook so that all four fields move to another instance of the
 * same base type; unlike the tax-rate entity, no property here is marked as key.
 */
using System.Data.SqlTypes;
using System.Xml.Serialization;
using JetBrains.Annotations;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using CYLATRO.Database.Entities;

namespace CYLATRO.Database.Entities.Dbo
{
  /// <inheritdoc />
  public class VWartungChannelsEntity : VWartungChannelsEntityBase
  {
    /// <inheritdoc />
    public VWartungChannelsEntity()
    {
    }
  }

  /// <summary>
  /// Represents a database entity.
  /// <para>This code was generated.</para>
  /// </summary>
  [Table("vWartungChannels", Schema = "dbo")]
  public class VWartungChannelsEntityBase : EntityBase
  {
    /// <summary>
    /// Backing fields are protected so that CopyTo and derived classes can assign them directly,
    /// without going through Set.
    /// </summary>
    protected string _typ;
    protected int _anzahl;
    protected int _anzahlAktiv;
    protected int _anzahlMitBestellungen;

    /// <summary>
    /// Mapped to <c>cTyp</c>.
    /// </summary>
    [Column("cTyp", TypeName = "varchar")]
    [MaxLength(27)]
    public virtual string Typ
    {
      get => Get(_typ);
      set => Set(ref _typ, value);
    }
    
    /// <summary>
    /// Mapped to <c>nAnzahl</c>.
    /// </summary>
    [Column("nAnzahl", TypeName = "int")]
    public virtual int Anzahl
    {
      get => Get(_anzahl);
      set => Set(ref _anzahl, value);
    }
    
    /// <summary>
    /// Mapped to <c>nAnzahlAktiv</c>.
    /// </summary>
    [Column("nAnzahlAktiv", TypeName = "int")]
    public virtual int AnzahlAktiv
    {
      get => Get(_anzahlAktiv);
      set => Set(ref _anzahlAktiv, value);
    }
    
    /// <summary>
    /// Mapped to <c>nAnzahlMitBestellungen</c>.
    /// </summary>
    [Column("nAnzahlMitBestellungen", TypeName = "int")]
    public virtual int AnzahlMitBestellungen
    {
      get => Get(_anzahlMitBestellungen);
      set => Set(ref _anzahlMitBestellungen, value);
    }

    protected override void CopyTo(EntityBase item)
    {
      // The as-cast gives null for any item not derived from VWartungChannelsEntityBase, and the
      // method then returns without copying anything.
      var entity = item as VWartungChannelsEntityBase;
      if (entity != null)
      {
          // Assigning the string copies only the reference, which is enough because .NET strings
          // are immutable.
          entity._typ = _typ;
          entity._anzahl = _anzahl;
          entity._anzahlAktiv = _anzahlAktiv;
          entity._anzahlMitBestellungen = _anzahlMitBestellungen;
      }
    }
  }
}
