namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    

    #region Entity

	/// <summary>
	/// Defines the entity LagerbestandShop
	/// </summary>
	[Table("tLagerbestandShop", Schema = "dbo")]
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class LagerbestandShopEntityBase : global::CYLATRO.Database.Entities.EntityBase
	{
        #region Backing fields

		protected int _shopId;
		protected string _artNr;
		protected DateTime _bestandsdatum;
		protected decimal? _anzahl;

        #endregion

        #region Constraints

        public static class Constraints
        {
            public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tLagerbestandShop = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(
				"PK_dbo_tLagerbestandShop",
				"kShop",
				"cArtNr"
			);
        }
        #endregion

        #region Properties

		[Column("kShop", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int ShopId
		{
		    get { return Get<int>(_shopId); }
		    set { Set(ref _shopId, value); }
		}

		[Column("cArtNr", TypeName = "nvarchar")]
		[MaxLength(100)]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual string ArtNr
		{
		    get { return Get<string>(_artNr); }
		    set { Set(ref _artNr, value); }
		}

		[Column("dBestandsdatum", TypeName = "datetime")]
		public virtual DateTime Bestandsdatum
		{
		    get { return Get<DateTime>(_bestandsdatum); }
		    set { Set(ref _bestandsdatum, value); }
		}

		[Column("fAnzahl", TypeName = "decimal")]
		public virtual decimal? Anzahl
		{
		    get { return Get<decimal?>(_anzahl); }
		    set { Set(ref _anzahl, value); }
		}
		#endregion

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var entity = item as LagerbestandShopEntityBase;
                if (entity != null)
                {
                    this.CopyTo(entity);
                }
            }
        }
        protected virtual void CopyTo(LagerbestandShopEntityBase entity)
        {
	        entity._shopId = _shopId;
	        entity._artNr = _artNr;
	        entity._bestandsdatum = _bestandsdatum;
	        entity._anzahl = _anzahl;
        }
	}
    #endregion
}
