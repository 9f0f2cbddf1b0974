/*
 * Reads and writes per-user list view layouts stored in dbo.tUserLayout. Saving and per-user
 * loading go through the injected ILayoutDataGateway, and both map the list view key to a
 * NamedLayoutKey by name. Bulk loading by name runs its own parameterised SQL on a caller-supplied
 * connection and maps rows into UserLayoutEntity through the column converters.
 */
using CYLATRO.Data.Contracts.Gateways.Benutzer;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;
using CYLATRO.Shared.Extensions;
using cylatroTools.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Database;
using CYLATRO.Database.Annotations;
using CYLATRO.Identity.Abstractions;
using Microsoft.Data.SqlClient;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;

namespace CYLATRO.Wawi.ListView.Repository;

internal sealed class TableListViewLayoutRepository
{
    private readonly ILayoutDataGateway _layoutDataGateway;

    public TableListViewLayoutRepository(ILayoutDataGateway layoutDataGateway)
    {
        _layoutDataGateway = layoutDataGateway;
    }

    /// <summary>
    /// Runs the gateway save synchronously and returns an already completed task. A null or empty
    /// layout name is rejected before anything is stored.
    /// </summary>
    internal Task SaveUserTableLayoutAsync(ListViewLayoutKey currentLayoutKey, string layoutValue, BenutzerKey benutzerKey)
    {
        if (string.IsNullOrEmpty(currentLayoutKey.Name))
        {
            throw new ArgumentException(nameof(currentLayoutKey));
        }
        _layoutDataGateway.SaveLayout(layoutValue, new NamedLayoutKey(currentLayoutKey.Name), benutzerKey);
        return Task.CompletedTask;
    }

    /// <summary>
    /// The gateway call runs on the thread pool and is given the global user key as a fallback
    /// alongside the caller's key. Each result becomes a UserLayoutEntity with only BenutzerKey,
    /// NamedLayoutKey and Wert set, so UserLayoutKey keeps its default.
    /// </summary>
    internal async Task<IList<UserLayoutEntity>> GetUserTableLayoutAsync(ListViewLayoutKey listViewLayoutKey, BenutzerKey benutzerKey)
    {
        if (string.IsNullOrEmpty(listViewLayoutKey.Name))
        {
            throw new ArgumentException(nameof(listViewLayoutKey));
        }

        return (await Task.Run(() => _layoutDataGateway.GetNamedBenutzerLayoutAndFallback(benutzerKey, BenutzerKey.GlobalUserBenutzerKey, new NamedLayoutKey(listViewLayoutKey.Name)))
                .ConfigureAwait(false))
            .Select(x => new UserLayoutEntity
            {
                BenutzerKey = x.BenutzerKey,
                NamedLayoutKey = x.NamedLayoutKey,
                Wert = x.LayoutValue
            })
            .ToList();
    }

    /// <summary>
    /// Returns rows for every user whose cName matches one of the names, with no filter on
    /// kBenutzer. An empty key collection runs no query and returns an empty list.
    /// </summary>
    internal List<UserLayoutEntity> GetLayoutsByKeys(IDbConnection connection, ICollection<ListViewLayoutKey> layoutKeys)
    {
        var results = new List<UserLayoutEntity>();
        // SQL Server Parameter-Limit: 2099
        foreach (var batch in layoutKeys.InSetsOf(2099))
        {
            // Parameter names restart at @p0 in each batch, because each batch is a separate
            // statement.
            var parameters = batch.Select(
                (layoutKey, i) => new SqlParameter($"@p{i}", SqlDbType.NVarChar) { Value = layoutKey.Name });
            var paramNames = parameters.Select(parameter => parameter.ParameterName);
            var query = $"""
                         SELECT tUserLayout.kUserLayout, tUserLayout.kBenutzer, tUserLayout.cName, tUserLayout.cWert 
                         FROM dbo.tUserLayout
                         WHERE tUserLayout.cName IN ({string.Join(", ", paramNames)})
                         """;
            results.AddRange(
                connection.Query<UserLayoutEntity>(query, parameters));
        }

        return results;
    }
}

/// <summary>
/// Row of dbo.tUserLayout, keyed by kUserLayout. The converter attributes map the integer and
/// string columns to their key types.
/// </summary>
[Table("tUserLayout", Schema = "dbo")]
internal sealed class UserLayoutEntity
{
    [Key]
    [Column("kUserLayout")]
    [Converter(typeof(UserLayoutKeyConverter))]
    public UserLayoutKey UserLayoutKey { get; set; }

    [Column("kBenutzer")]
    [Converter(typeof(BenutzerKeyConverter))]
    public BenutzerKey BenutzerKey { get; set; }

    [Column("cName")]
    [Converter(typeof(NamedLayoutKeyConverter))]
    public NamedLayoutKey NamedLayoutKey { get; set; }

    [Column("cWert")]
    public string Wert { get; set; }
}
