using System;
using CYLATRO.Domain.Base;
using CYLATRO.Database.Structure;
using CYLATRO.Database.Entities.Rechnung;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Rechnung
{
	/// <summary>
	/// Represents the datatable [Rechnung].[tRechnungAusgabeDateien] of the database.
	/// </summary>
	[Table("tRechnungAusgabeDateien", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungAusgabeDateienEntityBase : EntityBase
	{
		#region Constraints

		public static class Constraints
		{
			public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungAusgabeDateien_kRechnungAusgabeDateien = new PrimaryKeyConstraint("PK_Rechnung_tRechnungAusgabeDateien_kRechnungAusgabeDateien", "kRechnungAusgabeDateien");
		}

		#endregion

		#region Fields

		protected int _rechnungId;
		protected DateTime _ausgabedatum;
		protected int _ausgabeart;
		protected String _fehlermeldung;
		protected int _benutzerId;
		protected Int32? _vorlageId;
		protected int _id;

		#endregion

		#region Properties

		/// <summary>
		/// ID: kRechnung
		/// </summary>
		[Column("kRechnung", TypeName = "int")]
		public virtual Int32 RechnungId
		{
			get { return Get(_rechnungId); }
			set { Set(ref _rechnungId, value); }
		}

		/// <summary>
		/// Date of Release: dAusgabedatum
		/// </summary>
		[Column("dAusgabedatum", TypeName = "datetime")]
		public virtual DateTime Ausgabedatum
		{
			get { return Get(_ausgabedatum); }
			set { Set(ref _ausgabedatum, value); }
		}

		/// <summary>
		/// Type output: nAusgabeart
		/// </summary>
		[Column("nAusgabeart", TypeName = "int")]
		public virtual Int32 Ausgabeart
		{
			get { return Get(_ausgabeart); }
			set { Set(ref _ausgabeart, value); }
		}

		/// <summary>
		/// Errormessage: cFehlermeldung
		/// </summary>
		[Column("cFehlermeldung", TypeName = "nvarchar")]
		[MaxLength(2000)]
		public virtual String Fehlermeldung
		{
			get { return Get(_fehlermeldung); }
			set { Set(ref _fehlermeldung, value); }
		}

		/// <summary>
		/// ID: kBenutzer
		/// </summary>
		[Column("kBenutzer", TypeName = "int")]
		public virtual Int32 BenutzerId
		{
			get { return Get(_benutzerId); }
			set { Set(ref _benutzerId, value); }
		}

		/// <summary>
		/// Template ID: kVorlage
		/// </summary>
		[Column("kVorlage", TypeName = "int")]
		public virtual Int32? VorlageId
		{
			get { return Get(_vorlageId); }
			set { Set(ref _vorlageId, value); }
		}

		/// <summary>
		/// ID: kRechnungAusgabeDateien
		/// </summary>
		[Column("kRechnungAusgabeDateien", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual Int32 Id
		{
			get { return Get(_id); }
			set { Set(ref _id, value); }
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

			if (item is RechnungAusgabeDateienEntityBase entity)
				CopyTo(entity);
		}

		/// <summary>
		/// Copies the current object to a new instance.
		/// </summary>
		/// <param name="entity">The object to be copied.</param>
		protected virtual void CopyTo(RechnungAusgabeDateienEntityBase entity)
		{
			entity._rechnungId = _rechnungId;
			entity._ausgabedatum = _ausgabedatum;
			entity._ausgabeart = _ausgabeart;
			entity._fehlermeldung = _fehlermeldung;
			entity._benutzerId = _benutzerId;
			entity._vorlageId = _vorlageId;
			entity._id = _id;
		}

		#endregion
	}
}
