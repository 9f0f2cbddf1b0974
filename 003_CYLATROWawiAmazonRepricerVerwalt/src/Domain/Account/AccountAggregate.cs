/*
 * Maps rows of the dbo.pf_user table to an account: the identity column kUser becomes an
 * AccountKey through AccountKeyConverter, alongside the account name and its platform stored as an
 * int.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Annotations;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Contracts.Domain.Account;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.Domain.Account
{
    [Table("pf_user", Schema = "dbo")]
    public class AccountAggregate
    {
        /// <summary>
        /// The database assigns this key on insert.
        /// </summary>
        [Key,DatabaseGenerated(DatabaseGeneratedOption.Identity), Converter(typeof(AccountKeyConverter))]
        [Column("kUser", TypeName = "int")]
        public AccountKey Key { get; set; }
        
        [Column("cName", TypeName = "varchar")]
        public string Name { get; set; }
        
        [Column("nPlattform", TypeName = "int")]
        public Platform PlatformId { get; set; }
    }
}
