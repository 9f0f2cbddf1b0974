/*
 * Attaches a required table name to a class; Inherited is true, so subclasses can report a base
 * class's name.
 */
using System;
using JetBrains.Annotations;

namespace CYLATRO.Domain.Base
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class DatabaseTableAttribute : Attribute
    {
        private readonly string _tableName;

        public DatabaseTableAttribute([NotNull] string tableName) => _tableName = tableName;

        [NotNull]
        public string TableName => _tableName;
    }
}
