using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using CYLATRO.Database.ChangeTracking;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base.Persistence;

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents an abstract database command for multiple entity instances.
/// </summary>
internal abstract class EntitiesDbCommandBase
{
    /// <summary>
    ///     The change tracker for the underlying entity.
    /// </summary>
    private readonly Lazy<IChangeTracker> _changeTracker;

    /// <summary>
    ///     The persistence manager for the underlying entity.
    /// </summary>
    private readonly Lazy<IPersistenceManager> _persistenceManager;

    /// <summary>
    ///     The type mapping for the underlying entity.
    /// </summary>
    private readonly Lazy<TypeMapping> _typeMapping;

    /// <summary>
    ///     Initializes a new instance of the <see cref="EntitiesDbCommandBase" /> class.
    /// </summary>
    /// <param name="entities">The entities to create this database command for; all must be of the same type.</param>
    protected EntitiesDbCommandBase(IList entities)
    {
        // An empty list is rejected, because the entity type is taken from the first element.
        Trace.Assert(entities.Count > 0);

        Entities = entities;
        // Type is the exact runtime type, not a base type. That is why every element is compared
        // against it.
        Type = entities[0]!.GetType();

        // Starts at 1 because element 0 defines Type; a subtype or other type in the list fails
        // the assertion.
        for (var i = 1; i < entities.Count; i++)
        {
            Trace.Assert(Type == entities[i]!.GetType());
        }

        // Lazily initialize these values, because some of the lookups require a TypeMapping to exist for the specified type.
        // Lazily initializing allows us to construct instances of type x without having to worry if a TypeMapping, etc. exists yet.

        _changeTracker = new Lazy<IChangeTracker>(() => ChangeTrackerLocator.Instance.GetFor(Type),
            LazyThreadSafetyMode.None);
        // LazyThreadSafetyMode.None means there is no locking. Concurrent first access from
        // several threads may run the lookup more than once, or fail.
        _typeMapping = new Lazy<TypeMapping>(() => TypeMappingLocator.Instance.GetFor(Type),
            LazyThreadSafetyMode.None);
        // The lookup runs on first use of PersistenceManager, so a missing registration surfaces
        // there and not in the constructor.
        _persistenceManager = new Lazy<IPersistenceManager>(() => PersistenceManagerLocator.Instance.GetFor(Type),
            LazyThreadSafetyMode.None);
    }

    /// <summary>
    ///     Gets the entities this command is targeting.
    /// </summary>
    protected IList Entities { get; }

    /// <summary>
    ///     Gets the type of the entities.
    /// </summary>
    protected Type Type { get; }

    /// <summary>
    ///     Gets the
    ///     <see cref="IChangeTracker" />
    ///     instance which keeps track of the <see cref="Entities" />.
    /// </summary>
    protected IChangeTracker ChangeTracker => _changeTracker.Value;

    /// <summary>
    ///     Gets the
    ///     <see cref="TypeMapping" />
    ///     instance of <see cref="Entities" />.
    /// </summary>
    protected TypeMapping TypeMapping => _typeMapping.Value;

    /// <summary>
    ///     Gets the
    ///     <see cref="IPersistenceManager" />
    ///     instance of <see cref="Entities" />.
    /// </summary>
    protected IPersistenceManager PersistenceManager => _persistenceManager.Value;
}
