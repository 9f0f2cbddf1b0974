namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    

    #region Entity

	/// <summary>
	/// Diese Tabelle ordnet Einheitenkürzel Einheiten zu an (bspw.: Meter = m).
	/// </summary>
	[Description(@"Diese Tabelle ordnet Einheitenkürzel Einheiten zu (bspw.: Meter = m).")]
	[Table("tMassEinheit", Schema = "dbo")]
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class MassEinheitEntityBase : global::CYLATRO.Database.Entities.EntityBase
	{
        #region Backing fields

		protected int _id;
		protected string _code;
		protected string _displayCode;
		protected int? _bezugsMassEinheitId;
		protected decimal _bezugsMassEinheitFaktor;

        #endregion

        #region Constraints

        public static class Constraints
        {
            public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tMassEinheit = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(
				"PK_dbo_tMassEinheit",
				"kMassEinheit"
			);
        }
        #endregion

        #region Properties

		/// <summary>
		/// (key) Primärschlüssel der Tabelle
		/// </summary>
		[Description(@"Primärschlüssel der Tabelle")]
		[Column("kMassEinheit", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual int Id
		{
		    get { return Get<int>(_id); }
		    set { Set(ref _id, value); }
		}

		/// <summary>
		/// Enthält den UCUM Code. Für Hinweise siehe http://unitsofmeasure.org/.
		/// </summary>
		[Description(@"Enthält den UCUM Code. Für Hinweise siehe http://unitsofmeasure.org/.")]
		[Column("cCode", TypeName = "nvarchar")]
		[MaxLength(10)]
		public virtual string Code
		{
		    get { return Get<string>(_code); }
		    set { Set(ref _code, value); }
		}

		/// <summary>
		/// Enthält das Einheitenkürzel.
		/// </summary>
		[Description(@"Enthält das Einheitenkürzel.")]
		[Column("cDisplayCode", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual string DisplayCode
		{
		    get { return Get<string>(_displayCode); }
		    set { Set(ref _displayCode, value); }
		}

		/// <summary>
		/// <para lang="en">
		/// foreign key to tEinheit.kMassEinheit
		/// </para>
		/// <para>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tEinheit
		/// </para>
		/// </summary>
		[Description(@"Verweis auf den Primärschlüssel der Tabelle dbo.tEinheit")]
		[Column("kBezugsMassEinheit", TypeName = "int")]
		public virtual int? BezugsMassEinheitId
		{
		    get { return Get<int?>(_bezugsMassEinheitId); }
		    set { Set(ref _bezugsMassEinheitId, value); }
		}

		/// <summary>
		/// Enthält den Faktor zur Bezugseinheit. 
		/// </summary>
		[Description(@"Enthält den Faktor zur Bezugseinheit. ")]
		[Column("fBezugsMassEinheitFaktor", TypeName = "decimal")]
		public virtual decimal BezugsMassEinheitFaktor
		{
		    get { return Get<decimal>(_bezugsMassEinheitFaktor); }
		    set { Set(ref _bezugsMassEinheitFaktor, value); }
		}
		#endregion

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var entity = item as MassEinheitEntityBase;
                if (entity != null)
                {
                    this.CopyTo(entity);
                }
            }
        }
        protected virtual void CopyTo(MassEinheitEntityBase entity)
        {
	        entity._id = _id;
	        entity._code = _code;
	        entity._displayCode = _displayCode;
	        entity._bezugsMassEinheitId = _bezugsMassEinheitId;
	        entity._bezugsMassEinheitFaktor = _bezugsMassEinheitFaktor;
        }
	}
    #endregion
}
