/*
 * Converts saved search criteria to JSON text and back with System.Text.Json. A converter factory
 * steps in for every key type that implements ISimpleIdentityKey and has a constructor taking an
 * int, writing such a key as a bare number and rebuilding it from that number. Blank text
 * deserializes to the type's default instead of throwing.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.DataGateway.Serialization
{
    /// <summary>Turns saved search criteria into the text stored with a filter and back (JSON; keys as their int identifier).</summary>
    public static class ErweiterteSucheFilterSerializer
    {
        /// <summary>
        /// One shared options instance carries the key converter, so serializing and deserializing
        /// use the same rules.
        /// </summary>
        private static readonly JsonSerializerOptions Options = new() { Converters = { new SimpleIdentityKeyConverterFactory() } };

        public static string Serialize<T>(T filter) => JsonSerializer.Serialize(filter, Options);

        /// <summary>An empty text gives the type's default.</summary>
        public static T Deserialize<T>(string value) => string.IsNullOrWhiteSpace(value) ? default : JsonSerializer.Deserialize<T>(value, Options);

        private sealed class SimpleIdentityKeyConverterFactory : JsonConverterFactory
        {
            /// <summary>
            /// Both conditions are needed because Read rebuilds the key by calling its int
            /// constructor through reflection.
            /// </summary>
            public override bool CanConvert(Type typeToConvert) =>
                typeof(ISimpleIdentityKey).IsAssignableFrom(typeToConvert) && typeToConvert.GetConstructor(new[] { typeof(int) }) is not null;

            /// <summary>
            /// Builds a closed converter per key type, e.g.
            /// SimpleIdentityKeyConverter&lt;BenutzerKey&gt; for a BenutzerKey property.
            /// </summary>
            public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options) =>
                (JsonConverter)Activator.CreateInstance(typeof(SimpleIdentityKeyConverter<>).MakeGenericType(typeToConvert));
        }

        private sealed class SimpleIdentityKeyConverter<TKey> : JsonConverter<TKey>
            where TKey : class, ISimpleIdentityKey
        {
            /// <summary>
            /// A JSON null gives a null key; any other token is read as Int32, so a key with
            /// identifier 42 comes back from the number 42.
            /// </summary>
            public override TKey Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
                reader.TokenType == JsonTokenType.Null ? null : (TKey)Activator.CreateInstance(typeToConvert, reader.GetInt32());

            /// <summary>
            /// Casts the identifier to int, so the stored text is a plain number such as 42.
            /// </summary>
            public override void Write(Utf8JsonWriter writer, TKey value, JsonSerializerOptions options) =>
                writer.WriteNumberValue((int)value.GetIdentifier());
        }
    }
}
