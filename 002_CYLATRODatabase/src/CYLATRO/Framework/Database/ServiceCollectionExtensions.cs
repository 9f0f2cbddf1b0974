/*
 * Registers database services for dependency injection. Every registration uses TryAdd, so
 * registrations already present take precedence. Connections are scoped, so each scope gets one
 * connection, and IDbConnection resolves to that same instance. Both time-provider methods share a
 * single SqlServerTimeProvider singleton and its validated options; they differ only in whether it
 * is exposed as the default TimeProvider or under the key "sqlserver".
 */
using System;
using System.Data;
using System.Globalization;
using CYLATRO.Database;
using CYLATRO.Framework.Database.TimeProvider;
using CYLATRO.Shared.Threading;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;

namespace CYLATRO.Framework.Database;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddDatabaseConnectionFactory(this IServiceCollection services)
    {
        services.TryAddScoped<IDatabaseConnectionFactory, DatabaseConnectionFactory>();

        // The factory delegate must return a value, so the task from CreateAsync is completed
        // through RunSync.
        services.TryAddScoped(sp => sp.GetRequiredService<IDatabaseConnectionFactory>().CreateAsync().RunSync());

        // The scope's IDatabaseConnection is returned as IDbConnection, so both service types
        // resolve to one object per scope.
        services.TryAddScoped<IDbConnection>(sp => sp.GetRequiredService<IDatabaseConnection>());

        return services;
    }

    /// <summary>Registers SQL Server time provider.</summary>
    /// <param name="services">Service collection</param>
    /// <returns>Service collection</returns>
    public static IServiceCollection AddSqlServerTimeProvider(this IServiceCollection services)
    {
        AddSqlServerTimeProviderOptions(services);
        services.TryAddSingleton<SqlServerTimeProvider>();
        // Forwarding to the concrete registration keeps a single instance, and with it a single
        // sync state, no matter which service type is resolved.
        services.TryAddSingleton<System.TimeProvider>(sp => sp.GetRequiredService<SqlServerTimeProvider>());

        return services;
    }

    /// <summary>Registers SQL Server time provider as key "sqlserver".</summary>
    /// <param name="services">Service collection</param>
    /// <returns>Service collection</returns>
    public static IServiceCollection AddKeyedSqlServerTimeProvider(this IServiceCollection services)
    {
        AddSqlServerTimeProviderOptions(services);
        services.TryAddSingleton<SqlServerTimeProvider>();
        services.TryAddKeyedSingleton<System.TimeProvider>("sqlserver", (sp, _) => sp.GetRequiredService<SqlServerTimeProvider>());

        return services;
    }

    /// <summary>Adds sql server time provider options.</summary>
    /// <param name="services">Service collection.</param>
    private static void AddSqlServerTimeProviderOptions(IServiceCollection services)
    {
        // Binds the "TimeProvider:SqlServer" section. Zero or negative intervals fail validation,
        // and ValidateOnStart reports this when the host starts rather than on first use.
        services.AddOptions<SqlServerTimeProviderOptions>()
            .BindConfiguration("TimeProvider:SqlServer")
            .Validate(
                o => o.RefreshIntervalSeconds > 0,
                string.Format(CultureInfo.InvariantCulture, "{0} muss größer als 0 sein.", nameof(SqlServerTimeProviderOptions.RefreshIntervalSeconds)))
            .ValidateOnStart();
    }
}
