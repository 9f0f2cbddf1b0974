using System;

namespace CYLATRO.Database.Commands.Factories
{
    /// <summary>
    /// The command factory of the entity repositories: the same commands as <see cref="EntityDbCommandQueryFactory{T}"/>,
    /// for entity types that can be created by the mapping (new()).
    /// </summary>
    public class EntityDbCommandFactory<T> : EntityDbCommandQueryFactory<T>
        where T : new()
    {
        public EntityDbCommandFactory(Type type)
            : base(type)
        {
        }
    }
}
