namespace cylatroTools.Reflection
{
    /// <summary>
    /// Rough kind of a type (see <see cref="TypeExtensions.GetTypeClass"/>): a single value, text, a collection,
    /// or an object with members of its own (callers name the last one Object or Class).
    /// </summary>
    public enum TypeClass
    {
        Value,
        String,
        Collection,
        Object,
        Class = Object
    }
}
