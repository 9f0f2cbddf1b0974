/*
 * Base for handlers that copy object state to and from an object array. Both public entry points
 * run the subclass work between DisableHooks and EnableHooks when the object is an
 * IHookableObject, so the accessors run with its hooks off. The finally blocks turn hooks back on
 * even when serialization throws. The overload without an object first builds one through the
 * overridable Create and then fills it.
 */
using CYLATRO.Domain.Base.Persistence;
using cylatroTools.Serialization.Data;

namespace CYLATRO.Domain.Base.Serialization
{
    public abstract class SerializationHandlerBase : IDataSerializationHandler
    {
        public abstract int Count { get; }

        protected abstract void DeserializeInternal<T>(T @object, object[] values);
        protected abstract void SerializeInternal<T>(T @object, object[] values);

        public void Deserialize<T>(T @object, object[] values)
        {
            if (@object is IHookableObject ho)
            {
                ho.DisableHooks();
                // try/finally makes sure an exception cannot leave the object with its hooks
                // disabled.
                try
                {
                    DeserializeInternal(@object, values);
                }
                finally
                {
                    ho.EnableHooks();
                }
            }
            else
            {
                DeserializeInternal(@object, values);
            }
        }

        public void Serialize<T>(T @object, object[] values)
        {
            if (@object is IHookableObject ho)
            {
                ho.DisableHooks();
                try
                {
                    SerializeInternal(@object, values);
                }
                finally
                {
                    ho.EnableHooks();
                }
            }
            else
            {
                SerializeInternal(@object, values);
            }
        }

        public T Deserialize<T>(object[] values)
            where T : new()
        {
            var result = Create<T>();

            Deserialize(result, values);

            return result;
        }

        /// <summary>
        /// Subclasses may override this; the default needs a public parameterless constructor.
        /// </summary>
        protected virtual T Create<T>()
            where T : new()
        {
            return new T();
        }
    }
}
