using System;
using JetBrains.Annotations;

namespace CYLATRO.Domain.Base
{
    /// <summary>
    /// Applies to properties only; one per property, and inherited overrides keep it. MaxLength 0
    /// is the default when no length is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class DatabaseColumnAttribute : Attribute
    {
        public DatabaseColumnAttribute([NotNull] string name, DatabaseColumnType columnType = DatabaseColumnType.Default, int maxLength = 0, bool isObfuscated = false)
        {
            _name = name;
            _columnType = columnType;
            _maxLength = maxLength;
            _isObfuscated = isObfuscated;
        }

        [NotNull]
        public string Name => _name;

        public DatabaseColumnType ColumnType => _columnType;

        public int MaxLength => _maxLength;

        public bool IsObfuscated => _isObfuscated;

        private readonly DatabaseColumnType _columnType;
        private readonly bool _isObfuscated;
        private readonly int _maxLength;
        private readonly string _name;

        /// <summary>
        /// Shared marker for properties without a column: empty name and ColumnType None, so
        /// IsDatabaseColumn returns false for it.
        /// </summary>
        public static readonly DatabaseColumnAttribute NoColumn = new DatabaseColumnAttribute(string.Empty, DatabaseColumnType.None, 0, false);
    }
}
