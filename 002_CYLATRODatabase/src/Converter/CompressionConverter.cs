using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using CYLATRO.Shared.Converters;
using CYLATRO.Shared.Obfuscation;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Komprimiert und dekomprimiert ein byte[] in ein GZIP Format<br/>
    /// Compresses and decompresses a byte[] into the GZIP format
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class CompressionConverter : ValueConverterBase<byte[], byte[]>
    {
        // byte[] structure: Header Byte, Data

        /// <summary>
        /// Header code for not compressed data
        /// </summary>
        private const byte HeaderPlain = 0;

        /// <summary>
        /// Header code for gzip compressed data
        /// </summary>
        private const byte HeaderGZip = 1;

        private readonly IObfuscator _obfuscator;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionConverter"/> class with the default <see cref="IObfuscator"/>
        /// </summary>
        public CompressionConverter()
            : this(DefaultObfuscator.Instance)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionConverter"/> class with a custom <see cref="IObfuscator"/>
        /// </summary>
        /// <param name="obfuscator">custom <see cref="IObfuscator"/> implementation</param>
        public CompressionConverter(IObfuscator obfuscator)
        {
            _obfuscator = obfuscator;
        }

        /// <summary>
        /// Puts the data coming from the database after a header byte
        /// </summary>
        private byte[] CompressPlain(byte[] values)
        {
            using (var source = new MemoryStream(values))
            {
                using (var destination = new MemoryStream())
                {
                    // Header byte first, so ConvertBack can tell plain data from gzip data.
                    destination.WriteByte(HeaderPlain);

                    source.CopyTo(destination);
                    return destination.ToArray();
                }
            }
        }

        /// <summary>
        /// Performs GZip compression on the given data
        /// </summary>
        private byte[] CompressGZip(byte[] values)
        {
            using (var source = new MemoryStream(values))
            {
                using (var destination = new MemoryStream())
                {
                    // The header is written straight to the destination before the gzip stream
                    // wraps it, so it stays outside the compressed part.
                    destination.WriteByte(HeaderGZip);

                    // The gzip stream must be disposed before ToArray so the final compressed
                    // block and trailer are flushed into destination.
                    using (var stream = new GZipStream(destination, CompressionLevel.Optimal))
                    {
                        source.CopyTo(stream);
                    }
                    return destination.ToArray();
                }
            }
        }

        /// <summary>
        /// Performs GZip decompression on the given data, ignoring the header byte
        /// </summary>
        private byte[] DecompressGZip(byte[] values)
        {
            using (var destination = new MemoryStream())
            {
                using (var source = new MemoryStream(values))
                {
                    // Skips the header byte so the gzip stream starts at the real compressed data.
                    source.ReadByte();
                    
                    using (var stream = new GZipStream(source, CompressionMode.Decompress))
                    {
                        stream.CopyTo(destination);
                    }

                    return destination.ToArray();
                }
            }
        }

        /// <summary>
        /// Removes the not compressed header byte from the data
        /// </summary>
        private byte[] DecompressPlain(byte[] values)
        {
            using (var destination = new MemoryStream())
            {
                using (var source = new MemoryStream(values))
                {
                    // Drops the header byte; the rest is the original data unchanged.
                    source.ReadByte();
                    source.CopyTo(destination);

                    return destination.ToArray();
                }
            }
        }

        /// <summary>
        /// GZIP komprimiert den Eingabewert, sofern das Ergebnis nicht mindestens 100 Bytes größer ist als die Eingabe
        /// </summary>
        /// <returns>Komprimierter Wert</returns>
        protected override byte[] Convert(byte[] value)
        {
            if (value == null)
            {
                return null;
            }

            if (value.Length == 0)
            {
                return Array.Empty<byte>();
            }

            // prefer gzip
            byte[] result = CompressGZip(value);

            // fallback to plain
            if (result.Length >= value.Length + 100)
            {
                result = CompressPlain(value);
            }

            return _obfuscator.Obfuscate(result);
        }

        /// <summary>
        /// Makes sure the value returned from the database is uncompressed
        /// </summary>
        /// <returns>decompressed value</returns>
        protected override byte[] ConvertBack(byte[] value)
        {
            if (value == null)
            {
                return null;
            }

            if (value.Length == 0)
            {
                return Array.Empty<byte>();
            }

            byte[] obfuscated = _obfuscator.Deobfuscate(value);

            // Any value other than 0 or 1 means the data was not written by Convert and throws.
            switch (obfuscated[0])
            {
                case HeaderPlain:
                    return DecompressPlain(obfuscated);

                case HeaderGZip:
                    return DecompressGZip(obfuscated);

                default:
                    throw new Exception("Unbekannte Daten in der Datenbank");
            }
        }
    }
}
