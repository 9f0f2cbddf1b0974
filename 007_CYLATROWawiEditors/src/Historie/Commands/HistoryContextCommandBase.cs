/*
 * Base for commands whose behaviour can depend on the HistoryContext set on them.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

internal abstract class HistoryContextCommandBase<T> : CommandBase<T>
{
   internal HistoryContext Context { get; set; }
}
