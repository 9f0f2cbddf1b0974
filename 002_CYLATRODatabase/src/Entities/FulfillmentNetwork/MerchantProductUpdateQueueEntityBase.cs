namespace CYLATRO.Database.Entities.FulfillmentNetwork;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;
/// <summary>
/// There are no comments for CYLATRO.Database.Entities.FulfillmentNetwork.tMerchantProductUpdateQueue in the schema.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[Table("tMerchantProductUpdateQueue", Schema = "FulfillmentNetwork")]
public partial class MerchantProductUpdateQueueEntityBase
    : EntityBase
{
    public static partial class Constraints
    {
        public static readonly PrimaryKeyConstraint PK_FulfillmentNetwork_tMerchantProductUpdateQueue = new PrimaryKeyConstraint("PK_FulfillmentNetwork_tMerchantProductUpdateQueue", "kMerchantProductUpdateQueue");
    }
    protected int _id;
    protected int _artikelId;
    protected DateTimeOffset _createdAt;
    protected int? _processing;

    /// <summary>
    /// There are no comments for Id in the schema.
    /// </summary>
    [Column("kMerchantProductUpdateQueue", TypeName = "int")]
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public virtual int Id
    {
        get { return Get<int>(_id); }
        set { Set<int>(ref _id, value, "Id"); }
    }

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
    /// There are no comments for CreatedAt in the schema.
    /// </summary>
    [Column("dCreatedAt", TypeName = "datetimeoffset")]
    public virtual DateTimeOffset CreatedAt
    {
        get { return Get<DateTimeOffset>(_createdAt); }
        set { Set<DateTimeOffset>(ref _createdAt, value, "CreatedAt"); }
    }

    /// <summary>
    /// There are no comments for Processing in the schema.
    /// </summary>
    [Column("nProcessing", TypeName = "int")]
    public virtual int? Processing
    {
        get { return Get<int?>(_processing); }
        set { Set<int?>(ref _processing, value, "Processing"); }
    }

    protected override void CopyTo(EntityBase item)
    {
        if (item != null)
        {
            if (item is MerchantProductUpdateQueueEntityBase entity)
            {
                if (entity != null)
                {
                    CopyTo(entity);
                }
            }
        }
    }

    protected virtual void CopyTo(MerchantProductUpdateQueueEntityBase entity)
    {
        entity._id = _id;
        entity._artikelId = _artikelId;
        entity._createdAt = _createdAt;
        entity._processing = _processing;
    }
}

public partial class MerchantProductUpdateQueueEntity
    : MerchantProductUpdateQueueEntityBase
{
}
