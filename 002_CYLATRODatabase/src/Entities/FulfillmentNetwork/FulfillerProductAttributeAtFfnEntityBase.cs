namespace CYLATRO.Database.Entities.FulfillmentNetwork;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;
/// <summary>
/// There are no comments for CYLATRO.Database.Entities.FulfillmentNetwork.tFulfillerProductAttributeAtFfn in the schema.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[Table("tFulfillerProductAttributeAtFfn", Schema = "FulfillmentNetwork")]
public partial class FulfillerProductAttributeAtFfnEntityBase
    : EntityBase
{
    public static partial class Constraints
    {
        public static readonly PrimaryKeyConstraint PK_tFulfillerProductAttributeAtFfn = new PrimaryKeyConstraint("PK_tFulfillerProductAttributeAtFfn", "kFulfillerProductAttributeAtFfn");
    }
    protected int _id;
    protected int _productRefId;
    protected string _merchantId;
    protected string _name;
    protected string _type;
    protected string _value;

    /// <summary>
    /// There are no comments for Id in the schema.
    /// </summary>
    [Column("kFulfillerProductAttributeAtFfn", TypeName = "int")]
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public virtual int Id
    {
        get { return Get<int>(_id); }
        set { Set<int>(ref _id, value, "Id"); }
    }

    /// <summary>
    /// There are no comments for ProductRefId in the schema.
    /// </summary>
    [Column("kProductRef", TypeName = "int")]
    public virtual int ProductRefId
    {
        get { return Get<int>(_productRefId); }
        set { Set<int>(ref _productRefId, value, "ProductRefId"); }
    }

    /// <summary>
    /// There are no comments for MerchantId in the schema.
    /// </summary>
    [Column("cMerchantId", TypeName = "nvarchar")]
    [MaxLength(10)]
    public virtual string MerchantId
    {
        get { return Get<string>(_merchantId); }
        set { Set<string>(ref _merchantId, value, "MerchantId"); }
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
    /// There are no comments for Type in the schema.
    /// </summary>
    [Column("cType", TypeName = "nvarchar")]
    [MaxLength(10)]
    public virtual string Type
    {
        get { return Get<string>(_type); }
        set { Set<string>(ref _type, value, "Type"); }
    }

    /// <summary>
    /// There are no comments for Value in the schema.
    /// </summary>
    [Column("cValue", TypeName = "nvarchar")]
    [MaxLength(255)]
    public virtual string Value
    {
        get { return Get<string>(_value); }
        set { Set<string>(ref _value, value, "Value"); }
    }

    protected override void CopyTo(EntityBase item)
    {
        if (item != null)
        {
            if (item is FulfillerProductAttributeAtFfnEntityBase entity)
            {
                if (entity != null)
                {
                    CopyTo(entity);
                }
            }
        }
    }

    protected virtual void CopyTo(FulfillerProductAttributeAtFfnEntityBase entity)
    {
        entity._id = _id;
        entity._productRefId = _productRefId;
        entity._merchantId = _merchantId;
        entity._name = _name;
        entity._type = _type;
        entity._value = _value;
    }
}

public partial class FulfillerProductAttributeAtFfnEntity
    : FulfillerProductAttributeAtFfnEntityBase
{
}
