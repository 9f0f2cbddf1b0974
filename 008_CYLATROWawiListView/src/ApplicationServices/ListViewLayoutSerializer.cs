/*
 * Turns layout objects into indented JSON text and back, with settings built once into static
 * fields. Serializing writes type names where a runtime type differs from the declared one, and it
 * refuses output that names a dynamic proxy type. Deserializing reads with type name handling
 * switched off and returns a caller-supplied default on blank input or on any error.
 */
using System;
using System.Diagnostics;
using Newtonsoft.Json;

namespace CYLATRO.Wawi.ListView.ApplicationServices;

public static class ListViewLayoutSerializer
{
    private static readonly JsonSerializerSettings JsonSerializerSettings = CreateSerializatonSettings();
    private static readonly JsonSerializerSettings JsonDeserializerSettings = CreateDeserializationSettings();

    public static string Serialize<T>(T value)
    {
        return Serialize(value, JsonSerializerSettings);
    }

    public static string Serialize<T>(T value, JsonSerializerSettings jsonSerializerSettings)
    {
        var result = JsonConvert.SerializeObject(value, jsonSerializerSettings);
        // The check runs on the finished JSON text, so a proxy type name written anywhere in the
        // object graph triggers it, not only at the root.
        if (result.Contains("DynamicProxyGenAssembly") || result.Contains("Castle.Proxies."))
        {
            throw new ArgumentException(
                "You are serializing a dynamic or proxy object. This is considered bad practice due to problems resolving the actual type after deserialization.");
        }

        return result;
    }

    public static T Deserialize<T>(string value, T defaultValue)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return defaultValue;
        }

        try
        {
            return JsonConvert.DeserializeObject<T>(value, JsonDeserializerSettings);
        }
        catch (Exception ex)
        {
            // The error is only traced and not rethrown, so callers get the same default for
            // corrupt text as for missing text.
            Trace.WriteLine(ex.Message);
            return defaultValue;
        }
    }

    private static JsonSerializerSettings CreateSerializatonSettings()
    {
        return new JsonSerializerSettings
        {
            Formatting = Newtonsoft.Json.Formatting.Indented,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            TypeNameHandling = TypeNameHandling.Auto,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
            ConstructorHandling = ConstructorHandling.Default,
            ObjectCreationHandling = ObjectCreationHandling.Auto
        };
    }

    private static JsonSerializerSettings CreateDeserializationSettings()
    {
        var settings = CreateSerializatonSettings();
        // Copies every serialization setting except type name handling, so type names in stored
        // text do not choose which types get created.
        settings.TypeNameHandling = TypeNameHandling.None;
        return settings;
    }
}
