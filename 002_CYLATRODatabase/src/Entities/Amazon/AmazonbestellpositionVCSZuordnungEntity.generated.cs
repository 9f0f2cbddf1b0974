namespace CYLATRO.Database.Entities.Amazon
{
    using CYLATRO.Database;
    using CYLATRO.Domain.Base;
    using cylatroTools;
    using log4net;
    using System.CodeDom.Compiler;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Diagnostics;

    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    [Table("tAmazonbestellpositionVCSZuordnung", Schema = "Amazon")]
    public class AmazonbestellpositionVCSZuordnungEntityBase : EntityBase
    {
        #region Constructors

        public AmazonbestellpositionVCSZuordnungEntityBase()
        {
        }

        #endregion Constructors

        #region Properties

        [Column("kMessageId", TypeName = "bigint")]
        public virtual long MessageIdId
        {
            get { return _messageIdId; }
            set { SetScalar(out _messageIdId, value, "MessageIdId"); }
        }

        [Column("kAmazonBestellungPos", TypeName = "int")]
        public virtual int AmazonBestellungPosId
        {
            get { return _amazonBestellungPosId; }
            set { SetScalar(out _amazonBestellungPosId, value, "AmazonBestellungPosId"); }
        }

        [Column("nTyp", TypeName = "tinyint")]
        public virtual byte Typ
        {
            get { return _typ; }
            set { SetScalar(out _typ, value, "Typ"); }
        }

        [Column("kRechnungPosition", TypeName = "int")]
        public virtual int? RechnungPositionId
        {
            get { return _rechnungPositionId; }
            set { SetScalar(out _rechnungPositionId, value, "RechnungPositionId"); }
        }

        #endregion Properties

        #region Methods

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                AmazonbestellpositionVCSZuordnungEntityBase t = item as AmazonbestellpositionVCSZuordnungEntityBase;
                if (t != null && t != null)
                {
                    CopyTo(t);
                }
            }
        }

        protected virtual void CopyTo(AmazonbestellpositionVCSZuordnungEntityBase entity)
        {
            entity._messageIdId = this._messageIdId;
            entity._amazonBestellungPosId = this._amazonBestellungPosId;
            entity._typ = this._typ;
            entity._rechnungPositionId = this._rechnungPositionId;
        }

        #endregion Methods

        #region Fields

        protected long _messageIdId;
        protected int _amazonBestellungPosId;
        protected byte _typ;
        protected int? _rechnungPositionId;

        #endregion Fields
    }
}
