using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Class RechnungStornierbarEntityBase. Represents the Rechnung.vRechnungStornierbar view
    /// </summary>
	[Table("vRechnungStornierbar", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungStornierbarEntityBase : EntityBase
	{

		/// <summary>
        /// Protected field, which contains the original value of <see cref="RechnungId"/>
        /// </summary>
        protected int _rechnungId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="Rechnungsnr"/>
        /// </summary>
        protected string _rechnungsnr;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="Error"/>
        /// </summary>
        protected int _error;

		/// <summary>
        /// Gets the RechnungId. Maps to column kRechnung (int)
        /// </summary>
        [Column("kRechnung", TypeName = "int")]
		public virtual int RechnungId
        {
            get => Get(_rechnungId);
			set => Set(ref _rechnungId, value);
		}

		/// <summary>
        /// Gets the Rechnungsnr. Maps to column cRechnungsnr (nvarchar)
        /// </summary>
        [Column("cRechnungsnr", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string Rechnungsnr
        {
            get => Get(_rechnungsnr);
			set => Set(ref _rechnungsnr, value);
		}

		/// <summary>
        /// Gets the Error. Maps to column nError (int)
        /// </summary>
        [Column("nError", TypeName = "int")]
		public virtual int Error
        {
            get => Get(_error);
			set => Set(ref _error, value);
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

            if(item is RechnungStornierbarEntityBase entity)
				CopyTo(entity);
        }

		/// <summary>
        /// Copies all properties to the given entity <paramref name="entity"/>
        /// This method will not be able to copy RowVersion - i.e. the initial RowVersion of <paramref name="entity"/> will be used when saved
        /// </summary>
        /// <param name="entity">the entity to copy all properties to</param>
        protected virtual void CopyTo(RechnungStornierbarEntityBase entity)
        {
            entity._rechnungId = _rechnungId;
            entity._rechnungsnr = _rechnungsnr;
            entity._error = _error;
        }
	}
}
