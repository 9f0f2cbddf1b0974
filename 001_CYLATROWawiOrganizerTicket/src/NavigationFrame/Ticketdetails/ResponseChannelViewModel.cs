/*
 * Wraps a ResponseChannel for display in a selection list. Receiver always reads the model's
 * current response address. DisplayName is a separate label that defaults to that address and is
 * stored through the base class's SetField. Internal callers get back the same model instance that
 * was passed in.
 */
using System.ComponentModel;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System.ComponentModel.DataAnnotations;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails
{
    public class ResponseChannelViewModel : WawiViewModelBase
    {
        private readonly ResponseChannel _model;
        private string _displayName;

        /// <summary>
        /// Uses the model's response address as the initial display name.
        /// </summary>
        public ResponseChannelViewModel(ResponseChannel model)
            : this(model, model.ResponseAddress)
        {
        }

        public ResponseChannelViewModel(ResponseChannel model, string displayName)
        {
            _model = model;
            _displayName = displayName;
        }

        /// <summary>
        /// Hidden from property browsing, so lists show DisplayName rather than the raw address.
        /// </summary>
        [Browsable(false)]
        public string Receiver => _model.ResponseAddress;

        [Display(ResourceType = typeof(Resources), Name = "CYLATRO_Wawi_Organizer_Ticket_MailVersenden_AuswahlboxDropdown_Header_Adresse")]
        public string DisplayName
        {
            get => _displayName;
            set => SetField(ref _displayName, value);
        }

        internal ResponseChannel GetResponseChannelModel()
        {
            return _model;
        }
    }
}
