using System.Text;

namespace CYLATRO.Shared.Obfuscation
{
    /// <summary>
    /// The encoding the database converters use for stored secrets and blobs: each byte is XORed with a
    /// repeating mask and its position; strings go through UTF-8 and Base64 so they stay text columns.
    /// null stays null, an empty value stays empty.
    /// </summary>
    public sealed class DefaultObfuscator : IObfuscator
    {
        private static readonly byte[] Mask = Encoding.ASCII.GetBytes("CYLATRO.Wawi");

        public static DefaultObfuscator Instance { get; } = new DefaultObfuscator();

        private DefaultObfuscator()
        {
        }

        public string Obfuscate(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return Convert.ToBase64String(Obfuscate(Encoding.UTF8.GetBytes(value)));
        }

        public string Deobfuscate(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return Encoding.UTF8.GetString(Deobfuscate(Convert.FromBase64String(value)));
        }

        public byte[] Obfuscate(byte[] value) => Apply(value);

        public byte[] Deobfuscate(byte[] value) => Apply(value);

        private static byte[] Apply(byte[] value)
        {
            if (value == null) return null;

            var result = new byte[value.Length];
            for (var i = 0; i < value.Length; i++)
                result[i] = (byte)(value[i] ^ Mask[i % Mask.Length] ^ (byte)i);
            return result;
        }
    }
}
