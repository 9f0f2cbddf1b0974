using System;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;

/// <summary>
/// This command describes the action to be performed when the search button is clicked within the select Ansprechpartner
/// document. It allows the user to initiate a search within the document fragment.
/// </summary>
public sealed class SearchCommand : CommandBase
{
    #region Member

    /// <summary>
    /// Represents the Ansprechpartner controller that handles search functionality.
    /// </summary>
    /// <remarks>
    /// This field holds the instance of the Ansprechpartner controller responsible for managing
    /// the search operations related to Ansprechpartner entities. It is used by the <c>SearchCommand</c> class
    /// to perform search actions and handle search results based on user input.
    /// </remarks>
    private readonly ISelectAnsprechpartnerController _controller;

    #endregion

    /// <summary>
    /// The controller is either the customer or the supplier tab controller, so each tab's search
    /// runs only against its own list.
    /// </summary>
    internal SearchCommand(ISelectAnsprechpartnerController controller)
    {
        // Kept for the lifetime of the command; the command does not unsubscribe or release
        // anything.
        _controller = controller;
    }

    #region Overrides

    /// <summary>
    /// Executes the command.
    /// </summary>
    /// <param name="parameter">The execution parameter.</param>
    public override void Execute(object parameter)
    {
        // our filter could be null, but search needs to be executed
        // in this case all data are returned
#pragma warning disable AvoidAsyncVoid // False Positive, because of async task and await keyword
        _controller.RefreshDatasourceAsync(parameter as string).ConfigureAwait(false);
#pragma warning restore AvoidAsyncVoid

    }

    #endregion

}
