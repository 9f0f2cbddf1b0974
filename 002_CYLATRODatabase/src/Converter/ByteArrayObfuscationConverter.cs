using CYLATRO.Shared.Converters;
using CYLATRO.Shared.Obfuscation;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Converts a byte array using simple obfuscation operations
    /// </summary>
    public class ByteArrayObfuscationConverter : ValueConverterBase<byte[], byte[]>
    {
        private readonly IObfuscator _obfuscator;

        /// <summary>
        /// Initializes a new instance of the <see cref="ByteArrayObfuscationConverter"/> class using the default obfuscator
        /// </summary>
        public ByteArrayObfuscationConverter()
        {
            _obfuscator = DefaultObfuscator.Instance;
        }

        /// <inheritdoc />
        protected override byte[] Convert(byte[] value)
        {
            return _obfuscator.Obfuscate(value);
        }

        /// <inheritdoc />
        protected override byte[] ConvertBack(byte[] value)
        {
            return _obfuscator.Deobfuscate(value);
        }
    }
}
