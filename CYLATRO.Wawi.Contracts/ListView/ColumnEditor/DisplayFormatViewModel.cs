using CYLATRO.Shared.Patterns.Observable;

namespace CYLATRO.Wawi.ListView.Contracts.ColumnEditor
{
    /// <summary>
    /// A row whose display format is picked from a list of available formats.
    /// </summary>
    public abstract class DisplayFormatViewModel : ObservableObject
    {
        private ColumnDisplayFormatValueViewModel _selectedFormat;

        public ColumnDisplayFormatValueViewModel SelectedFormat
        {
            get => _selectedFormat;
            set
            {
                if (SetField(ref _selectedFormat, value))
                {
                    RaisePropertyChanged(nameof(DisplayFormat));
                }
            }
        }

        /// <summary>
        /// The format string of the selected format, null for the standard display.
        /// </summary>
        public string DisplayFormat => SelectedFormat?.FormatString;
    }
}
