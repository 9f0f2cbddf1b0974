namespace CYLATRO.Wawi.ListView.Contracts.ColumnEditor
{
    /// <summary>
    /// One column as edited in the column editor: its place (Sort), visibility, width, headers and
    /// display format.
    /// </summary>
    public sealed class ColumnViewModel : DisplayFormatViewModel
    {
        private string _displayColumnName;
        private string _customColumnName;
        private bool _isVisible;
        private int _sort;
        private double _width;

        public ColumnViewModel(string fieldName, IList<ColumnDisplayFormatValueViewModel> availableFormats,
            bool isColumnGeneratedDynamically, bool showInColumnChooser)
        {
            FieldName = fieldName;
            AvailableFormats = availableFormats;
            IsColumnGeneratedDynamically = isColumnGeneratedDynamically;
            ShowInColumnChooser = showInColumnChooser;
        }

        public string FieldName { get; }

        public IList<ColumnDisplayFormatValueViewModel> AvailableFormats { get; }

        public bool IsColumnGeneratedDynamically { get; }

        public bool ShowInColumnChooser { get; }

        /// <summary>
        /// The header the code gives the column.
        /// </summary>
        public string DisplayColumnName
        {
            get => _displayColumnName;
            set => SetField(ref _displayColumnName, value);
        }

        /// <summary>
        /// The header the user gave the column.
        /// </summary>
        public string CustomColumnName
        {
            get => _customColumnName;
            set => SetField(ref _customColumnName, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            set => SetField(ref _isVisible, value);
        }

        public int Sort
        {
            get => _sort;
            set => SetField(ref _sort, value);
        }

        public double Width
        {
            get => _width;
            set => SetField(ref _width, value);
        }
    }
}
