/*
 * Row shape of dbo.tOauthConfig, one row per configuration keyed by cId, filled by the
 * repository's queries and written back through the mapper.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Wawi.Oauth.Module.Model.Config.Repo;

/// <summary>
/// Represents Database Object for Oauth configuration
/// </summary>
[Table("tOauthConfig", Schema = "dbo")]
internal class OauthConfigDbo
{
    [Key]
    [Column("cId")]
    public string Id { get; set; }

    [Column("cName")]
    public string ServiceName { get; set; }

    /// <summary>
    /// Numeric value of the OAuthFlow enum.
    /// </summary>
    [Column("nFlow")]
    public int Flow { get; set; }

    [Column("cAuthorize")]
    public string AuthorizeEndpoint { get; set; }

    [Column("cToken")]
    public string TokenEndpoint { get; set; }

    [Column("cClientId")]
    public string ClientId { get; set; }

    [Column("cClientCallback")]
    public string CallbackUrl { get; set; }

    /// <summary>
    /// Holds the secret in encrypted form, because the mapper refuses unencrypted configs.
    /// </summary>
    [Column("cClientSecret")]
    public string ClientSecret { get; set; }

    /// <summary>
    /// Comma-separated scope list.
    /// </summary>
    [Column("cScopes")]
    public string Scopes { get; set; }
}
