namespace CYLATRO.Database.Entities.FulfillmentNetwork;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;
/// <summary>
/// There are no comments for CYLATRO.Database.Entities.FulfillmentNetwork.vMerchantProductAttributes in the schema.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[Table("vMerchantProductAttributes", Schema = "FulfillmentNetwork")]
public partial class MerchantProductAttributesEntityBase
    : EntityBase
{
    protected int _artikelId;
    protected int _attributId;
    protected string _name;
    protected string _ffnName;
    protected string _feldTyp;
    protected string _fFNTyp;
    protected string _wertVarchar;
    protected int? _wertInt;
    protected decimal? _wertDecimal;
    protected DateTime? _wertDateTime;

    /// <summary>
    /// There are no comments for ArtikelId in the schema.
    /// </summary>
    [Column("kArtikel", TypeName = "int")]
    public virtual int ArtikelId
    {
        get { return Get<int>(_artikelId); }
        set { Set<int>(ref _artikelId, value, "ArtikelId"); }
    }

    /// <summary>
    /// There are no comments for AttributId in the schema.
    /// </summary>
    [Column("kAttribut", TypeName = "int")]
    public virtual int AttributId
    {
        get { return Get<int>(_attributId); }
        set { Set<int>(ref _attributId, value, "AttributId"); }
    }

    /// <summary>
    /// There are no comments for Name in the schema.
    /// </summary>
    [Column("cName", TypeName = "nvarchar")]
    [MaxLength(255)]
    public virtual string Name
    {
        get { return Get<string>(_name); }
        set { Set<string>(ref _name, value, "Name"); }
    }

    /// <summary>
    /// There are no comments for FfnName in the schema.
    /// </summary>
    [Column("cFfnName", TypeName = "nvarchar")]
    [MaxLength(255)]
    public virtual string FfnName
    {
        get { return Get<string>(_ffnName); }
        set { Set<string>(ref _ffnName, value, "FfnName"); }
    }

    /// <summary>
    /// There are no comments for FeldTyp in the schema.
    /// </summary>
    [Column("cFeldTyp", TypeName = "nvarchar")]
    [MaxLength(300)]
    public virtual string FeldTyp
    {
        get { return Get<string>(_feldTyp); }
        set { Set<string>(ref _feldTyp, value, "FeldTyp"); }
    }

    /// <summary>
    /// There are no comments for FFNTyp in the schema.
    /// </summary>
    [Column("FFNTyp", TypeName = "varchar")]
    [MaxLength(7)]
    public virtual string FFNTyp
    {
        get { return Get<string>(_fFNTyp); }
        set { Set<string>(ref _fFNTyp, value, "FFNTyp"); }
    }

    /// <summary>
    /// There are no comments for WertVarchar in the schema.
    /// </summary>
    [Column("cWertVarchar", TypeName = "nvarchar")]
    public virtual string WertVarchar
    {
        get { return Get<string>(_wertVarchar); }
        set { Set<string>(ref _wertVarchar, value, "WertVarchar"); }
    }

    /// <summary>
    /// There are no comments for WertInt in the schema.
    /// </summary>
    [Column("nWertInt", TypeName = "int")]
    public virtual int? WertInt
    {
        get { return Get<int?>(_wertInt); }
        set { Set<int?>(ref _wertInt, value, "WertInt"); }
    }

    /// <summary>
    /// There are no comments for WertDecimal in the schema.
    /// </summary>
    [Column("fWertDecimal", TypeName = "decimal")]
    public virtual decimal? WertDecimal
    {
        get { return Get<decimal?>(_wertDecimal); }
        set { Set<decimal?>(ref _wertDecimal, value, "WertDecimal"); }
    }

    /// <summary>
    /// There are no comments for WertDateTime in the schema.
    /// </summary>
    [Column("dWertDateTime", TypeName = "datetime")]
    public virtual DateTime? WertDateTime
    {
        get { return Get<DateTime?>(_wertDateTime); }
        set { Set<DateTime?>(ref _wertDateTime, value, "WertDateTime"); }
    }

    protected override void CopyTo(EntityBase item)
    {
        if (item != null)
        {
            if (item is MerchantProductAttributesEntityBase entity)
            {
                if (entity != null)
                {
                    CopyTo(entity);
                }
            }
        }
    }

    protected virtual void CopyTo(MerchantProductAttributesEntityBase entity)
    {
        entity._artikelId = _artikelId;
        entity._attributId = _attributId;
        entity._name = _name;
        entity._ffnName = _ffnName;
        entity._feldTyp = _feldTyp;
        entity._fFNTyp = _fFNTyp;
        entity._wertVarchar = _wertVarchar;
        entity._wertInt = _wertInt;
        entity._wertDecimal = _wertDecimal;
        entity._wertDateTime = _wertDateTime;
    }
}

public partial class MerchantProductAttributesEntity
    : MerchantProductAttributesEntityBase
{
}
