/*
 * Decides which property types can get an automatically generated column and which of those count
 * as nullable. IsSupported accepts any enum, or any type found by exact match in SupportedTypes;
 * IsNullableType accepts a type found in NullableTypes or any Nullable<T>. The grouped arrays are
 * merged into these two lookup tables with spread syntax. Static initializers run in textual
 * order, so the combined arrays must stay below the arrays they spread, or spreading would hit a
 * null field and throw.
 */
using System;
using System.Linq;

namespace CYLATRO.Wawi.ListView.TableListView;

internal static class SupportedColumnGenerationTypes
{
    private static readonly Type[] NullableBooleanTypes = [typeof(bool?), typeof(bool?)];

    private static readonly Type[] NullableNumberBasedTypes =
    [
        typeof(short?),
        typeof(int?),
        typeof(long?),
        typeof(int?),
        typeof(decimal?),
        typeof(decimal?),
        typeof(double?),
        typeof(double?),
        typeof(float?),
        typeof(long?),
        typeof(short?),
        typeof(uint?),
        typeof(ulong?),
        typeof(byte?)
    ];

    private static readonly Type[] NullableDateTimeTypes = [typeof(DateTime?), typeof(DateTimeOffset?)];

    private static readonly Type[] BooleanTypes = [typeof(bool), typeof(bool)];

    private static readonly Type[] NumberBasedTypes =
    [
        typeof(short),
        typeof(int),
        typeof(long),
        typeof(int),
        typeof(decimal),
        typeof(decimal),
        typeof(double),
        typeof(double),
        typeof(float),
        typeof(long),
        typeof(short),
        typeof(uint),
        typeof(ulong),
        typeof(byte)
    ];

    private static readonly Type[] StringTypes = [typeof(string), typeof(string), typeof(char), typeof(char)];

    private static readonly Type[] DateTimeTypes = [typeof(DateTime), typeof(DateTimeOffset)];

    private static readonly Type[] BinaryTypes = [typeof(byte[])];

    private static readonly Type[] NullableBinaryTypes = [typeof(byte?[])];

    /// <summary>
    /// The string group is listed here along with the Nullable&lt;T&gt; groups, so string and char
    /// properties count as nullable too.
    /// </summary>
    private static readonly Type[] NullableTypes =
    [
        .. StringTypes,
        .. NullableBooleanTypes,
        .. NullableBinaryTypes,
        .. NullableDateTimeTypes,
        .. NullableNumberBasedTypes
    ];

    private static readonly Type[] SupportedTypes =
    [
        .. BooleanTypes,
        .. NullableBooleanTypes,
        .. NumberBasedTypes,
        .. NullableNumberBasedTypes,
        .. StringTypes,
        .. DateTimeTypes,
        .. NullableDateTimeTypes,
        .. BinaryTypes,
        .. NullableBinaryTypes
    ];

    internal static bool IsSupported(Type propertyType)
    {
        // IsEnum covers enums of any underlying type without table entries, but Nullable<MyEnum>
        // is not an enum type and is absent from the table, so it returns false. Contains compares
        // types exactly: int? matches, sbyte does not. A null argument throws at IsEnum.
        return propertyType.IsEnum || SupportedTypes.Contains(propertyType);
    }

    private static bool IsNullableType(Type propertyType)
    {
        // GetUnderlyingType is non-null for every Nullable<T>, so Nullable<MyEnum> counts as
        // nullable here even though IsSupported rejects it.
        return NullableTypes.Contains(propertyType) || Nullable.GetUnderlyingType(propertyType) != null;
    }
}
