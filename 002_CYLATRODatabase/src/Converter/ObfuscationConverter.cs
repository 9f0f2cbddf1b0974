using System.Reflection;
using CYLATRO.Shared.Converters;
using CYLATRO.Shared.Obfuscation;

namespace CYLATRO.Database.Converter
{
    /// <summary>
    /// Obfuscates and deobfuscates string values
    /// </summary>
    [Obfuscation(Exclude = true)]
    public sealed class ObfuscationConverter : ValueConverterBase<string, string>
    {
        /// <summary>
        /// Can be replaced through the second constructor, for example to use a different scheme in
        /// tests.
        /// </summary>
        private readonly IObfuscator _obfuscator;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObfuscationConverter"/> class with the default <see cref="IObfuscator"/>
        /// </summary>
        public ObfuscationConverter()
            : this(DefaultObfuscator.Instance)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObfuscationConverter"/> class with a custom <see cref="IObfuscator"/>
        /// </summary>
        /// <param name="obfuscator">custom <see cref="IObfuscator"/> implementation</param>
        public ObfuscationConverter(IObfuscator obfuscator)
        {
            _obfuscator = obfuscator;
        }

        /// <inheritdoc />
        protected override string Convert(string value)
        {
            return _obfuscator.Obfuscate(value);
        }

        /// <inheritdoc />
        protected override string ConvertBack(string value)
        {
            return _obfuscator.Deobfuscate(value);
        }
    }
}
