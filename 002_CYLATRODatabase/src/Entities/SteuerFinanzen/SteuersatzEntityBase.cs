using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities.SteuerFinanzen
{
    /// <summary>
	/// In der Tabelle werden Steuersätze gespeichert.
	/// </summary>
	[Description("In der Tabelle werden Steuersätze gespeichert.")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
	[Table("tSteuersatz", Schema = "dbo")]
	public class SteuersatzEntityBase : EntityBase
	{
		public static class Constraints {
			public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tSteuersatz = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tSteuersatz", new string[] { "kSteuersatz" } );
			public static readonly CYLATRO.Database.Structure.UniqueConstraint UQ_dbo_tSteuersatz_kSteuerklasse_kSteuerzone = new CYLATRO.Database.Structure.UniqueConstraint("UQ_dbo_tSteuersatz_kSteuerklasse_kSteuerzone", new string[] { "kSteuerklasse", "kSteuerzone" } );
		}

		#region Fields

		protected int _id;
		protected int? _steuerzoneId;
		protected int? _steuerklasseId;
		protected decimal _steuersatz;
		protected int? _stSchlId;
		protected int? _stSchlIGLId;
		protected int? _stSchlUStIGLId;
		protected int? _stSchlReverseId;
		
		#endregion Fields
		
		#region Properties

		/// <summary>
		/// Primärschlüssel der Tabelle
		/// </summary>
		[Description("Primärschlüssel der Tabelle")]
		[Column("kSteuersatz", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual int Id
		{
			get { return Get<int>(_id); }
			set { Set<int>(ref _id, value); }
		}
		
		/// <summary>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerzone
		/// </summary>
		[Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerzone")]
		[Column("kSteuerzone", TypeName = "int")]
		public virtual int? SteuerzoneId
		{
			get { return Get<int?>(_steuerzoneId); }
			set { Set<int?>(ref _steuerzoneId, value); }
		}
		
		/// <summary>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerklasse
		/// </summary>
		[Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerklasse")]
		[Column("kSteuerklasse", TypeName = "int")]
		public virtual int? SteuerklasseId
		{
			get { return Get<int?>(_steuerklasseId); }
			set { Set<int?>(ref _steuerklasseId, value); }
		}
		
		/// <summary>
		/// Enthält den Steuersatz.
		/// </summary>
		[Description("Enthält den Steuersatz.")]
		[Column("fSteuersatz", TypeName = "decimal")]
		public virtual decimal Steuersatz
		{
			get { return Get<decimal>(_steuersatz); }
			set { Set<decimal>(ref _steuersatz, value); }
		}
		
		/// <summary>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel 
		/// </summary>
		[Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel ")]
		[Column("kStSchl", TypeName = "int")]
		public virtual int? StSchlId
		{
			get { return Get<int?>(_stSchlId); }
			set { Set<int?>(ref _stSchlId, value); }
		}
		
		/// <summary>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel für innergemeinschaftliche Lieferungen mit Umsatzsteueridentifikationsnummer
		/// </summary>
		[Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel für innergemeinschaftliche Lieferungen mit Umsatzsteueridentifikationsnummer")]
		[Column("kStSchlIGL", TypeName = "int")]
		public virtual int? StSchlIGLId
		{
			get { return Get<int?>(_stSchlIGLId); }
			set { Set<int?>(ref _stSchlIGLId, value); }
		}
		
		/// <summary>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel für innergemeinschaftliche Lieferungen ohne Umsatzsteueridentifikationsnummer
		/// </summary>
		[Description("Verweis auf den Primärschlüssel der Tabelle dbo.tSteuerschluessel für innergemeinschaftliche Lieferungen ohne Umsatzsteueridentifikationsnummer")]
		[Column("kStSchlUStIGL", TypeName = "int")]
		public virtual int? StSchlUStIGLId
		{
			get { return Get<int?>(_stSchlUStIGLId); }
			set { Set<int?>(ref _stSchlUStIGLId, value); }
		}
		
		[Column("kStSchlReverse", TypeName = "int")]
		public virtual int? StSchlReverseId
		{
			get { return Get<int?>(_stSchlReverseId); }
			set { Set<int?>(ref _stSchlReverseId, value); }
		}
		
		#endregion Properties
        
        #region Entity Sync

		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as SteuersatzEntityBase;
				if (entity != null)
				{
					this.CopyTo(entity);
				}
			}
		}

		protected virtual void CopyTo(SteuersatzEntityBase entity)
		{
			entity._id = _id;
			entity._steuerzoneId = _steuerzoneId;
			entity._steuerklasseId = _steuerklasseId;
			entity._steuersatz = _steuersatz;
			entity._stSchlId = _stSchlId;
			entity._stSchlIGLId = _stSchlIGLId;
			entity._stSchlUStIGLId = _stSchlUStIGLId;
			entity._stSchlReverseId = _stSchlReverseId;
		}

		#endregion Entity Sync

		#region Constructors
		
		/// <summary>
		/// Creates a new instance of the <see cref="SteuersatzEntityBase" /> class.
		/// </summary>
		public SteuersatzEntityBase() { }
		#endregion Constructors
	}
}
