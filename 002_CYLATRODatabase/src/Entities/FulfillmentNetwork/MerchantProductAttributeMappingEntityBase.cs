namespace CYLATRO.Database.Entities.FulfillmentNetwork;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;
/// <summary>
/// There are no comments for CYLATRO.Database.Entities.FulfillmentNetwork.tMerchantProductAttributeMapping in the schema.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[Table("tMerchantProductAttributeMapping", Schema = "FulfillmentNetwork")]
public partial class MerchantProductAttributeMappingEntityBase
    : EntityBase
{
    public static partial class Constraints
    {
        public static readonly PrimaryKeyConstraint PK_FulfillmentNetwork_tMerchantProductAttributeMapping = new PrimaryKeyConstraint("PK_FulfillmentNetwork_tMerchantProductAttributeMapping", "kAttribut");
    }
    protected int _attributId;
    protected string _ffnName;

    /// <summary>
    /// There are no comments for AttributId in the schema.
    /// </summary>
    [Column("kAttribut", TypeName = "int")]
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public virtual int AttributId
    {
        get { return Get<int>(_attributId); }
        set { Set<int>(ref _attributId, value, "AttributId"); }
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
            if (item is MerchantProductAttributeMappingEntityBase entity)
            {
                if (entity != null)
                {
                    CopyTo(entity);
                }
            }
        }
    }

    protected virtual void CopyTo(MerchantProductAttributeMappingEntityBase entity)
    {
        entity._attributId = _attributId;
        entity._ffnName = _ffnName;
    }
}

public partial class MerchantProductAttributeMappingEntity
    : MerchantProductAttributeMappingEntityBase
{
}
