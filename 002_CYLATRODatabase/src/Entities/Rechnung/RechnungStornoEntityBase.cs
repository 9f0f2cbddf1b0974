using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Class RechnungStornoEntityBase. Represents the Rechnung.tRechnungStorno view
    /// </summary>
	[Table("tRechnungStorno", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungStornoEntityBase : EntityBase
	{
	    /// <summary>
	    /// Defines the constraints of this entity
	    /// </summary>
	    public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungStorno = new PrimaryKeyConstraint("PK_Rechnung_tRechnungStorno", "kRechnung");
		}

		/// <summary>
        /// Protected field, which contains the original value of <see cref="RechnungId"/>
        /// </summary>
        protected int _rechnungId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="BenutzerId"/>
        /// </summary>
        protected int _benutzerId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="RechnungStornogrundId"/>
        /// </summary>
        protected int _rechnungStornogrundId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="Storniert"/>
        /// </summary>
        protected DateTime _storniert;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="Kommentar"/>
        /// </summary>
        protected string _kommentar;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="StornoGutschriftId"/>
        /// </summary>
        protected int _stornoGutschriftId;

		/// <summary>
        /// Gets the RechnungId. Maps to column kRechnung (int)
        /// </summary>
        [Column("kRechnung", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int RechnungId
        {
            get => Get(_rechnungId);
			set => Set(ref _rechnungId, value);
		}

		/// <summary>
        /// Gets the BenutzerId. Maps to column kBenutzer (int)
        /// </summary>
        [Column("kBenutzer", TypeName = "int")]
		public virtual int BenutzerId
        {
            get => Get(_benutzerId);
			set => Set(ref _benutzerId, value);
		}

		/// <summary>
        /// Gets the RechnungStornogrundId. Maps to column kRechnungStornogrund (int)
        /// </summary>
        [Column("kRechnungStornogrund", TypeName = "int")]
		public virtual int RechnungStornogrundId
        {
            get => Get(_rechnungStornogrundId);
			set => Set(ref _rechnungStornogrundId, value);
		}

		/// <summary>
        /// Gets the Storniert. Maps to column dStorniert (datetime)
        /// </summary>
        [Column("dStorniert", TypeName = "datetime")]
		public virtual DateTime Storniert
        {
            get => Get(_storniert);
			set => Set(ref _storniert, value);
		}

		/// <summary>
        /// Gets the Kommentar. Maps to column cKommentar (nvarchar)
        /// </summary>
        [Column("cKommentar", TypeName = "nvarchar")]
		[MaxLength(100)]
		public virtual string Kommentar
        {
            get => Get(_kommentar);
			set => Set(ref _kommentar, value);
		}

		/// <summary>
        /// Gets the StornoGutschriftId. Maps to column kStornoGutschrift (int)
        /// </summary>
        [Column("kStornoGutschrift", TypeName = "int")]
		public virtual int StornoGutschriftId
        {
            get => Get(_stornoGutschriftId);
			set => Set(ref _stornoGutschriftId, value);
		}

		/// <summary>
		/// Copies all properties to the given entity <paramref name="item"/>
		/// This method will not be able to copy RowVersion - i.e. the initial RowVersion of <paramref name="item"/> will be used when saved
		/// </summary>
		/// <param name="item">the entity to copy all properties to</param>
		protected override void CopyTo(EntityBase item)
        {
            if(item == null)
                return;

            if(item is RechnungStornoEntityBase entity)
				CopyTo(entity);
        }

		/// <summary>
        /// Copies all properties to the given entity <paramref name="entity"/>
        /// This method will not be able to copy RowVersion - i.e. the initial RowVersion of <paramref name="entity"/> will be used when saved
        /// </summary>
        /// <param name="entity">the entity to copy all properties to</param>
        protected virtual void CopyTo(RechnungStornoEntityBase entity)
        {
            entity._rechnungId = _rechnungId;
            entity._benutzerId = _benutzerId;
            entity._rechnungStornogrundId = _rechnungStornogrundId;
            entity._storniert = _storniert;
            entity._kommentar = _kommentar;
            entity._stornoGutschriftId = _stornoGutschriftId;
        }
	}
}
