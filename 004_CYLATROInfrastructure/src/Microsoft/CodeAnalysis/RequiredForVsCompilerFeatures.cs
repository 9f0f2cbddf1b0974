/*
 * Declares internal versions of the attributes the C# compiler emits to record nullable
 * annotations and ref safety rules, plus the Embedded marker. They sit in the namespaces the
 * compiler looks for, which is why the folder-structure warning is suppressed around each
 * namespace.
 */
using System;

#pragma warning disable IDE0130 // Namespace entspricht nicht der Ordnerstruktur
namespace Microsoft.CodeAnalysis
#pragma warning restore IDE0130 // Namespace entspricht nicht der Ordnerstruktur
{
	internal sealed class EmbeddedAttribute : Attribute
	{
	}
}

#pragma warning disable IDE0130 // Namespace entspricht nicht der Ordnerstruktur
namespace System.Runtime.CompilerServices
#pragma warning restore IDE0130 // Namespace entspricht nicht der Ordnerstruktur
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
	internal sealed class NullableContextAttribute : Attribute
	{
		/// <summary>
		/// Default nullability, in the compiler's byte encoding, for members within the annotated
		/// scope.
		/// </summary>
		public readonly byte Flag;

		public NullableContextAttribute(byte flags) => Flag = flags;
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
	internal sealed class NullableAttribute : Attribute
	{
		/// <summary>
		/// One flag per part of the annotated type; the single-byte constructor wraps its flag in a
		/// one-element array.
		/// </summary>
		public readonly byte[] NullableFlags;

		public NullableAttribute(byte flags) => NullableFlags = [flags];

		public NullableAttribute(byte[] flags) => NullableFlags = flags;
	}
	
	[AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
	internal sealed class RefSafetyRulesAttribute : Attribute
	{
		/// <summary>
		/// Version of the ref safety rules the module was compiled under.
		/// </summary>
		public readonly int Version;

		public RefSafetyRulesAttribute(int version) => Version = version;
	}
}
