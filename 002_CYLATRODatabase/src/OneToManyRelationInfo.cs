using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using cylatroTools.Reflection;

namespace CYLATRO.Database
{
    /// <summary>
    /// Implementiert eine 1:N-Relationsangabe.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerDisplay("OneToManyRelationInfo {" + nameof(FullName) + "}")]
    internal sealed class OneToManyRelationInfo : IRelationInfo
    {
        public OneToManyRelationInfo(string fullName, Type parentType, string parentColumns, Type childType,
                                     string childColumns, bool isRequired, int maxDepth)
        {
            if (string.IsNullOrEmpty(fullName))
                throw new ArgumentNullException(nameof(fullName));

            FullName = fullName;
            // The name is the last dot-separated part, for example "Sales.Order.Items" gives
            // "Items".
            Name = fullName.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Last();
            ParentType = parentType ?? throw new ArgumentNullException(nameof(parentType));
            ChildType = childType ?? throw new ArgumentNullException(nameof(childType));
            // Both sides of the relation must be classes, or an ArgumentException is thrown.
            if (ChildType.GetTypeClass() != TypeClass.Class)
                throw new ArgumentException("Invalid child type for relation");
            if (ParentType.GetTypeClass() != TypeClass.Class)
                throw new ArgumentException("Invalid parent type for relation");

            string[] parentList = new string[] { };
            string[] childList = new string[] { };
            if (!string.IsNullOrEmpty(parentColumns))
                parentList = parentColumns.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (!string.IsNullOrEmpty(childColumns))
                childList = childColumns.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            // Parent and child lists are paired by position, so they need the same, non-zero
            // number of columns.
            Trace.Assert(parentList.Length != 0 && parentList.Length == childList.Length);

            var columnsList = new System.Collections.Generic.List<RelationColumns>();
            for (int i = 0; i < parentList.Length; i++)
                columnsList.Add(new RelationColumns(parentList[i], childList[i]));
            Columns = columnsList.ToArray();

            MaxDepth = maxDepth;
            IsRequired = isRequired;
        }

        /// <summary>
        /// Gibt an, ob diese Relation ein <see langword="required"/> ist.
        /// </summary>
        public bool IsRequired { get; }

        /// <summary>
        /// Ruft den Typ des übergeordnetes Fremdschlüssels ab.
        /// </summary>
        public Type ParentType { get; }

        /// <summary>
        /// Ruft die Attribute der Fremdschlüssel ab.
        /// </summary>
        public RelationColumns[] Columns { get; }

        /// <summary>
        /// Ruft den Typ des untergeordneten Fremdschlüssels ab.
        /// </summary>
        public Type ChildType { get; }

        /// <summary>
        /// Ruft den vollständigen qualifizierten Namen der Relation ab.
        /// </summary>
        public string FullName { get; }

        /// <summary>
        /// Ruft den partiellen Name der des Relation ab.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Ruft die maximale Rekursionstiefe des Fremdschlüssels ab.
        /// </summary>
        public int MaxDepth { get; }
    }
}
