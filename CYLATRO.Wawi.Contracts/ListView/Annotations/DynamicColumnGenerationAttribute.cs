namespace CYLATRO.Wawi.ListView.Contracts.Annotations
{
    /// <summary>
    /// Marks a collection property whose entries become columns of their own: the key property
    /// names the header, the value property the cell value; the other property names are optional
    /// and give width, position, visibility, field name, moving and sorting of each column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class DynamicColumnGenerationAttribute : Attribute
    {
        public DynamicColumnGenerationAttribute(string keyPropertyName, string valuePropertyName)
        {
            KeyPropertyName = keyPropertyName;
            ValuePropertyName = valuePropertyName;
        }

        public string KeyPropertyName { get; }

        public string ValuePropertyName { get; }

        public string WidthPropertyName { get; set; }

        public string IndexPropertyName { get; set; }

        public string VisiblePropertyName { get; set; }

        public string FieldNamePropertyName { get; set; }

        public string AllowMovingPropertyName { get; set; }

        public string SortIndexPropertyName { get; set; }

        public string SortOrderPropertyName { get; set; }
    }
}
