/*
 * Presents a group as a checkable, expandable tree node that refers to its parent by key. At
 * construction it copies the display text, permission and colour from the GruppeModel and keeps
 * the model for GetModel. Changing IsChecked raises Checked or Unchecked. The static helpers walk
 * a flat list of groups through their Parent keys to collect all descendants and to decide whether
 * a branch holds any group the current user may see.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

using System;
using System.Collections.Generic;
using System.Linq;
using Wawi.Contracts.Mvcvm.ViewModel;
using Core.Contracts.Gruppen;
using Core.Domain.Gruppe;
using Data.Contracts.Keys;
using ListView.Contracts.Annotations;
using Properties;

public sealed class CheckableGruppeViewModel : WawiViewModelBase
{
    private int _unreadCount;
    private bool _isExpanded;
    private LabelKey _parent;
    private bool _isChecked;
    private readonly GruppeModel _model;

    internal CheckableGruppeViewModel(GruppeModel model)
        : this(model, model.DisplayText)
    {
    }

    private CheckableGruppeViewModel(GruppeModel model, string displayText)
    {
        _model = model;
        GruppeKey = model.GruppeKey;
        Parent = model.Parent;
        DisplayText = displayText;
        IsPermittedToCurrentUser = model.IsPermittedToCurrentUser;
        ColorHex = model.Color;
    }

    [ListViewColumnSettings(true, true, 9999, double.NaN, ColumnWidth = 1000)]
    public string DisplayText { get; }

    public HexadecimalColor ColorHex { get; }

    public bool IsPermittedToCurrentUser { get; }

    public event EventHandler Checked;
    public event EventHandler Unchecked;

    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            // Setting the value it already has returns early, so Checked and Unchecked fire only
            // on a real change.
            if (value == _isChecked)
            {
                return;
            }

            // The field is stored before the event is raised, so handlers already read the new
            // IsChecked.
            SetField(ref _isChecked, value);
            if (value)
            {
                Checked?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                Unchecked?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public LabelKey Parent
    {
        get => _parent;
        set
        {
            SetField(ref _parent, value);
            // ParentKeyAsInt is derived from Parent, so it has to be announced whenever Parent
            // changes.
            RaisePropertyChanged(nameof(ParentKeyAsInt));
        }
    }

    /// <summary>
    /// -1 marks a group with no parent.
    /// </summary>
    public int ParentKeyAsInt => Parent == null ? -1 : Parent.Identifier;

    public bool IsExpanded
    {
        get => _isExpanded;
        set => SetField(ref _isExpanded, value);
    }

    public int UnreadCount
    {
        get => _unreadCount;
        set => SetField(ref _unreadCount, value);
    }

    /// <summary>
    /// The default group gets 0 and all others get 1, so an ascending sort puts the default group
    /// first.
    /// </summary>
    public int Sort => GruppeKey == LabelKeyConstants.Default ? 0 : 1;
    public LabelKey GruppeKey { get; }

    public override string ToString()
    {
        return DisplayText;
    }

    /// <summary>
    /// Depth-first collection in which each child is followed by its whole subtree. Example: if A
    /// has children B and C, and B has child D, the call for A returns [B, D, C]. Parent links must
    /// not form a cycle, or the recursion never ends.
    /// </summary>
    public static IList<CheckableGruppeViewModel> GetChildTreeAsFlatList(IList<CheckableGruppeViewModel> allKnownGruppen,
        CheckableGruppeViewModel selectedCheckableGruppe)
    {
        var result = new List<CheckableGruppeViewModel>();
        var children = allKnownGruppen.Where(possibleChild => possibleChild.Parent == selectedCheckableGruppe.GruppeKey);
        foreach (var child in children)
        {
            result.Add(child);
            result.AddRange(GetChildTreeAsFlatList(allKnownGruppen, child));
        }

        return result;
    }

    /// <summary>
    /// True if this group is permitted or any of its descendants in the given list is permitted.
    /// </summary>
    public bool AnyChildVisible(IList<CheckableGruppeViewModel> gruppen)
    {
        return IsPermittedToCurrentUser || GetChildTreeAsFlatList(gruppen, this).Any(kindGruppe => kindGruppe.IsPermittedToCurrentUser);
    }

    internal GruppeModel GetModel()
    {
        return _model;
    }
}
