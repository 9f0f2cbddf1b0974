namespace CYLATRO.Database.Entities.FulfillmentNetwork;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;
/// <summary>
/// There are no comments for CYLATRO.Database.Entities.FulfillmentNetwork.FulfillerPoductAttributeForFfnMapping in the schema.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[Table("FulfillerPoductAttributeForFfnMapping", Schema = "FulfillmentNetwork")]
public partial class FulfillerPoductAttributeForFfnMappingEntityBase
    : EntityBase
{
    protected int _attributId;
    protected string _name;
    protected string _gruppe;
    protected string _fFNTyp;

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
    /// There are no comments for FFNTyp in the schema.
    /// </summary>
    [Column("FFNTyp", TypeName = "varchar")]
    [MaxLength(7)]
    public virtual string FFNTyp
    {
        get { return Get<string>(_fFNTyp); }
        set { Set<string>(ref _fFNTyp, value, "FFNTyp"); }
    }

    protected override void CopyTo(EntityBase item)
    {
        if (item != null)
        {
            if (item is FulfillerPoductAttributeForFfnMappingEntityBase entity)
            {
                if (entity != null)
                {
                    CopyTo(entity);
                }
            }
        }
    }

    protected virtual void CopyTo(FulfillerPoductAttributeForFfnMappingEntityBase entity)
    {
        entity._attributId = _attributId;
        entity._name = _name;
        entity._gruppe = _gruppe;
        entity._fFNTyp = _fFNTyp;
    }
}

public partial class FulfillerPoductAttributeForFfnMappingEntity
    : FulfillerPoductAttributeForFfnMappingEntityBase
{
}
