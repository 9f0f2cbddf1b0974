/*
 * Holds one one-to-one relation between a parent and a child type: its dotted full name and last
 * name segment, both types, the matching column pairs, whether it is required, and a maximum
 * depth. The constructor checks its input and splits the pipe-separated column lists into
 * RelationColumns pairs. All properties are read-only after construction. The typed query builder
 * uses FullName as the join alias of the child table and IsRequired to choose between JOIN and
 * LEFT JOIN.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using cylatroTools.Reflection;

namespace CYLATRO.Database
{
	[ExcludeFromCodeCoverage]
	[DebuggerDisplay("OneToOneRelationInfo {FullName}")]
	internal sealed class OneToOneRelationInfo : IRelationInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="OneToOneRelationInfo" /> class.
		/// </summary>
		public OneToOneRelationInfo(string fullName, Type parentType, string parentColumns, Type childType, string childColumns, bool isRequired, int maxDepth)
		{
			if(string.IsNullOrEmpty(fullName))
				throw new ArgumentNullException(nameof(fullName));

			FullName = fullName;

			// Name is the segment after the last dot, e.g. "Order.Customer" gives "Customer".
			// Empty segments are dropped, so "Order.Customer." also gives "Customer".
			var nameParts = fullName.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
			Name = nameParts.Last();

			ParentType = parentType ?? throw new ArgumentNullException(nameof(parentType));
			ChildType = childType ?? throw new ArgumentNullException(nameof(childType));

			// Both types must classify as TypeClass.Object, otherwise an ArgumentException is
			// thrown. The child type is checked first.
			if(ChildType.GetTypeClass() != TypeClass.Object)
				throw new ArgumentException("Invalid child type for relation");

			if(ParentType.GetTypeClass() != TypeClass.Object)
				throw new ArgumentException("Invalid parent type for relation");

			// Splitten der Columnnames an den "Pipes"
			string[] parentColumnsSplitted = Array.Empty<string>();
			string[] childColumnsSplitted = Array.Empty<string>();
			if(!string.IsNullOrEmpty(parentColumns))
			{
				parentColumnsSplitted = parentColumns.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			}

			if(!string.IsNullOrEmpty(childColumns))
			{
				childColumnsSplitted = childColumns.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			}

			// Es muss jeweils eine Spalte beim Parent und beim Child angegeben sein
			Trace.Assert(
				condition: parentColumnsSplitted.Length != 0 && parentColumnsSplitted.Length == childColumnsSplitted.Length
			);

			// Zusammenfügen zu den struct RelationColumns
			var columns = new List<RelationColumns>();
			// Columns are paired by position once the assertion has required at least one parent
			// column and equal counts, e.g. "A|B" and "X|Y" give (A, X) and (B, Y).
			for(int i = 0; i < parentColumnsSplitted.Length; i++)
				columns.Add(new RelationColumns(parentColumnsSplitted[i], childColumnsSplitted[i]));

			Columns = columns.ToArray();

			MaxDepth = maxDepth;

			IsRequired = isRequired;
		}

		public Type ParentType { get; }

		public RelationColumns[] Columns { get; }

		public Type ChildType { get; }

		public string FullName { get; }

		public string Name { get; }

		public int MaxDepth { get; }

		public bool IsRequired { get; }
	}
}
