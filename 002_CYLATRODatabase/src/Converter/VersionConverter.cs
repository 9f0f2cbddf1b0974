using CYLATRO.Shared.Converters;

using System;

namespace CYLATRO.Database.Converter
{
    public sealed class VersionConverter : ValueConverterBase<Version, string>
    {
        protected override string Convert(Version value)
        {
            return (value == null) ? "1.0.0.0" : value.ToString();
        }

        protected override Version ConvertBack(string value)
        {
            return (string.IsNullOrEmpty(value) == false && System.Version.TryParse(value, out Version version)) ? version : new Version(0, 0, 0, 0);
        }
    }
}
