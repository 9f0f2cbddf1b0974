/*
 * Supplies database connections on demand through its single Aquire method.
 */
using System.Data;
using System.Transactions;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;

namespace CYLATRO.Wawi.Oauth.Module.Model.Common.Repo;

internal interface IConnectionProvider
{
    IDbConnection Aquire();
}
