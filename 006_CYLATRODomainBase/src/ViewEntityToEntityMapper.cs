/*
 * Turns view entities into new entity objects that carry the same property values and dirty flags,
 * and returns a map that copies the entities' values back onto their views when disposed. Each
 * entity is built by copying the clean values, marking it clean, then copying the dirty values and
 * marking each one dirty, so its change tracking matches the view's. Callers edit the map's
 * Entities and dispose the map to push the edits back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CYLATRO.Domain.Base
{
    public static class ViewEntityToEntityMapperExtensions
    {
        public static IEntityMap<TEntity> MapFromView<TEntity, TViewEntity>(this IEnumerable<TViewEntity> viewEntities)
            where TEntity : ChangeTrackingObject, IChangeTrackingObject, new()
            where TViewEntity : ChangeTrackingObject, IChangeTrackingObject, IViewEntity, TEntity
        {
            // Each new entity becomes a key and its source view the value, which is the pairing
            // Dispose uses to copy back.
            return new EntityMap<TEntity, TViewEntity>(
                viewEntities.ToDictionary(
                    x => x.MapFromView<TEntity, TViewEntity>(),
                    x => x));
        }

        private static TEntity MapFromView<TEntity, TViewEntity>(this TViewEntity viewEntity)
            where TEntity : ChangeTrackingObject, IChangeTrackingObject, new()
            where TViewEntity : ChangeTrackingObject, IChangeTrackingObject, IViewEntity, TEntity
        {
            var newEntity = new TEntity();

            // Runtime types are used, so properties declared on derived types are included too.
            var viewProperties = viewEntity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var viewDirtyProperties = ((IChangeTrackingObject)viewEntity).GetDirtyProperties().ToArray();

            var entityProperties = newEntity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var entityProperty in entityProperties)
            {
                // Single requires each entity property to match exactly one view property by name
                // and type, and throws InvalidOperationException otherwise.
                var viewProperty = viewProperties.Single(x => x.Name == entityProperty.Name && x.PropertyType == entityProperty.PropertyType);
                // Dirty properties are left out here and set after MarkClean so that they can be
                // marked dirty again.
                if (!viewDirtyProperties.Any(x => x.Name == entityProperty.Name && x.PropertyType == entityProperty.PropertyType))
                {
                    // GetSetMethod(true) also returns non-public setters; properties with no
                    // setter are skipped.
                    entityProperty.GetSetMethod(true)?.Invoke(newEntity, new[] { viewProperty.GetValue(viewEntity) });
                }
            }

            ((IChangeTrackingObject)newEntity).MarkClean();

            // Example: a view whose Name is dirty and Age clean gives an entity where Age is
            // copied before MarkClean, and Name is copied afterwards and marked dirty.
            foreach (var viewDirtyProperty in viewDirtyProperties)
            {
                // A dirty view property that the entity lacks gives null here and is ignored.
                var newEntityProperty = entityProperties.SingleOrDefault(x => x.Name == viewDirtyProperty.Name && x.PropertyType == viewDirtyProperty.PropertyType);
                newEntityProperty?.GetSetMethod(true).Invoke(newEntity, new[] { viewDirtyProperty.GetValue(viewEntity) });
                if (newEntityProperty != null)
                {
                    newEntityProperty.MarkDirty(newEntity);
                }
            }

            return newEntity;
        }

        /// <summary>
        /// Marks the property dirty by name on the tracking object.
        /// </summary>
        private static void MarkDirty(this PropertyInfo property, ChangeTrackingObject trackingObject)
        {
            trackingObject.MarkDirty(property.Name);
        }

        /// <summary>
        /// Looks up view setters and entity getters by property name once, so Dispose can copy each
        /// readable entity property that the view can set.
        /// </summary>
        private class EntityMap<TEntity, TViewEntity> : IEntityMap<TEntity>
            where TEntity : ChangeTrackingObject, IChangeTrackingObject, new()
            where TViewEntity : ChangeTrackingObject, IChangeTrackingObject, IViewEntity, TEntity
        {
            private readonly IReadOnlyDictionary<TEntity, TViewEntity> _valuePairs;
            /// <summary>
            /// Public view properties with a setter, including non-public setters, keyed by name.
            /// </summary>
            private readonly IDictionary<string, MethodInfo> _setter = new Dictionary<string, MethodInfo>();
            /// <summary>
            /// Public entity properties with a getter, including non-public getters, keyed by name.
            /// </summary>
            private readonly IDictionary<string, MethodInfo> _getter = new Dictionary<string, MethodInfo>();

            public EntityMap(IReadOnlyDictionary<TEntity, TViewEntity> valuePairs)
            {
                _valuePairs = valuePairs;
                foreach (var property in typeof(TViewEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    var setter = property.GetSetMethod(true);
                    if (setter != null)
                    {
                        _setter.Add(property.Name, setter);
                    }
                }

                foreach (var property in typeof(TEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    var getter = property.GetGetMethod(true);
                    if (getter != null)
                    {
                        _getter.Add(property.Name, getter);
                    }
                }
            }

            /// <summary>
            /// The entities created by MapFromView, which callers are expected to edit.
            /// </summary>
            public IEnumerable<TEntity> Entities => _valuePairs.Keys;

            /// <summary>
            /// Copies by name only, with no type check; view properties missing from TEntity keep
            /// their values.
            /// </summary>
            public void Dispose()
            {
                foreach (var valuePair in _valuePairs)
                {
                    foreach (var source in _getter)
                    {
                        if (_setter.ContainsKey(source.Key))
                        {
                            // Reads from the entity (key) and writes the value to its view
                            // (value).
                            var value = source.Value.Invoke(valuePair.Key, Array.Empty<object>());
                            _setter[source.Key].Invoke(valuePair.Value, new[] { value });
                        }
                    }
                }
            }
        }
    }
}
