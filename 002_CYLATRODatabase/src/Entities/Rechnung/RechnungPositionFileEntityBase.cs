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
    /// Class RechnungPositionFileEntityBase. Represents the Rechnung.tRechnungPositionFile view
    /// </summary>
	[Table("tRechnungPositionFile", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungPositionFileEntityBase : EntityBase
	{
	    /// <summary>
	    /// Defines the constraints of this entity
	    /// </summary>
	    public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungPositionFile = new PrimaryKeyConstraint("PK_Rechnung_tRechnungPositionFile", "kRechnungPositionFile");
		}

		/// <summary>
        /// Protected field, which contains the original value of <see cref="Id"/>
        /// </summary>
        protected int _id;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="RechnungPositionId"/>
        /// </summary>
        protected int _rechnungPositionId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="RechnungId"/>
        /// </summary>
        protected int _rechnungId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="FileId"/>
        /// </summary>
        protected int _fileId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="BenutzerId"/>
        /// </summary>
        protected int _benutzerId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="Filename"/>
        /// </summary>
        protected string _filename;

		/// <summary>
        /// Gets the Id. Maps to column kRechnungPositionFile (int)
        /// </summary>
        [Column("kRechnungPositionFile", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual int Id
        {
            get => Get(_id);
			set => Set(ref _id, value);
		}

		/// <summary>
        /// Gets the RechnungPositionId. Maps to column kRechnungPosition (int)
        /// </summary>
        [Column("kRechnungPosition", TypeName = "int")]
		public virtual int RechnungPositionId
        {
            get => Get(_rechnungPositionId);
			set => Set(ref _rechnungPositionId, value);
		}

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
        /// Gets the FileId. Maps to column kFile (int)
        /// </summary>
        [Column("kFile", TypeName = "int")]
		public virtual int FileId
        {
            get => Get(_fileId);
			set => Set(ref _fileId, value);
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
        /// Gets the Filename. Maps to column cFilename (nvarchar)
        /// </summary>
        [Column("cFilename", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual string Filename
        {
            get => Get(_filename);
			set => Set(ref _filename, value);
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

            if(item is RechnungPositionFileEntityBase entity)
				CopyTo(entity);
        }

		/// <summary>
        /// Copies all properties to the given entity <paramref name="entity"/>
        /// This method will not be able to copy RowVersion - i.e. the initial RowVersion of <paramref name="entity"/> will be used when saved
        /// </summary>
        /// <param name="entity">the entity to copy all properties to</param>
        protected virtual void CopyTo(RechnungPositionFileEntityBase entity)
        {
            entity._id = _id;
            entity._rechnungPositionId = _rechnungPositionId;
            entity._rechnungId = _rechnungId;
            entity._fileId = _fileId;
            entity._benutzerId = _benutzerId;
            entity._filename = _filename;
        }
	}
}
