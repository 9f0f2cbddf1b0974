/*
 * Stores one object per type as a JSON file encrypted for the current Windows user. A class picks
 * its slot through SlotIdAttribute, and FileOf turns the slot number and the type name into the
 * file name, so Set, TryGet and Delete of the same type meet the same file. Set serializes and
 * protects, and TryGet unprotects and deserializes. Keys implementing ISimpleIdentityKey travel as
 * plain integers through the shared serializer settings.
 */
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using CYLATRO.Data.Contracts.Keys;
using Newtonsoft.Json;

namespace cylatroCore.Classes.Encryption
{
    /// <summary>The slots of the local secure vault; a type kept there names its slot with <see cref="SlotIdAttribute"/>.</summary>
    public static class Slottype
    {
        /// <summary>
        /// Each value becomes the numeric prefix of the slot's file name, so renumbering a member
        /// leaves existing files under the old name unread.
        /// </summary>
        public enum Id
        {
            kSlotId1 = 1,
            kSlotId2 = 2,
            kSlotId3 = 3,
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SlotIdAttribute : Attribute
    {
        public SlotIdAttribute(Slottype.Id id) => Id = id;

        public Slottype.Id Id { get; }
    }

    /// <summary>
    /// Secrets of the current Windows user on this machine: one file per slot under the local application data,
    /// protected with the user's data protection key (DPAPI); a slot another user or machine protected cannot be read
    /// (<see cref="Exceptions.ValidateAdminException"/>).
    /// </summary>
    public sealed class SecureVault
    {
        /// <summary>
        /// One settings object serves both writing and reading, so keys written as integers are
        /// read back as keys.
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new() { Converters = { new SimpleKeyConverter() } };

        internal SecureVault(string folder) => Folder = folder;

        public static SecureVault Instance { get; } =
            new(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CYLATRO", "SecureVault"));

        internal string Folder { get; }

        public bool TryGet<T>(out T value) where T : class
        {
            value = null;
            var file = FileOf<T>();
            if (!File.Exists(file))
            {
                return false;
            }

            string json;
            try
            {
                // Unprotect throws a CryptographicException when the bytes were protected under
                // another user's or machine's key; the null entropy has to match the one Set uses.
                json = Encoding.UTF8.GetString(ProtectedData.Unprotect(File.ReadAllBytes(file), null, DataProtectionScope.CurrentUser));
            }
            catch (CryptographicException ex)
            {
                throw new Exceptions.ValidateAdminException($"The vault slot {Path.GetFileName(file)} was protected by another user or machine.", ex);
            }

            // A file holding the JSON literal null deserializes to null and counts as not found.
            value = JsonConvert.DeserializeObject<T>(json, Settings);
            return value != null;
        }

        public void Set<T>(T value) where T : class
        {
            // Creates the folder on the first write; an existing folder is left as it is, and the
            // slot file is overwritten whole.
            Directory.CreateDirectory(Folder);
            var json = JsonConvert.SerializeObject(value, Settings);
            File.WriteAllBytes(FileOf<T>(), ProtectedData.Protect(Encoding.UTF8.GetBytes(json), null, DataProtectionScope.CurrentUser));
        }

        public void Delete<T>() where T : class
        {
            var file = FileOf<T>();
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        private string FileOf<T>()
        {
            // A type without the attribute cannot be stored; for a class Foo marked with kSlotId2
            // the file is 2-Foo.dat in Folder.
            var slot = typeof(T).GetCustomAttribute<SlotIdAttribute>()?.Id
                       ?? throw new InvalidOperationException($"{typeof(T).Name} names no vault slot.");
            return Path.Combine(Folder, $"{(int)slot}-{typeof(T).Name}.dat");
        }

        /// <summary>Keys of one int identity are kept as that number.</summary>
        private sealed class SimpleKeyConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => typeof(ISimpleIdentityKey).IsAssignableFrom(objectType);

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer) =>
                writer.WriteValue(((ISimpleIdentityKey)value).GetIdentifier());

            /// <summary>
            /// Reads the number back through the key type's constructor that takes one int; a JSON
            /// null gives a null key.
            /// </summary>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer) =>
                reader.TokenType == JsonToken.Null ? null : Activator.CreateInstance(objectType, Convert.ToInt32(reader.Value));
        }
    }
}
