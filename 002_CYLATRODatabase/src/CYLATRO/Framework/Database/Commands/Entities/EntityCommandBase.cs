using System;
using System.Diagnostics;
using System.Threading;
using CYLATRO.Database.ChangeTracking;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base.Persistence;

namespace CYLATRO.Framework.Database.Commands.Entities;

/// <summary>
///     Represents an abstract database command for a single entity instance.
/// </summary>
internal class EntityCommandBase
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
    ///     Initializes a new instance of the <see cref="EntityCommandBase" /> class.
    /// </summary>
    /// <param name="entity">The entity to create this database command for.</param>
    protected EntityCommandBase(object entity)
    {
        // Trace.Assert does not stop execution when it fails, so the next line can still store
        // null despite the null-forgiving operator.
        Trace.Assert(entity is not null);

        // The entity is kept for the command's lifetime; the lookups below take its runtime type
        // only when first used.
        Entity = entity!;

        // Lazily initialize these values, because some of the lookups require a TypeMapping to exist for the specified type.
        // Lazily initializing allows us to construct instances of type x without having to worry if a TypeMapping, etc. exists yet.

        _changeTracker = new Lazy<IChangeTracker>(() => ChangeTrackerLocator.Instance.GetFor(Entity.GetType()),
            LazyThreadSafetyMode.None);
        
        // Same lazy, unlocked lookup as the change tracker; it must not be read concurrently
        // before it is initialized.
        _typeMapping = new Lazy<TypeMapping>(() => TypeMappingLocator.Instance.GetFor(Entity.GetType()), 
            LazyThreadSafetyMode.None);

        // Resolved on first access, so commands that never save do not need a persistence manager.
        _persistenceManager = new Lazy<IPersistenceManager>(() => PersistenceManagerLocator.Instance.GetFor(Entity.GetType()),
            LazyThreadSafetyMode.None);
    }

    /// <summary>
    ///     Gets the <see cref="object" /> that is the target of the command.
    /// </summary>
    protected object Entity { get; }

    /// <summary>
    ///     Gets the <see cref="IChangeTracker" /> instance which keeps track of the <see cref="Entity" />.
    /// </summary>
    protected IChangeTracker ChangeTracker => _changeTracker.Value;

    /// <summary>
    ///     Gets the <see cref="TypeMapping" /> instance of <see cref="Entity" />.
    /// </summary>
    protected TypeMapping TypeMapping => _typeMapping.Value;

    /// <summary>
    ///     Gets the <see cref="IPersistenceManager" /> instance of <see cref="Entity" />.
    /// </summary>
    protected IPersistenceManager PersistenceManager => _persistenceManager.Value;
}
