/*
 * Holds the names of the stored procedures used for create, update and delete, together with their
 * schema and the way parameters are passed.
 */
using CYLATRO.Database.Annotations;
namespace CYLATRO.Database.Mapping
{
    internal class StoredProcedureMapping : IStoredProcedureMapping
    {
        /// <summary>
        /// Schema defaults to dbo only when the argument is omitted; an explicit null is stored as
        /// null.
        /// </summary>
        public StoredProcedureMapping(string createSpName, string updateSpName, string deleteSpName, StoredProcedureParameterType parameterType, string schema ="dbo")
        {
            CreateSpName = createSpName;
            UpdateSpName = updateSpName;
            DeleteSpName = deleteSpName;
            ParameterType = parameterType;
            Schema =  schema;
        }


        public string CreateSpName { get; }
        public string UpdateSpName { get; }
        public string DeleteSpName { get; }
        public string Schema { get; }

        /// <summary>
        /// TableType returns a fixed type name, and every other parameter type gives an empty
        /// string.
        /// </summary>
        public string ParameterTypeName
        {
            get
            {
                switch (ParameterType)
                {
                    case StoredProcedureParameterType.TableType:
                        return "MyName";
                    default:
                        return string.Empty;
                }
                
            }
        }
        public StoredProcedureParameterType ParameterType { get; }
    }
}
