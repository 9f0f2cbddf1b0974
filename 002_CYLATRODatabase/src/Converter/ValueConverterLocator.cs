/*
 * Resolves the IValueConverter to use for a value. Without a converter type it picks one from the
 * target type; otherwise it creates the named converter type. Plain IValueConverter types are
 * created once and cached. IValueConverterGeneric types get a fresh instance on every call, with
 * Type set to the target. One shared instance owns both dictionaries, and each dictionary is
 * guarded by its own lock.
 */
using CYLATRO.Shared.Converters;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace CYLATRO.Database.Converter
{
    [ExcludeFromCodeCoverage]
    internal class ValueConverterLocator
    {

        internal static readonly ValueConverterLocator Instance = new ValueConverterLocator();

        private readonly Dictionary<Type, IValueConverter> _instances = new Dictionary<Type, IValueConverter>();

        private readonly Dictionary<Type, IValueConverter> _registry = new Dictionary<Type, IValueConverter>();

        private ValueConverterLocator()
        {
            _registry[typeof(DateTime)] = new DateTimeConverter();
            _registry[typeof(string)] = new StringNullConverter();
        }

        public IValueConverter GetConverter(Type converterType, Type targetType)
        {
            if (converterType == null)
                return this.GetForType(targetType);

            // The generic check runs first, so a type implementing both interfaces is built per
            // call; a type implementing neither throws.
            if (typeof(IValueConverterGeneric).IsAssignableFrom(converterType))
                return this.GetValueConverterGeneric(converterType, targetType);
            else if (typeof(IValueConverter).IsAssignableFrom(converterType))
                return this.GetValueConverter(converterType);

            throw new System.Exception("Missing Converter Type");
        }

        public IValueConverter GetDummyConverter()
        {
            return DummyConverter.Instance;
        }

        private IValueConverter GetForType(Type type)
        {
            lock (_registry)
            {
                if (_registry.TryGetValue(type, out var entry))
                    return entry;

                // An unregistered enum gets a new EnumConverter on every call; any other
                // unregistered type falls back to the shared dummy converter.
                if (type.IsEnum)
                    return new EnumConverter(type);

                return this.GetDummyConverter();
            }
        }

        private IValueConverter GetValueConverter(Type converterType)
        {
            lock (_instances)
            {
                if (_instances.TryGetValue(converterType, out var instance))
                    return instance;

                // Creating inside the lock means concurrent callers share one cached instance; the
                // type needs a public parameterless constructor.
                instance = (IValueConverter)System.Activator.CreateInstance(converterType);
                _instances[converterType] = instance;

                return instance;
            }
        }

        private IValueConverterGeneric GetValueConverterGeneric(Type converterType, Type targetType)
        {
            IValueConverterGeneric converter = (IValueConverterGeneric)System.Activator.CreateInstance(converterType);
            converter.Type = targetType;

            return converter;
        }
    }
}
