namespace CYLATRO.Database.Entities.FulfillmentNetwork;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;
/// <summary>
/// There are no comments for CYLATRO.Database.Entities.FulfillmentNetwork.vMerchantProductAttributeMappingView in the schema.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[Table("vMerchantProductAttributeMappingView", Schema = "FulfillmentNetwork")]
public partial class MerchantProductAttributeMappingViewEntityBase
    : EntityBase
{
    protected int _attributId;
    protected string _name;
    protected byte _istEigenesFeld;
    protected string _gruppe;
    protected string _feldTyp;
    protected byte _datenTyp;
    protected string _ffnName;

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
    /// There are no comments for IstEigenesFeld in the schema.
    /// </summary>
    [Column("nIstEigenesFeld", TypeName = "tinyint")]
    public virtual byte IstEigenesFeld
    {
        get { return Get<byte>(_istEigenesFeld); }
        set { Set<byte>(ref _istEigenesFeld, value, "IstEigenesFeld"); }
    }

    /// <summary>
    /// There are no comments for Gruppe in the schema.
    /// </summary>
    [Column("cGruppe", TypeName = "nvarchar")]
    [MaxLength(150)]
    public virtual string Gruppe
    {
        get { return Get<string>(_gruppe); }
        set { Set<string>(ref _gruppe, value, "Gruppe"); }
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
    /// There are no comments for DatenTyp in the schema.
    /// </summary>
    [Column("nDatenTyp", TypeName = "tinyint")]
    public virtual byte DatenTyp
    {
        get { return Get<byte>(_datenTyp); }
        set { Set<byte>(ref _datenTyp, value, "DatenTyp"); }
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

    protected override void CopyTo(EntityBase item)
    {
        if (item != null)
        {
            if (item is MerchantProductAttributeMappingViewEntityBase entity)
            {
                if (entity != null)
                {
                    CopyTo(entity);
                }
            }
        }
    }

    protected virtual void CopyTo(MerchantProductAttributeMappingViewEntityBase entity)
    {
        entity._attributId = _attributId;
        entity._name = _name;
        entity._istEigenesFeld = _istEigenesFeld;
        entity._gruppe = _gruppe;
        entity._feldTyp = _feldTyp;
        entity._datenTyp = _datenTyp;
        entity._ffnName = _ffnName;
    }
}

public partial class MerchantProductAttributeMappingViewEntity
    : MerchantProductAttributeMappingViewEntityBase
{
}
