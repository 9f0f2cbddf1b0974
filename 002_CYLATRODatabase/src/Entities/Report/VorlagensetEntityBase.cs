using System;
using CYLATRO.Domain.Base;
using CYLATRO.Database.Structure;
using CYLATRO.Database.Entities.Report;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Report
{
	/// <summary>
	/// Represents the datatable [Report].[tVorlagenset] of the database.
	/// </summary>
	[Table("tVorlagenset", Schema = "Report")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class VorlagensetEntityBase : EntityBase
	{
		#region Constraints

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_Report_tVorlagenset = new PrimaryKeyConstraint("PK_Report_tVorlagenset", "kVorlagenset");
		}

		#endregion

		#region Fields

		protected int _id;
		protected int _vorlagensettyp;
		protected String _name;
		protected Boolean _istStandard;
		protected Int32 _flags;
		protected Boolean _istGlobal;

		#endregion

		#region Properties

		/// <summary>
		/// ID: kVorlagenset
		/// </summary>
		[Column("kVorlagenset", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual Int32 Id
		{
			get { return Get(_id); }
			set { Set(ref _id, value); }
		}

		/// <summary>
		/// ID: nVorlagensettyp
		/// </summary>
		[Column("nVorlagensettyp", TypeName = "int")]
		public virtual Int32 Vorlagensettyp
		{
			get { return Get(_vorlagensettyp); }
			set { Set(ref _vorlagensettyp, value); }
		}

		/// <summary>
		/// Name: cName
		/// </summary>
		[Column("cName", TypeName = "nvarchar")]
		[MaxLength(64)]
		public virtual String Name
		{
			get { return Get(_name); }
			set { Set(ref _name, value); }
		}

		/// <summary>
		/// Description: Flag to define whether this Vorlageset should be used as a template set by default for any created Report templates.
		/// </summary>
		[Column("nIstStandard", TypeName = "bit")]
		public virtual Boolean IstStandard
		{
			get { return Get(_istStandard); }
			set { Set(ref _istStandard, value); }
		}

		/// <summary>
		/// ID: nFlags
		/// </summary>
		[Column("nFlags", TypeName = "int")]
		public virtual Int32 Flags
		{
			get { return Get(_flags); }
			set { Set(ref _flags, value); }
		}

		/// <summary>
		/// ID: nIstGlobal
		/// </summary>
		[Column("nIstGlobal", TypeName = "bit")]
		public virtual Boolean IstGlobal
		{
			get { return Get(_istGlobal); }
			set { Set(ref _istGlobal, value); }
		}

		#endregion

		#region Copying

		/// <summary>
		/// Copies the current object to a new instance.
		/// </summary>
		/// <param name="item">The object to be copied.</param>
		protected override void CopyTo(EntityBase item)
		{
			if (item == null)
				return;

			if (item is VorlagensetEntityBase entity)
				CopyTo(entity);
		}

		/// <summary>
		/// Copies the current object to a new instance.
		/// </summary>
		/// <param name="entity">The object to be copied.</param>
		protected virtual void CopyTo(VorlagensetEntityBase entity)
		{
			entity._id = _id;
			entity._vorlagensettyp = _vorlagensettyp;
			entity._name = _name;
			entity._istStandard = _istStandard;
			entity._flags = _flags;
			entity._istGlobal = _istGlobal;
		}

		#endregion
	}
}
