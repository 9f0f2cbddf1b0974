namespace System.Runtime.CompilerServices
{
    // This file contains a set of attributes that are used to express the nullability of certain types within the codebase.
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        // Stores the byte variant of the attribute as this allows this attribute to be
        // shared for all reference-type annotations. This saves both disk and heap space.
        public readonly byte[] NullableFlags;

        // Constructor used when any reference type within a declaration is annotated.
        public NullableAttribute(byte flag) => this.NullableFlags = new byte[] { flag };

        // Constructor used when any reference type within a declaration needs more than one byte to encode the nullability
        // flow state of the type.
        public NullableAttribute(byte[] flags) => this.NullableFlags = flags;
    }

    /// <summary>
    /// Sets the default nullability for every type in a declaration, so NullableAttribute is only
    /// needed where a type differs from that default.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        // Stores the byte variant of the attribute as this allows this attribute to be
        // shared for all reference-type annotations. This saves both disk and heap space.
        public readonly byte Flag;

        // Constructor used when all types in the declaration have the same nullability annotation
        // (or don't have one if they're in a #nullable disable block).
        public NullableContextAttribute(byte flag) => this.Flag = flag;
    }
}
