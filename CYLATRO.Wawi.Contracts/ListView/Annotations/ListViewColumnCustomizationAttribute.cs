namespace CYLATRO.Wawi.ListView.Contracts.Annotations
{
    /// <summary>
    /// Names an IColumnCustomizationProvider (created by its parameterless constructor) that adjusts
    /// the generated column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class ListViewColumnCustomizationAttribute : Attribute
    {
        public ListViewColumnCustomizationAttribute(Type customizationProvider)
        {
            CustomizationProvider = customizationProvider;
        }

        public Type CustomizationProvider { get; }
    }
}
