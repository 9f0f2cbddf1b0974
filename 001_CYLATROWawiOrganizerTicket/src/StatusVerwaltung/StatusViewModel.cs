/*
 * Row view model that wraps one status aggregate. It mirrors the aggregate's name and passes edits
 * through to it. It also carries a validity flag and an error text that the controller sets while
 * validating.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using Core.Contracts.Domain;

public sealed class StatusViewModel : WawiViewModelBase {
    private readonly IStatusAggregate _value;
    private string       _name;
    /// <summary>
    /// Starts as true, so rows show the OK icon until validation runs.
    /// </summary>
    private bool _isValid = true;

    [ListViewColumnSettings(true, true, 9999, 16)]
    public bool IsValid {
        get => _isValid;
        set => SetField(ref _isValid, value);
    }

    [ListViewColumnSettings(true, true, 9999, double.NaN)]
    public string Name {
        get => _name;
        set {
            bool updated = SetField(ref _name, value);
            if (updated) {
                // Only a real change is written to the aggregate, so setting the same name again
                // leaves the aggregate alone.
                _value.Name = value;
            }
        }
    }

    public StatusViewModel(IStatusAggregate value) {
        _value = value;
        Name = value.Name;
    }

    internal IStatusAggregate GetAggregate() { return _value; }
    internal StatusKey StatusKey() => _value.StatusKey;

    internal void SetError(IEnumerable<string> message) {
        // Several messages are joined into one error text, one message per line.
        AssignError(string.Join(System.Environment.NewLine, message));
    }
}
