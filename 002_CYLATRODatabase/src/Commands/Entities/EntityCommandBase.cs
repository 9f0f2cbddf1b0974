/*
 * Serves as the base for commands on a single non-null entity. It stores the entity and resolves
 * the change tracker, table mapping and persistence manager for the entity's runtime type lazily.
 * Each lookup is made on first access and then cached.
 */
using System;
using System.Diagnostics;
using CYLATRO.Database.ChangeTracking;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base.Persistence;

namespace CYLATRO.Database.Commands.Entities
{
    internal class EntityCommandBase
    {
        private readonly Lazy<IChangeTracker> _changeTracker;
        private readonly Lazy<IPersistenceManager> _persistenceManager;
        private readonly Lazy<TypeMapping> _typeMapping;

        protected EntityCommandBase(object entity)
        {
            Trace.Assert(entity != null);
            Entity = entity;
            // Each factory reads Entity.GetType() only when its property is first read. Mode None
            // takes no lock, so one thread at a time should use the instance.
            _changeTracker = new Lazy<IChangeTracker>(() => ChangeTrackerLocator.Instance.GetFor(Entity.GetType()), System.Threading.LazyThreadSafetyMode.None);
            _typeMapping = new Lazy<TypeMapping>(() => TypeMappingLocator.Instance.GetFor(Entity.GetType()), System.Threading.LazyThreadSafetyMode.None);
            _persistenceManager = new Lazy<IPersistenceManager>(() => PersistenceManagerLocator.Instance.GetFor(Entity.GetType()), System.Threading.LazyThreadSafetyMode.None);
        }

        protected object Entity
        {
            get;
        }

        protected IChangeTracker ChangeTracker => _changeTracker.Value;
        protected TypeMapping TypeMapping => _typeMapping.Value;
        protected IPersistenceManager PersistenceManager => _persistenceManager.Value;
    }
}
