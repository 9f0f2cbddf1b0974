using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Annotations
{
    /// <summary>
    /// StoredProcedureMapping attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [ExcludeFromCodeCoverage]
    public sealed class StoredProcedureMappingAttribute : Attribute
    {
        private readonly string _createSpName;
        private readonly string _updateSpName;
        private readonly string _deleteSpName;

        private readonly StoredProcedureParameterType _parameterType;

        private readonly string _schema;

        /// <summary>
        /// Creates a new StoredProcedureMappingAttribute.
        /// </summary>
        /// <param name="createSpName">The name of the stored procedure for create operations.</param>
        /// <param name="updateSpName">The name of the stored procedure for update operations.</param>
        /// <param name="deleteSpName">The name of the stored procedure for delete operations.</param>
        /// <param name="parameterType">How to call the given sps.</param>
        /// <param name="schema">(Optional) The schema name for all operations. Default value is "dbo".</param>
        /// <exception cref="ArgumentNullException">Thrown when any of the stored procedure names is null.</exception>
        /// <exception cref="InvalidEnumArgumentException">
        /// Thrown when one of the values of the enum StoredProcedureParameterType is not valid.
        /// </exception>
        public StoredProcedureMappingAttribute(
            string createSpName,
            string updateSpName,
            string deleteSpName,
            StoredProcedureParameterType parameterType,
            string schema = "dbo")
        {
            // Null names are rejected but empty strings are accepted; schema gets no check, so an
            // explicit null is kept.
            if (createSpName == null)
            {
                throw new ArgumentNullException($"{nameof(createSpName)}");
            }

            if (updateSpName == null)
            {
                throw new ArgumentNullException(nameof(updateSpName));
            }

            if (deleteSpName == null)
            {
                throw new ArgumentNullException(nameof(deleteSpName));
            }

            // Rejects undefined values cast into the enum, e.g. (StoredProcedureParameterType)99,
            // which the compiler would otherwise allow.
            if (!Enum.IsDefined(typeof(StoredProcedureParameterType), parameterType))
            {
                throw new InvalidEnumArgumentException(
                    nameof(parameterType), (int) parameterType, typeof(StoredProcedureParameterType));
            }

            // Create instance values
            _createSpName = createSpName;
            _updateSpName = updateSpName;
            _deleteSpName = deleteSpName;
            _parameterType = parameterType;
            _schema = schema;
        }

        /// <summary>
        /// The stored procedure to create a new DB entry.
        /// </summary>
        public string CreateSpName => _createSpName;

        /// <summary>
        /// The stored procedure update an existing DB entry.
        /// </summary>
        public string UpdateSpName => _updateSpName;

        /// <summary>
        /// The stored procedure to delete an existing DB entry.
        /// </summary>
        public string DeleteSpName => _deleteSpName;

        /// <summary>
        /// The db schema of all sp's (default is dbo).
        /// </summary>
        public string Schema => _schema;

        /// <summary>
        /// The way of how to call the given stored procedures.
        /// </summary>
        public StoredProcedureParameterType ParameterType => _parameterType;
    }
}
