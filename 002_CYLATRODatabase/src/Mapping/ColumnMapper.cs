/*
 * Resolves result column names to mapped properties: each name is translated, looked up in the
 * mapping collection and paired with a converter for the property type.
 */
using System.Linq;
using CYLATRO.Database.Converter;

namespace CYLATRO.Database.Mapping
{
	internal class ColumnMapper : ColumnMapperBase
    {
		#region Constructors

		public ColumnMapper(IColumnMappingCollection mappingCollection) 
			: base(mappingCollection)
		{ }

		#endregion //Constructors

		#region Methods

		public override string[] Initialize(string[] columnNames)
		{
			var translatedColumNames = TranslateColumnNames(columnNames).ToList();

			var mappings = translatedColumNames.Select(item => MappingCollection[item])
											 .ToList();

			_converters = mappings.Select(mapping => mapping != null 
												? ValueConverterLocator.Instance.GetConverter(mapping.Column.Converter, mapping.Property.PropertyType) 
												: null)
								  .ToArray();

			// Unmapped columns are left out of the returned names but keep a null slot in
			// _converters.
			var newNames = mappings.Where(m => m != null)
								  .Select(x => x.Property.FullName)
								  .ToArray();

			return newNames;
		}

		#endregion //Methods
	}
}
