/*
 * Contract for disposable handlers that apply a grid's initial selection through a selection
 * synchronizer.
 */
using System;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.ListView.Contracts.Selection;

namespace CYLATRO.Wawi.ListView.GridControlBehavior.Selection;

internal interface ISelectionHandler : IDisposable
{
    void ApplyInitialSelectionFromDataContext(GridControl gridControl, ISelectionSynchronizer selectionSynchronizer);
}
