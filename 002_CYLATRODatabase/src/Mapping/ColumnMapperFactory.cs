/*
 * Singleton that chooses the column mapper according to how result columns with no matching
 * property are handled.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using CYLATRO.Database.Converter;
using CYLATRO.Domain.Base;
using CYLATRO.Shared.Converters;
using Microsoft.SqlServer.Server;

namespace CYLATRO.Database.Mapping
{
    internal class ColumnMapperFactory
    {
        public static readonly ColumnMapperFactory Instance = new ColumnMapperFactory();
        private ColumnMapperFactory()
        {
        }

        /// <summary>
        /// Ignore yields ColumnMapper, and Create yields ColumnMapperOverfill, which keeps unmapped
        /// columns under their own names with the locator's dummy converter. Any other enum value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public IColumnMapper Create(
            MissingPropertiesAction missingPropertiesAction,
            IColumnMappingCollection mappingCollection)
        {
            switch (missingPropertiesAction)
            {
                case MissingPropertiesAction.Ignore:
                    return new ColumnMapper(mappingCollection);
                case MissingPropertiesAction.Create:
                    return new ColumnMapperOverfill(mappingCollection);
                default:
                    throw new ArgumentOutOfRangeException(
                        nameof(missingPropertiesAction),
                        missingPropertiesAction,
                        null);
            }
        }
    }
}
