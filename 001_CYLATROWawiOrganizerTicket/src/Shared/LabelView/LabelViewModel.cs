/*
 * View model for one colored label. Display text and tooltip notify on change, while both brushes
 * are rebuilt from BackgroundBrushString on each read.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelView
{
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Shared.Extensions;
    using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
    using System.Windows.Media;
    using CYLATRO.WPF.Extensions;

    public class LabelViewModel : WawiViewModelBase
    {
        private string _displayText;
        private string _tooltip;

        public string DisplayText
        {
            get { return _displayText; }
            set { SetField(ref _displayText, value); }
        }

        /// <summary>
        /// A plain auto property with no change notification, so bound brushes are not refreshed
        /// when it changes after binding.
        /// </summary>
        public string BackgroundBrushString { get; set; }

        public SolidColorBrush BackgroundBrush => new SolidColorBrush(BackgroundBrushString.HexadecimalStringToColor());

        /// <summary>
        /// Derived from the same hex color as the background, passed through ContrastColor.
        /// </summary>
        public SolidColorBrush ForegroundBrush =>
            new SolidColorBrush(BackgroundBrushString.HexadecimalStringToColor().ContrastColor());

        public string Tooltip
        {
            get { return _tooltip; }
            set { SetField(ref _tooltip, value); }
        }

        public LabelKey Key { get; set; }
    }
}
