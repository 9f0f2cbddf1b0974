/*
 * Loads the one-to-many children of an already-fetched list of parent objects, level by level. For
 * each 1:N relation of the parents' type, one query selects all matching child rows by joining the
 * child table back up through the chain of nested relations. It reuses the stored conditions and
 * parameters and the joins built at earlier levels. The rows are placed into each parent's child
 * list by matching the first relation column, with list hooks suspended during the adds. The
 * loaded children then recurse as the next level's parents until the depth budget reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using CYLATRO.Database.Mapping;
using CYLATRO.Domain.Base;
using CYLATRO.Domain.Base.Collections;

namespace CYLATRO.Database.Relations
{
    /// <summary>
    /// Conditions added with AppendWhere accumulate and are never cleared, so every fill run on one
    /// instance applies all of them.
    /// </summary>
    internal sealed class DbFindAllRelationHandler
    {
        /// <summary>
        /// Applied unchanged, through Where, to the child query at every level.
        /// </summary>
        private readonly List<string> _conditions = new List<string>();
        /// <summary>
        /// Parameters belonging to _conditions; the whole list is passed with them to each child
        /// query.
        /// </summary>
        private readonly List<IDbValue> _parameters = new List<IDbValue>();
        /// <summary>
        /// Set by the public entry points and read by the recursive overloads, so it holds the
        /// connection of the most recent fill.
        /// </summary>
        private IDbConnection _connection;

        public DbFindAllRelationHandler()
        {
            // Default depth budget: calls with 5, 4, 3, 2 and 1 each run a query, and the call
            // with 0 returns, so at most five levels of children are loaded.
            MaxDepth = 5;
        }

        public int MaxDepth { get; set; }

        /// <summary>
        /// A null or empty condition and a null parameter list are skipped independently, so
        /// parameters can be added without a condition.
        /// </summary>
        public void AppendWhere(string condition, IEnumerable<IDbValue> parameters)
        {
            if (!string.IsNullOrEmpty(condition))
            {
                _conditions.Add(condition);
            }

            if (parameters != null)
            {
                _parameters.AddRange(parameters);
            }
        }

        /// <summary>
        /// Stores the connection for the recursive overload and starts it with no inherited joins
        /// and the full MaxDepth budget.
        /// </summary>
        public void FillRelations(IDbConnection connection, IList items)
        {
            _connection = connection;
            FillRelations(items, null, MaxDepth);
        }
        /// <summary>
        /// Same entry as FillRelations, but each level's child query is also limited to the current
        /// parents' InternalId values.
        /// </summary>
        public void FillRelationsForFindLast(IDbConnection connection, IList items)
        {
            _connection = connection;
            FillRelationsForFindLast(items, null, MaxDepth);
        }

        /// <summary>
        /// additionalJoins holds the JOIN lines built at shallower levels, linking the current
        /// parents' table further up the chain; maxDepth is the remaining budget.
        /// </summary>
        private void FillRelations(IList items, string additionalJoins, int maxDepth)
        {
            if (maxDepth == 0)
            {
                System.Diagnostics.Trace.WriteLine("FillRelations - Recursion limit reached");
                return;
            }

            // An empty level ends the recursion; it also guards items[0] below, whose type
            // supplies the mapping for all items.
            if (items.Count == 0)
            {
                return;
            }

            var sb = new StringBuilder();
            var joins = new StringBuilder();
            if (!string.IsNullOrEmpty(additionalJoins))
            {
                sb.AppendLine(additionalJoins);
            }

            var parentTypemapping = TypeMappingLocator.Instance.GetFor(items[0].GetType());

            // Only 1:N relations are filled, lowest NestingDepth first; each relation queries,
            // fills and recurses fully before the next one starts.
            foreach (var relation in
                parentTypemapping.RelationMappings.Where(m => m.Relation is OneToManyRelationInfo).OrderBy(
                    relation => relation.NestingDepth))
            {
                joins.Clear();
                var childFactory = new DbFindAllCommandFactory(relation.Relation.ChildType);
                
                var childData = childFactory.GetSqlBuilder().Where(_conditions, _parameters);

                var currentRelation = relation;
                // parentTable is the name the next ON clause compares the child column against; it
                // starts at the child table and moves one level up per loop pass.
                string parentTable = childFactory.TypeMapping.Table;
                // Example: for a relation nested under relation R, the first pass joins R's parent
                // table aliased as R's FullName to the child table, and the second joins R's own
                // parent table under its plain name to that alias.
                while (currentRelation != null)
                {
                    var currentParentMapping = TypeMappingLocator.Instance.GetFor(currentRelation.Relation.ParentType);
                    var relationParentTableAlias = currentRelation.ParentRelation?.Relation.FullName ?? currentParentMapping.Table;
                    sb.Clear();
                    sb.AppendEscaped(currentParentMapping.EscapedSchemaWithDatabase, currentParentMapping.Table);
                    sb.Append(" AS ");
                    sb.AppendEscaped(relationParentTableAlias);
                    sb.Append(" ON ");
                    // Composite relations join on every column pair, combined with AND.
                    for (var i = 0; i < currentRelation.Relation.Columns.Length; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append(" AND ");
                        }

                        sb.AppendEscaped(relationParentTableAlias, currentRelation.Relation.Columns[i].ParentColumn);
                        sb.Append(" = ");
                        sb.AppendEscaped(parentTable, currentRelation.Relation.Columns[i].ChildColumn);
                    }

                    var join = sb.ToString();
                    // Each join goes into this query and, prefixed with JOIN, into joins, which
                    // the next recursion level inherits.
                    childData = childData.Join(join);
                    joins.Append("JOIN ");
                    joins.AppendLine(join);
                    parentTable = relationParentTableAlias;
                    currentRelation = currentRelation.ParentRelation;
                }

                // The inherited joins continue the chain from the current parents' table up
                // through the earlier levels.
                childData = childData.JoinStatement(additionalJoins);

                IList result;
                // The command is disposed after Query returns; the result list holds objects of
                // childFactory.Type.
                using (var command = childData.ToCommand(_connection))
                {
                    result = _connection.Query(childFactory.Type, command);
                }

                // Fixup (N:1)

                var relationColumnParent = relation.ParentRelation?.Relation.FullName;
                // A nested relation's parent column is looked up under "FullName.Column" in the
                // parent mapping, e.g. "R.Id" rather than "Id".
                var key = string.IsNullOrEmpty(relationColumnParent)
                    ? relation.Relation.Columns[0].ParentColumn
                    : relationColumnParent + "." + relation.Relation.Columns[0].ParentColumn;
                // Only the first column pair is used for matching, even when the join above used
                // several.
                var parentColumnMapping = parentTypemapping.ColumnMappings[key];

                if (parentColumnMapping == null)
                {
                    throw new InvalidOperationException("Missing mapping for parent column " + key + " for 1:N relation");
                }

                key = relation.Relation.Columns[0].ChildColumn;
                var childPropertyParent = childFactory.TypeMapping.ColumnMappings[key];
                if (childPropertyParent == null)
                {
                    throw new InvalidOperationException("Missing mapping for child column " + key + " for 1:N relation");
                }

                // Agter the query is done, we need to place the child items in the correct list
                var dictionary = new Dictionary<object, Action<object>>(items.Count);
                // Maps each parent's key value to an Add on that parent's child list; parents with
                // equal key values overwrite each other, so their children all go to the last such
                // parent.
                foreach (var item in items)
                {
                    var childList = (IList)relation.Property.GetValue(item);
                    SuspendHooks(childList);
                    dictionary[parentColumnMapping.Property.GetValue(item)] = (o) => childList.Add(o);
                }

                // Matching uses the dictionary's default object equality, so an int 7 on the child
                // matches an int 7 on the parent but not a long 7.
                foreach (var child in result)
                {
                    var childParentValue = childPropertyParent.Property.GetValue(child);
                    if (dictionary.TryGetValue(childParentValue, out var add))
                    {
                        add(child);
                    }
                    else
                    {
                        // Unmatched children are only traced; they stay in result and still take
                        // part in the next level.
                        System.Diagnostics.Trace.WriteLine($"Child {child} is missing his parent #{childParentValue}");
                    }
                }

                // Each property is read again, pairing every SuspendHooks above with a
                // ResumeHooks.
                foreach (var item in items)
                {
                    ResumeHooks((IList)relation.Property.GetValue(item));
                }

                // The loaded children become the parents of the next level, with the remaining
                // depth capped by the relation's own MaxDepth; this level's joins go before the
                // earlier levels' ones, which refer to them.
                FillRelations(result, joins.ToString() + additionalJoins, Math.Min(maxDepth - 1, relation.Relation.MaxDepth));
            }
        }
        /// <summary>
        /// Same as FillRelations, but the parents' own table also restricts to their InternalId
        /// values when that property exists.
        /// </summary>
        private void FillRelationsForFindLast(IList items, string additionalJoins, int maxDepth)
        {
            if (maxDepth == 0)
            {
                System.Diagnostics.Trace.WriteLine("FillRelations - Recursion limit reached");
                return;
            }

            if (items.Count == 0)
            {
                return;
            }

            var sb = new StringBuilder();
            var joins = new StringBuilder();
            var relationWhere = new StringBuilder();
            if (!string.IsNullOrEmpty(additionalJoins))
            {
                sb.AppendLine(additionalJoins);
            }

            var parentTypemapping = TypeMappingLocator.Instance.GetFor(items[0].GetType());

            // Apart from the InternalId filter, query building, matching and recursion follow
            // FillRelations above.
            foreach (var relation in
                parentTypemapping.RelationMappings.Where(m => m.Relation is OneToManyRelationInfo).OrderBy(
                    relation => relation.NestingDepth))
            {
                joins.Clear();
                var childFactory = new DbFindAllCommandFactory(relation.Relation.ChildType);
                
                var childData = childFactory.GetSqlBuilder().Where(_conditions, _parameters);

                var currentRelation = relation;
                string parentTable = childFactory.TypeMapping.Table;
                while (currentRelation != null)
                {
                    var currentParentMapping = TypeMappingLocator.Instance.GetFor(currentRelation.Relation.ParentType);
                    var relationParentTableAlias = currentRelation.ParentRelation?.Relation.FullName ?? currentParentMapping.Table;
                    sb.Clear();
                    // Here the table is qualified with the mapping's Schema.
                    sb.AppendEscaped(currentParentMapping.Schema, currentParentMapping.Table);
                    sb.Append(" AS ");
                    sb.AppendEscaped(relationParentTableAlias);
                    sb.Append(" ON ");
                    for (var i = 0; i < currentRelation.Relation.Columns.Length; i++)
                    {
                        if (i > 0)
                        {
                            sb.Append(" AND ");
                        }

                        sb.AppendEscaped(relationParentTableAlias, currentRelation.Relation.Columns[i].ParentColumn);
                        sb.Append(" = ");
                        sb.AppendEscaped(parentTable, currentRelation.Relation.Columns[i].ChildColumn);
                    }

                    var join = sb.ToString();
                    childData = childData.Join(join);
                    joins.Append("JOIN ");
                    joins.AppendLine(join);

                    relationWhere.Clear();
                    //Hack: Not pretty but fast .. search for a property called "InternalId" on the parent items
                    var prop = items[0].GetType().GetProperty("InternalId");
                    if (prop != null && currentRelation.ParentRelation == null)
                    {
                        var ids = new List<int>();
                        foreach (var item in items)
                        {
                            ids.Add((int)prop.GetValue(item));
                        }

                        // Only the last join level, the parents' own table, filters on their ids;
                        // the aliases of nested relations below it are other tables.
                        relationWhere.AppendEscaped(relationParentTableAlias, "InternalId");
                        relationWhere.Append(" IN (");
                        // The ids are written into the SQL text, e.g. ids 3 and 7 give
                        // [Alias].[InternalId] IN (3,7).
                        relationWhere.Append(string.Join(",", ids));
                        relationWhere.Append(")");
                    }

                    // When InternalId is absent or the level is a nested relation's alias the builder
                    // stays empty and the condition is skipped; the ids are inline, and _parameters
                    // came with the first Where.
                    childData = childData.Where(relationWhere.ToString(), null);

                    parentTable = relationParentTableAlias;
                    currentRelation = currentRelation.ParentRelation;
                }

                childData = childData.JoinStatement(additionalJoins);

                IList result;
                using (var command = childData.ToCommand(_connection))
                {
                    result = _connection.Query(childFactory.Type, command);
                }

                // Fixup (N:1)

                var relationColumnParent = relation.ParentRelation?.Relation.FullName;
                var key = string.IsNullOrEmpty(relationColumnParent)
                    ? relation.Relation.Columns[0].ParentColumn
                    : relationColumnParent + "." + relation.Relation.Columns[0].ParentColumn;
                var parentColumnMapping = parentTypemapping.ColumnMappings[key];

                if (parentColumnMapping == null)
                {
                    throw new InvalidOperationException("Missing mapping for parent column " + key + " for 1:N relation");
                }

                key = relation.Relation.Columns[0].ChildColumn;
                var childPropertyParent = childFactory.TypeMapping.ColumnMappings[key];
                if (childPropertyParent == null)
                {
                    throw new InvalidOperationException("Missing mapping for child column " + key + " for 1:N relation");
                }

                // Agter the query is done, we need to place the child items in the correct list
                var dictionary = new Dictionary<object, Action<object>>(items.Count);
                foreach (var item in items)
                {
                    var childList = (IList)relation.Property.GetValue(item);
                    SuspendHooks(childList);
                    dictionary[parentColumnMapping.Property.GetValue(item)] = (o) => childList.Add(o);
                }

                foreach (var child in result)
                {
                    var childParentValue = childPropertyParent.Property.GetValue(child);
                    if (dictionary.TryGetValue(childParentValue, out var add))
                    {
                        add(child);
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine($"Child {child} is missing his parent #{childParentValue}");
                    }
                }

                foreach (var item in items)
                {
                    ResumeHooks((IList)relation.Property.GetValue(item));
                }

                // Recurses with the same depth rule as FillRelations, so the InternalId filter
                // applies at every level.
                FillRelationsForFindLast(result, joins.ToString() + additionalJoins, Math.Min(maxDepth - 1, relation.Relation.MaxDepth));
            }
        }

        /// <summary>
        /// Disables hooks on the list and on each list it wraps, following DecoratedList until a
        /// layer is not an IListDecorator; a null list does nothing.
        /// </summary>
        private static void SuspendHooks(IList list)
        {
            while (list != null)
            {
                var hookableObj = list as IHookableObject;
                hookableObj?.DisableHooks();

                var decorator = list as IListDecorator;
                if (decorator == null)
                {
                    break;
                }

                list = decorator.DecoratedList;
            }
        }

        /// <summary>
        /// Mirrors SuspendHooks, re-enabling hooks on the same layers in the same order.
        /// </summary>
        private static void ResumeHooks(IList list)
        {
            while (list != null)
            {
                var hookableObj = list as IHookableObject;
                hookableObj?.EnableHooks();

                var decorator = list as IListDecorator;
                if (decorator == null)
                {
                    break;
                }

                list = decorator.DecoratedList;
            }
        }
    }
}
