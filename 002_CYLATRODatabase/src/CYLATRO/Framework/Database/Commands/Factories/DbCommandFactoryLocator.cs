/*
 * Singleton access point for command factories. It creates a new entity command factory or query
 * factory on each call, for T itself or for a given runtime type, and returns the one shared
 * generic factory.
 */
using System;
using CYLATRO.Database.Commands.Factories;

namespace CYLATRO.Framework.Database.Commands.Factories;

internal class DbCommandFactoryLocator
{
    private DbCommandFactoryLocator()
    {
    }

    public EntityDbCommandFactory<T> GetForEntity<T>() where T : new()
    {
        return new EntityDbCommandFactory<T>(typeof(T));
    }

    public EntityDbCommandQueryFactory<T> GetQueryForEntity<T>()
    {
        return new EntityDbCommandQueryFactory<T>(typeof(T));
    }

    /// <summary>
    /// Passes the given type instead of typeof(T), so the factory's mapped type and T can differ;
    /// only the overloads that take a type allow this.
    /// </summary>
    public EntityDbCommandFactory<T> GetForEntity<T>(Type type) where T : new()
    {
        return new EntityDbCommandFactory<T>(type);
    }

    public EntityDbCommandQueryFactory<T> GetQueryForEntity<T>(Type type)
    {
        return new EntityDbCommandQueryFactory<T>(type);
    }

    public IGenericDbCommandFactory GetGeneric()
    {
        return GenericDbCommandFactory.Instance;
    }

    internal static readonly DbCommandFactoryLocator Instance = new DbCommandFactoryLocator();
}
