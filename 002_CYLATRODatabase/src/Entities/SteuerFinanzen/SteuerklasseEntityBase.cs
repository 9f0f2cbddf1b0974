namespace CYLATRO.Database.Entities.SteuerFinanzen
{
    using CYLATRO.Database.Structure;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// <para>In der Tabelle werden Informationen zu Steuerklassen gespeichert.</para>
    /// <para>Table: tSteuerklasse</para>
    /// </summary>
    [Description("In der Tabelle werden Informationen zu Steuerklassen gespeichert.")]
    [Table("tSteuerklasse", Schema = "dbo")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class SteuerklasseEntityBase : global::CYLATRO.Database.Entities.EntityBase
    {
        public static class Constraints
        {
            public readonly static PrimaryKeyConstraint PK_dbo_tSteuerklasse = new PrimaryKeyConstraint("PK_dbo_tSteuerklasse", new string[] {"kSteuerklasse"});
        }

        protected int _id;
        protected string _name;
        protected Byte? _standard;
        protected int _typ;

        /// <summary>
        /// <para>Primärschlüssel der Tabelle</para>
        /// </summary>
        [Description("Primärschlüssel der Tabelle")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("kSteuerklasse", TypeName = "int")]
        public virtual int Id
        {
            get { return this.Get(this._id, "Id"); }
            set { this.Set(ref this._id, value, "Id"); }
        }

        /// <summary>
        /// <para>Enthält den Namen der Steuerklassen.</para>
        /// </summary>
        [Description("Enthält den Namen der Steuerklassen.")]
        [Column("cName", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Name
        {
            get { return this.Get(this._name, "Name"); }
            set { this.Set(ref this._name, value, "Name"); }
        }

        /// <summary>
        /// <para>Gibt an, ob die Steuerklasse die Standardsteuerklasse ist.</para>
        /// </summary>
        [Description("Gibt an, ob die Steuerklasse die Standardsteuerklasse ist.")]
        [Column("nStandard", TypeName = "tinyint")]
        public virtual Byte? Standard
        {
            get { return this.Get(this._standard, "Standard"); }
            set { this.Set(ref this._standard, value, "Standard"); }
        }

        /// <summary>
        /// <para>Gibt den Typ der Steuerklasse an. 0 = Kein Typ, 1 = Stark Ermäßigter Satz, 2 = Ermäßigter Satz Niedrig, 3 = Ermäßigter Satz, 4 = Normaler Satz, 5 = Zwischensatz</para>
        /// </summary>
        [Description("Gibt den Typ der Steuerklasse an. 0 = Kein Typ, 1 = Stark Ermäßigter Satz, 2 = Ermäßigter Satz Niedrig, 3 = Ermäßigter Satz, 4 = Normaler Satz, 5 = Zwischensatz")]
        [Column("nTyp", TypeName = "int")]
        public virtual int Typ
        {
            get { return this.Get(this._typ, "Typ"); }
            set { this.Set(ref this._typ, value, "Typ"); }
        }

        protected override void CopyTo(global::CYLATRO.Database.Entities.EntityBase item)
        {
            if (item != null)
            {
                SteuerklasseEntityBase entity = item as SteuerklasseEntityBase;
                if (entity != null)
                {
                    if (entity != null)
                    {
                        this.CopyTo(entity);
                    }
                }
            }
        }

        protected virtual void CopyTo(SteuerklasseEntityBase entity)
        {
            entity._id = this._id;
            entity._name = this._name;
            entity._standard = this._standard;
            entity._typ = this._typ;
        }
    }
}
