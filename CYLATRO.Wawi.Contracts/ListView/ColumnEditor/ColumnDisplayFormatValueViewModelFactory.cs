using System.Globalization;

namespace CYLATRO.Wawi.ListView.Contracts.ColumnEditor
{
    /// <summary>
    /// The display formats a column can be given in the column editor; each is shown by a sample
    /// value formatted in the current culture.
    /// </summary>
    public sealed class ColumnDisplayFormatValueViewModelFactory
    {
        private const decimal SampleNumber = 1234.5678m;
        private static readonly DateTime SampleDate = new DateTime(2024, 12, 31, 13, 45, 0);

        private static readonly (string Format, object Sample)[] Formats =
        {
            ("N0", SampleNumber), ("N2", SampleNumber), ("N4", SampleNumber), ("C2", SampleNumber),
            ("P2", 0.1234m), ("d", SampleDate), ("g", SampleDate), ("t", SampleDate)
        };

        public IList<ColumnDisplayFormatValueViewModel> GetAvailableFormats()
        {
            return Formats
                .Select(f => new ColumnDisplayFormatValueViewModel(f.Format,
                    string.Format(CultureInfo.CurrentCulture, "{0:" + f.Format + "}", f.Sample)))
                .ToList();
        }
    }
}
