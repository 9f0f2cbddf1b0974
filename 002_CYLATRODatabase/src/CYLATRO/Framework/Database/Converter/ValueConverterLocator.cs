/*
 * Picks the value converter for a mapped property. Without an explicit converter type, it looks in
 * a fixed registry of built-in converters for DateTime, string, SemVersion and NugetVersion. If
 * none is registered, it uses a new EnumConverter for enums and the pass-through converter for
 * everything else. Explicit converter types are created through the type factory: plain converters
 * are cached per converter type, and generic ones get a fresh instance on each call because each
 * is bound to its target type.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Shared.Converters;
using CYLATRO.Shared.Versioning;

namespace CYLATRO.Framework.Database.Converter;

internal class ValueConverterLocator
{
    private ValueConverterLocator()
    {
        _registry[typeof(DateTime)] = new DateTimeConverter();
        _registry[typeof(string)] = new StringNullConverter();
        _registry[typeof(SemVersion)] = new SemanticVersionConverter();
        _registry[typeof(NugetVersion)] = new NugetVersionConverter();
    }
    public IValueConverter GetConverter(Type? converterType, Type targetType)
    {
        if (converterType == null)
        {
            return GetForType(targetType);
        }

        // This test must come first. A generic converter is returned as an IValueConverter, so it
        // would also pass the next test and be cached without its target type. A type implementing
        // neither interface throws.
        if (typeof(IValueConverterGeneric).IsAssignableFrom(converterType))
        {
            return GetValueConverterGeneric(converterType, targetType);
        }

        if (typeof(IValueConverter).IsAssignableFrom(converterType))
        {
            return GetValueConverter(converterType);
        }

        throw new Exception("Missing Converter Type");
    }

    public IValueConverter GetDummyConverter()
    {
        return DummyConverter.Instance;
    }

    /// <summary>
    /// Keyed by converter type only, so one cached instance serves every property that names that
    /// converter, whatever its target type.
    /// </summary>
    private readonly Dictionary<Type, IValueConverter> _instances = new Dictionary<Type, IValueConverter>();
    /// <summary>
    /// Filled only in the constructor and afterwards only read.
    /// </summary>
    private readonly Dictionary<Type, IValueConverter> _registry = new Dictionary<Type, IValueConverter>();

    private IValueConverter GetForType(Type type)
    {
        lock (_registry)
        {
            if (_registry.TryGetValue(type, out var converter))
            {
                return converter;
            }

            if (type.IsEnum)
            {
                // A new instance on each call; enum converters are not cached.
                return new EnumConverter(type);
            }

            return GetDummyConverter();
        }
    }

    private IValueConverter GetValueConverter(Type converterType)
    {
        lock (_instances)
        {
            if (_instances.TryGetValue(converterType, out var converter))
            {
                return converter;
            }

            converter = (IValueConverter)this.GetTypeFactory().CreateInstance(converterType);
            _instances[converterType] = converter;
            return converter;
        }
    }

    private IValueConverterGeneric GetValueConverterGeneric(Type converterType, Type targetType)
    {
        // Not cached, because Type is set on the instance for this target type.
        var instance = (IValueConverterGeneric)this.GetTypeFactory().CreateInstance(converterType);
        instance.Type = targetType;
        return instance;
    }

    internal static readonly ValueConverterLocator Instance = new ValueConverterLocator();
}
