namespace CYLATRO.Wawi.ListView.Contracts.Annotations
{
    /// <summary>
    /// Groups the list by the property by default, at the given group level.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class DefaultGroupByAttribute : Attribute
    {
        public DefaultGroupByAttribute(int groupIndex)
        {
            GroupIndex = groupIndex;
        }

        public int GroupIndex { get; }
    }
}
