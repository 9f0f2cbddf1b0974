/*
 * Builds and drives the trusted-senders section. It creates a list-view controller fed by an
 * ObservableDataSource, which projects the aggregate's senders into row view models. It also
 * creates the section view model with add and remove commands that call back into
 * AddNewVertrauenswuerdigenAbsender and TryRemove. Each change goes to the aggregate first and is
 * then mirrored into the list. The list is filled only when OnInitializeAsync refreshes the data
 * source.
 */
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender;

/// <inheritdoc/>
public sealed class VertrauenswuerdigeAbsenderController : WawiContentControllerBase<VertrauenswuerdigeAbsenderViewModel>
{
    private readonly IListViewController<VertrauenswuerdigerAbsenderViewModel> _vertrauenswuerdigeAbsenderListViewController;
    private readonly IAnhangWhitelistAggregate _aggregate;
    private readonly IAnhangWhitelistService _anhangWhitelistService;
    private readonly ObservableCollection<AbsenderTypViewModel> _vertrauenswuerdigeAbsenderTypen;
    private readonly ObservableDataSource<VertrauenswuerdigerAbsenderViewModel> _dataSource;

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="aggregate"></param>
    /// <param name="anhangWhitelistService"></param>
    public VertrauenswuerdigeAbsenderController(IAnhangWhitelistAggregate aggregate, IAnhangWhitelistService anhangWhitelistService)
    {
        // One AbsenderTypViewModel is created per enum value and shared by every row and by the
        // type selection. Each row's type lookup with Single therefore resolves to one of these
        // shared instances.
        _vertrauenswuerdigeAbsenderTypen = new ObservableCollection<AbsenderTypViewModel>(Enum.GetValues(typeof(AbsenderTyp)).Cast<AbsenderTyp>().Select(
        (absenderTyp) =>
        {
            return new AbsenderTypViewModel(absenderTyp);
        }));
        _aggregate = aggregate;
        _anhangWhitelistService = anhangWhitelistService;

        _vertrauenswuerdigeAbsenderListViewController = ControllerBuilder.CreateControllerOfType<IListViewController<VertrauenswuerdigerAbsenderViewModel>>();
        // The data source holds a delegate rather than a list, so the sender rows are produced
        // only when the data source is refreshed.
        _vertrauenswuerdigeAbsenderListViewController.DataSource = _dataSource = new ObservableDataSource<VertrauenswuerdigerAbsenderViewModel>(GetVertrauenswuerdigeAbsenderViewModel);        
        // The commands receive this controller before ViewModel is assigned; they read ViewModel
        // only in CanExecute, which is not called during construction.
        ViewModel = new VertrauenswuerdigeAbsenderViewModel(aggregate, _vertrauenswuerdigeAbsenderListViewController.ViewModel, new AddVertrauenswuerdigenAbsenderCommand(this), new RemoveVertrauenswuerdigenAbsenderCommand(this),_vertrauenswuerdigeAbsenderTypen);
    }

    /// <summary>
    /// Wird vom AddVertrauenswürdigenAbsenderCommand aufgerufen und fügt einen neuen Absender via UI-Zeile hinzu
    /// </summary>
    internal void AddNewVertrauenswuerdigenAbsender()
    {
        // The new sender is added to the aggregate before its row is added to the list, so the row
        // wraps an object that the aggregate already holds.
        var neuerVertrauenswuerdigerAbsender = _anhangWhitelistService.CreateNewVertrauenswuerdigenAbsender();
        _aggregate.AddNewAbsender(neuerVertrauenswuerdigerAbsender);

        _vertrauenswuerdigeAbsenderListViewController.Add(new VertrauenswuerdigerAbsenderViewModel(_aggregate,
            neuerVertrauenswuerdigerAbsender, _vertrauenswuerdigeAbsenderTypen.Single(
                vertrauenswuerdigerAbsender => vertrauenswuerdigerAbsender.Typ == neuerVertrauenswuerdigerAbsender.Typ)));
    }

    /// <summary>
    /// Wird vom RemoveVertrauenswuerdigenAbsenderCommand aufgerufen.
    /// Es wird im Aggregat versucht, den Absender zu entfernen. Wenn das erfolgreich ist, wird es aus dem UI entfernt.
    /// </summary>
    /// <param name="parameter"></param>
    internal void TryRemove(VertrauenswuerdigerAbsenderViewModel parameter)
    {
        // If the aggregate refuses the removal, the row stays in the list and nothing is reported
        // to the caller.
        if (_aggregate.RemoveAbsender(parameter.GetModel()))
        {
            _vertrauenswuerdigeAbsenderListViewController.Remove(parameter);
        }
    }

    private IEnumerable<VertrauenswuerdigerAbsenderViewModel> GetVertrauenswuerdigeAbsenderViewModel()
    {
        return _aggregate.GetAbsender().Select(vertrauenswuerdigerAbsender =>
        {
            return new VertrauenswuerdigerAbsenderViewModel(_aggregate, vertrauenswuerdigerAbsender, _vertrauenswuerdigeAbsenderTypen.Single(
                absenderTypViewModel => vertrauenswuerdigerAbsender.Typ == absenderTypViewModel.Typ));
        });
    }

    /// <summary>
    /// Lädt beim Initialisieren die vertrauenswürdigen Absender
    /// </summary>
    /// <returns></returns>
    protected override async Task OnInitializeAsync()
    {
            // ConfigureAwait(true) resumes on the captured synchronization context once the rows
            // are loaded.
            await _dataSource.RefreshDataAsync().ConfigureAwait(true);
    }
}
