using System.ComponentModel;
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
  public class SteuersatzEntity : SteuersatzEntityBase
  {
    /// <inheritdoc />
    public SteuersatzEntity()
    {
    }
  }

  /// <summary>
  /// In der Tabelle werden Steuersätze gespeichert.
  /// <para>This code was generated.</para>
  /// </summary>
  [Description("In der Tabelle werden Steuersätze gespeichert.")]
  [Table("tSteuersatz", Schema = "dbo")]
  public class SteuersatzEntityBase : EntityBase
  {
    /// <summary>
    /// Primary key and unique constraints.
    /// </summary>
    public static class Constraints
    {
      /// <summary>
      /// These names must match the database constraint names and column lists exactly.
      /// </summary>
      public static readonly PrimaryKeyConstraint PK_tSteuersatz = new PrimaryKeyConstraint("PK_tSteuersatz", new[] { "kSteuersatz" });
      /// <summary>
      /// Zone and class together identify at most one rate, which is why the lookup by zone and
      /// class can use TOP(1) without ordering.
      /// </summary>
      public static readonly UniqueConstraint UQ_tSteuersatz_kSteuerklasse_kSteuerzone = new UniqueConstraint("UQ_tSteuersatz_kSteuerklasse_kSteuerzone", new[] { "kSteuerzone", "kSteuerklasse" });
    }

    /// <summary>
    /// Zone, class and tax key references are nullable because their columns allow NULL.
    /// </summary>
    protected int _id;
    protected int? _steuerzoneId;
    protected int? _steuerklasseId;
    /// <summary>
    /// Decimal keeps the rate exact; the scale is set by the column.
    /// </summary>
    protected decimal _steuersatz;
    protected int? _stSchlId;
    protected int? _stSchlIGLId;
    protected int? _stSchlUStIGLId;

    /// <summary>
    /// Primärschlüssel der Tabelle
    /// Mapped to <c>kSteuersatz</c>.
    /// </summary>
    [Description("Primärschlüssel der Tabelle")]
    [Column("kSteuersatz", TypeName = "int")]
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public virtual int Id
    {
      get => Get(_id);
      set => Set(ref _id, value);
    }
    
    /// <summary>
    /// Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerzone
    /// Mapped to <c>kSteuerzone</c>.
    /// </summary>
    [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerzone")]
    [Column("kSteuerzone", TypeName = "int")]
    public virtual int? SteuerzoneId
    {
      get => Get(_steuerzoneId);
      set => Set(ref _steuerzoneId, value);
    }
    
    /// <summary>
    /// Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerklasse
    /// Mapped to <c>kSteuerklasse</c>.
    /// </summary>
    [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerklasse")]
    [Column("kSteuerklasse", TypeName = "int")]
    public virtual int? SteuerklasseId
    {
      get => Get(_steuerklasseId);
      set => Set(ref _steuerklasseId, value);
    }
    
    /// <summary>
    /// Enthält den Steuersatz.
    /// Mapped to <c>fSteuersatz</c>.
    /// </summary>
    [Description("Enthält den Steuersatz.")]
    [Column("fSteuersatz", TypeName = "decimal")]
    public virtual decimal Steuersatz
    {
      get => Get(_steuersatz);
      set => Set(ref _steuersatz, value);
    }
    
    /// <summary>
    /// Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel 
    /// Mapped to <c>kStSchl</c>.
    /// </summary>
    [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel ")]
    [Column("kStSchl", TypeName = "int")]
    public virtual int? StSchlId
    {
      get => Get(_stSchlId);
      set => Set(ref _stSchlId, value);
    }
    
    /// <summary>
    /// Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel für innergemeinschaftliche Lieferungen mit Umsatzsteueridentifikationsnummer
    /// Mapped to <c>kStSchlIGL</c>.
    /// </summary>
    [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel für innergemeinschaftliche Lieferungen mit Umsatzsteueridentifikationsnummer")]
    [Column("kStSchlIGL", TypeName = "int")]
    public virtual int? StSchlIGLId
    {
      get => Get(_stSchlIGLId);
      set => Set(ref _stSchlIGLId, value);
    }
    
    /// <summary>
    /// Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel für innergemeinschaftliche Lieferungen ohne Umsatzsteueridentifikationsnummer
    /// Mapped to <c>kStSchlUStIGL</c>.
    /// </summary>
    [Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel für innergemeinschaftliche Lieferungen ohne Umsatzsteueridentifikationsnummer")]
    [Column("kStSchlUStIGL", TypeName = "int")]
    public virtual int? StSchlUStIGLId
    {
      get => Get(_stSchlUStIGLId);
      set => Set(ref _stSchlUStIGLId, value);
    }

    /// <summary>
    /// Copies the identity key along with the data, so the target takes on the same row identity.
    /// </summary>
    protected override void CopyTo(EntityBase item)
    {
      var entity = item as SteuersatzEntityBase;
      if (entity != null)
      {
          // Every new column needs a line here, or copies will silently drop its value.
          entity._id = _id;
          entity._steuerzoneId = _steuerzoneId;
          entity._steuerklasseId = _steuerklasseId;
          entity._steuersatz = _steuersatz;
          entity._stSchlId = _stSchlId;
          entity._stSchlIGLId = _stSchlIGLId;
          entity._stSchlUStIGLId = _stSchlUStIGLId;
      }
    }
  }
}
