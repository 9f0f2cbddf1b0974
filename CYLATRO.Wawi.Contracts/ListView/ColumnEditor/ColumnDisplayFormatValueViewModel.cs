namespace CYLATRO.Wawi.ListView.Contracts.ColumnEditor
{
    /// <summary>
    /// One selectable display format: the .NET format string and the text shown for it.
    /// </summary>
    public sealed class ColumnDisplayFormatValueViewModel
    {
        public ColumnDisplayFormatValueViewModel(string formatString, string displayText)
        {
            FormatString = formatString;
            DisplayText = displayText;
        }

        public string FormatString { get; }

        public string DisplayText { get; }

        public override string ToString() => DisplayText;
    }
}
