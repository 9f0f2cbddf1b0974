using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Maintenance
{
    /// <summary>The stored (obfuscated) password of an outgoing mailbox, written by the one-time password migration.</summary>
    [Table("tEmailAusgangskanal", Schema = "Ticketsystem")]
    public sealed class EmailAusgangskanalPasswordMigrationEntity
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("kEmailAusgangskanal")]
        public int Key { get; set; }

        [Column("cPasswort")]
        public string Password { get; set; }
    }

    /// <summary>The stored (obfuscated) password of an incoming mailbox, written by the one-time password migration.</summary>
    [Table("tEmailEingangskanal", Schema = "Ticketsystem")]
    public sealed class EmailEingangskanalPasswordMigrationEntity
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("kEmailEingangskanal")]
        public int Key { get; set; }

        [Column("cPasswort")]
        public string Password { get; set; }
    }
}
