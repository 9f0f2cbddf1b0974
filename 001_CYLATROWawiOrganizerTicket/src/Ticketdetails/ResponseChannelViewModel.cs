/*
 * Wraps a ResponseChannel for a selection list, pairing its fixed response address with a display
 * name that can be changed. Receiver always reads the address from the model and is hidden from
 * browsable property views.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails;

public class ResponseChannelViewModel : WawiViewModelBase
{
    private readonly ResponseChannel _model;
    private string _displayName;

    /// <summary>
    /// Without an explicit name, the response address doubles as the display name.
    /// </summary>
    public ResponseChannelViewModel(ResponseChannel model) : this(model, model.ResponseAddress)
    {
    }

    public ResponseChannelViewModel(ResponseChannel model, string displayName)
    {
        _model = model;
        _displayName = displayName;
    }

    [Browsable(false)]
    public string Receiver => _model.ResponseAddress;

    [Display(ResourceType = typeof(Resources), Name = nameof(Resources.CYLATRO_Wawi_Organizer_Ticket_MailVersenden_AuswahlboxDropdown_Header_Adresse))]
    public string DisplayName
    {
        get => _displayName;
        set => SetField(ref _displayName, value);
    }

    /// <summary>
    /// Hands back the wrapped model instance itself.
    /// </summary>
    internal ResponseChannel GetResponseChannelModel() => _model;
}
