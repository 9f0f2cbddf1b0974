/*
 * Declares an attribute that holds a byte array of flags. The single-byte constructor wraps its
 * value in a one-element array. The array constructor stores the reference it is given.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte d)
        {
            NullableFlags = new byte[] { d };
        }

        public NullableAttribute(byte[] d)
        {
            NullableFlags = d;
        }
    }
}
