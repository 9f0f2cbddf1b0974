/*
 * Declares an attribute that holds one byte flag, which its constructor sets. It can be applied to
 * classes, structs, methods, interfaces and delegates.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        public readonly byte Flag;

        public NullableContextAttribute(byte d)
        {
            Flag = d;
        }
    }
}
