namespace CYLATRO.Database.Entities.FulfillmentNetwork;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;
/// <summary>
/// There are no comments for CYLATRO.Database.Entities.FulfillmentNetwork.vFulfillerLieferscheinWarehouseInfo in the schema.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
[System.Diagnostics.DebuggerNonUserCodeAttribute()]
[Table("vFulfillerLieferscheinWarehouseInfo", Schema = "FulfillmentNetwork")]
public partial class FulfillerLieferscheinWarehouseInfoEntityBase
    : EntityBase
{
    protected string _outboundId;
    protected int _bestellungId;
    protected string _bestellNr;
    protected int _lieferscheinId;
    protected int _warenLagerId;
    protected byte _lagerplatzVerwaltung;
    protected string _lieferscheinNr;

    /// <summary>
    /// There are no comments for OutboundId in the schema.
    /// </summary>
    [Column("cOutboundId", TypeName = "nvarchar")]
    [MaxLength(255)]
    public virtual string OutboundId
    {
        get { return Get<string>(_outboundId); }
        set { Set<string>(ref _outboundId, value, "OutboundId"); }
    }

    /// <summary>
    /// There are no comments for BestellungId in the schema.
    /// </summary>
    [Column("kBestellung", TypeName = "int")]
    public virtual int BestellungId
    {
        get { return Get<int>(_bestellungId); }
        set { Set<int>(ref _bestellungId, value, "BestellungId"); }
    }

    /// <summary>
    /// There are no comments for BestellNr in the schema.
    /// </summary>
    [Column("cBestellNr", TypeName = "nvarchar")]
    [MaxLength(50)]
    public virtual string BestellNr
    {
        get { return Get<string>(_bestellNr); }
        set { Set<string>(ref _bestellNr, value, "BestellNr"); }
    }

    /// <summary>
    /// There are no comments for LieferscheinId in the schema.
    /// </summary>
    [Column("kLieferschein", TypeName = "int")]
    public virtual int LieferscheinId
    {
        get { return Get<int>(_lieferscheinId); }
        set { Set<int>(ref _lieferscheinId, value, "LieferscheinId"); }
    }

    /// <summary>
    /// There are no comments for WarenLagerId in the schema.
    /// </summary>
    [Column("kWarenLager", TypeName = "int")]
    public virtual int WarenLagerId
    {
        get { return Get<int>(_warenLagerId); }
        set { Set<int>(ref _warenLagerId, value, "WarenLagerId"); }
    }

    /// <summary>
    /// There are no comments for LagerplatzVerwaltung in the schema.
    /// </summary>
    [Column("nLagerplatzVerwaltung", TypeName = "tinyint")]
    public virtual byte LagerplatzVerwaltung
    {
        get { return Get<byte>(_lagerplatzVerwaltung); }
        set { Set<byte>(ref _lagerplatzVerwaltung, value, "LagerplatzVerwaltung"); }
    }

    /// <summary>
    /// There are no comments for LieferscheinNr in the schema.
    /// </summary>
    [Column("cLieferscheinNr", TypeName = "nvarchar")]
    [MaxLength(50)]
    public virtual string LieferscheinNr
    {
        get { return Get<string>(_lieferscheinNr); }
        set { Set<string>(ref _lieferscheinNr, value, "LieferscheinNr"); }
    }

    protected override void CopyTo(EntityBase item)
    {
        if (item != null)
        {
            if (item is FulfillerLieferscheinWarehouseInfoEntityBase entity)
            {
                if (entity != null)
                {
                    CopyTo(entity);
                }
            }
        }
    }

    protected virtual void CopyTo(FulfillerLieferscheinWarehouseInfoEntityBase entity)
    {
        entity._outboundId = _outboundId;
        entity._bestellungId = _bestellungId;
        entity._bestellNr = _bestellNr;
        entity._lieferscheinId = _lieferscheinId;
        entity._warenLagerId = _warenLagerId;
        entity._lagerplatzVerwaltung = _lagerplatzVerwaltung;
        entity._lieferscheinNr = _lieferscheinNr;
    }
}
