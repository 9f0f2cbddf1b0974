using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base.Collections;

namespace CYLATRO.Database.Relations
{
    /// <summary>
    /// Saves objects with their 1:1 and 1:N relations; relations are saved in an order that lets
    /// foreign keys be filled in before each insert.
    /// </summary>
    internal class DbUpdateRelationHandler
    {
        private IDbConnection _connection { get; }

        public DbUpdateRelationHandler(IDbConnection connection)
        {
            _connection = connection;
        }

        public void Update<T>(IEnumerable<T> items)
        {
            // Lists are used directly; any other sequence is copied into a List first.
            Update<T>(typeof(T), items as IList ?? items.ToList());
        }


        private static IList CreateGenericList(Type type)
        {
            return (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
        }

        /// <summary>
        /// Returns an IList as is; other sequences are copied into a List of the given type so
        /// generic sync can be used.
        /// </summary>
        private static IList GetList(object items, Type type)
        {
            if (items is IList list)
            {
                return list;
            }

            IList result = CreateGenericList(type);
            foreach (var item in (IEnumerable)items)
            {
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Extracts a list of all children for a given relation
        /// </summary>
        /// <param name="items">List that were used for up update, the TypeMapping for these items is relation.ParentRelation.Relation.ParentType or typeof(T) if no parentRelation is defined.</param>
        /// <param name="relation"></param>
        /// <returns></returns>
        private static IList GetChildren(IList items, RelationMapping relation)
        {
            // Null relation values are skipped, so parents without a related object add nothing.
            IList result = CreateGenericList(relation.Relation.ChildType);
            foreach (var item in items)
            {
                var child = relation.Property.GetValue(item);
                if (child != null)
                {
                    result.Add(child);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns "FullName." for nested relations and an empty string otherwise, the prefix used
        /// in column mapping keys.
        /// </summary>
        private static string GetParentNameOfRelation(RelationMapping relation)
        {
            var relationColumnParent = relation.ParentRelation?.Relation.FullName ?? string.Empty;
            if (!string.IsNullOrEmpty(relationColumnParent))
            {
                relationColumnParent += ".";
            }

            return relationColumnParent;
        }
        /// <summary>
        /// The order matters: related objects pointed to by the parent are saved first, then the
        /// parents, then the objects that need the parents' keys.
        /// </summary>
        private void Update<T>(Type type, IList items)
        {
            TypeMapping typeMapping = TypeMappingLocator.Instance.GetFor(type);

            FixupOneToOneRelationsPreUpdate(items, typeMapping);

            _connection.SmartSyncNonRecusriveGeneric(items);

            FixupOneToOneRelationsPostUpdate(items, typeMapping);

            FixupOneToManyRelations<T>(items, typeMapping);
        }

        private void FixupOneToManyRelations<T>(IList items, TypeMapping typeMapping)
        {
            //Fixup all 1:N relations based on the OneToManyRelationAttribute (Here we have a single connection property)

            var oneToManyRelations =
                typeMapping.RelationMappings.Where(
                        relationMapping =>
                            relationMapping.Relation.Columns.Length == 1 &&
                            relationMapping.Relation is OneToManyRelationInfo)
                       .OrderByDescending(relation => relation.NestingDepth);

            // Join property of the child type => The key in the spawning class for the relation
            foreach (var relation in oneToManyRelations)
            {
                var childTypeTypeMapping = TypeMappingLocator.Instance.GetFor(relation.Relation.ChildType);
                // Looked up without a null check, so a missing mapping fails here with a
                // NullReferenceException.
                ColumnMapping childProperty = childTypeTypeMapping.ColumnMappings[relation.Relation.Columns[0].ChildColumn];
                ColumnMapping parentProperty = typeMapping.ColumnMappings[GetParentNameOfRelation(relation) + relation.Relation.Columns[0].ParentColumn];

                // Only relations joined on a key column of the parent are saved; all others are
                // skipped without notice.
                if (!parentProperty.Column.IsKeyColumn)
                {
                    //The column associated with the relation is not a KeyProperty, this is a unsupported scenario, so just skip this relation.
                    continue;
                }

                //Note: GetList is used as relation.Property may return a simple (non generic) IList, that we are unable to find
                //items from, if GetList is not applied to the relation.
                foreach (var item in items)
                {
                    var value = relation.Property.GetValue(item);
                    if (value == null)
                    {
                        continue;
                    }

                    var children = GetList(value, relation.Relation.ChildType);

                    object parentId = parentProperty.Property.GetValue(item);
                    //The child that are already in the database must be removed if not existing in the child list
                    FixupChildPropertiesAndCallSmartSync(children, childProperty, parentId, relation);
                }
            }
        }

        /// <summary>
        /// Puts the parent key on every child, including deleted ones, then syncs the whole list.
        /// </summary>
        private void FixupChildPropertiesAndCallSmartSync(IList children, ColumnMapping childProperty, object parentId, RelationMapping relation)
        {
            //Collections knows their own deleted items
            Type childType = relation.Relation.ChildType;

            Type changeTrackingListInterface = typeof(IChangeTrackingList<>).MakeGenericType(childType);
            Type childListType = children.GetType();
            // Change-tracking lists know their removed items; those get the parent key too so the
            // sync deletes the right rows.
            if (changeTrackingListInterface.IsAssignableFrom(childListType))
            {
                //The list for this relation knows it's own removed items, sync these with the child table
                //before running the smart sync operation on the actual new items for the relation.

                //Call children.GetDeletedItems<ChildrenType>() using reflection.
                MethodInfo itemsChangedMethod = childListType.GetMethod("GetDeletedItems");

                //Perform a smart sync on the deleted items after setting the child property. The items will be deleted.
                IList deletedItems = (IList)itemsChangedMethod.Invoke(children, new object[0]);
                foreach (var deletedChild in deletedItems)
                {
                    childProperty.Property.SetValue(deletedChild, parentId);
                }

                foreach (var updatedChild in children)
                {
                    //The value will not be set by the smart sync method in the case of non schema.
                    childProperty.Property.SetValue(updatedChild, parentId);
                }

                // Runs even on an empty list, so deleted items are still handled.
                _connection.SmartSyncGeneric(children, childType);
            }
            else
            {
                foreach (var child in children)
                {
                    childProperty.Property.SetValue(child, parentId);
                }

                // An untracked empty list is not synced, so existing rows in the database are left
                // as they are.
                if (children.Count > 0)
                    _connection.SmartSyncGeneric(children, childType);
            }
        }

        private void FixupOneToOneRelationsPostUpdate(IList items, TypeMapping typeMapping)
        {
            var oneToOneRelations =
                typeMapping.RelationMappings.Where(
                        relationMapping =>
                            relationMapping.Relation.Columns.Length == 1 &&
                            relationMapping.Relation is OneToOneRelationInfo)
                       .OrderByDescending(relation => relation.NestingDepth);

            foreach (var relation in oneToOneRelations)
            {
                ColumnMapping childProperty =
                    typeMapping.ColumnMappings[relation.Relation.FullName + "." + relation.Relation.Columns[0].ChildColumn];
                ColumnMapping parentProperty =
                    typeMapping.ColumnMappings[GetParentNameOfRelation(relation) + relation.Relation.Columns[0].ParentColumn];

                // Runs only when the parent column is a key, since the parent's key is known only
                // after the parent is saved.
                if (parentProperty.Column.IsKeyColumn)
                {
                    //Set parent.relation.ParentColumn.value to parent.relation.Child.ChildColumn.Value
                    //Requires the key value to be set (Done in SmartSync)
                    foreach (var item in items)
                    {
                        object key = parentProperty.Property.GetValue(item);
                        childProperty.Property.SetValue(item, key);
                    }

                    //Get the relations we need to update
                    var children = GetChildren(items, relation);
                    //Update the relations (Done after as we need the parent keys, but not after the child updates to avoid
                    //constraints being broken).
                    _connection.SmartSyncNonRecusriveGeneric(children);
                }
            }
        }

        private void FixupOneToOneRelationsPreUpdate(IList items, TypeMapping typeMapping)
        {
            var oneToOneRelations =
                typeMapping.RelationMappings.Where(
                        relationMapping =>
                            relationMapping.Relation.Columns.Length == 1 &&
                            relationMapping.Relation is OneToOneRelationInfo)
                       .OrderByDescending(relation => relation.NestingDepth);

            foreach (var relation in oneToOneRelations)
            {
                ColumnMapping childProperty =
                    typeMapping.ColumnMappings[relation.Relation.FullName + "." + relation.Relation.Columns[0].ChildColumn];
                ColumnMapping parentProperty =
                    typeMapping.ColumnMappings[GetParentNameOfRelation(relation) + relation.Relation.Columns[0].ParentColumn];

                // When the parent holds the foreign key, the related object is saved first so its
                // key can be copied into the parent.
                if (!parentProperty.Column.IsKeyColumn)
                {
                    //Get the relations we need to update
                    var children = GetChildren(items, relation);
                    //Update the relations (Done prior to parent as we may need the parent key)
                    _connection.SmartSyncNonRecusriveGeneric(children);

                    //Set parent.relation.ParentColumn.value to parent.relation.Child.ChildColumn.Value 
                    //Done after the smart sync to have the new child key values available
                    foreach (var item in items)
                    {
                        object key = childProperty.Property.GetValue(item);
                        parentProperty.Property.SetValue(item, key);
                    }
                }
            }
        }
    }
}
