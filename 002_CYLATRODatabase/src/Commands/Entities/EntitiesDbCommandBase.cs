/*
 * Serves as the base for commands that act on a non-empty list of entities that all share one
 * runtime type. The constructor asserts both conditions and records that type. It sets up the
 * change tracker, table mapping and persistence manager as lazy lookups keyed by the type, so each
 * one is resolved on first use and then reused.
 */
using System;
using System.Collections;
using System.Diagnostics;
using CYLATRO.Database.ChangeTracking;
using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base.Persistence;

namespace CYLATRO.Database.Commands.Entities
{
    internal abstract class EntitiesDbCommandBase
    {
        private readonly Lazy<IChangeTracker> _changeTracker;
        private readonly Lazy<IPersistenceManager> _persistenceManager;
        private readonly Lazy<TypeMapping> _typeMapping;

        protected EntitiesDbCommandBase(IList entities)
        {
            Trace.Assert(entities.Count > 0);
            this.Entities = entities;

            Type = entities[0].GetType();
            for (int i = 1; i < entities.Count; i++)
            {
                Trace.Assert(Type == entities[i].GetType());
            }

            // LazyThreadSafetyMode.None takes no lock, so these lookups assume that only one
            // thread uses the command at a time.
            _changeTracker = new Lazy<IChangeTracker>(() => ChangeTrackerLocator.Instance.GetFor(Type), System.Threading.LazyThreadSafetyMode.None);
            _typeMapping = new Lazy<TypeMapping>(() => TypeMappingLocator.Instance.GetFor(Type), System.Threading.LazyThreadSafetyMode.None);
            _persistenceManager = new Lazy<IPersistenceManager>(() => PersistenceManagerLocator.Instance.GetFor(Type), System.Threading.LazyThreadSafetyMode.None);
        }

        protected IList Entities
        {
            get;
        }

        protected IChangeTracker ChangeTracker => _changeTracker.Value;
        protected TypeMapping TypeMapping => _typeMapping.Value;
        protected IPersistenceManager PersistenceManager => _persistenceManager.Value;
        protected Type Type { get; }
    }
}
