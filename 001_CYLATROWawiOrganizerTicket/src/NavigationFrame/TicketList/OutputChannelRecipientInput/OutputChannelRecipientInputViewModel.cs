/*
 * Holds the recipient input dialog's state: the entered value, the editor to show and the label
 * text. The constructor registers the rule that rejects a null value on its validator.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.OutputChannelRecipientInput
{
    public sealed class OutputChannelRecipientInputViewModel : WawiViewModelBase
    {
        #region Fields

        private object _value;

        #endregion

        #region Constructors

        public OutputChannelRecipientInputViewModel()
        {
            Validator.ValidationRules.Add(new OutputChannelValidationRule());
        }

        #endregion

        #region Properties

        public object Value
        {
            get => _value;
            set => SetField(ref _value, value);
        }

        /// <summary>
        /// Type, OldValue and NameOfPropertyToEdit are plain auto-properties without SetField.
        /// Unlike Value, they raise no change notification.
        /// </summary>
        public EditorType Type { get; set; }

        public object OldValue { get; set; }

        public string NameOfPropertyToEdit { get; set; }

        #endregion
    }
}
