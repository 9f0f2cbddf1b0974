/*
 * Describes an output channel by its name and its OutputChannelType. Both values come from the
 * constructor and are exposed through read-only properties.
 */
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared;

public class OutputChannelViewModel : DeprecatedViewModelBase
{
    public OutputChannelViewModel(string name, OutputChannelType type)
    {
        OutputChannelName = name;
        OutputChannelType = type;
    }

    public string OutputChannelName { get; }
    
    public OutputChannelType OutputChannelType { get; }
}
