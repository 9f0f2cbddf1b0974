using System.Windows.Input;

namespace CYLATRO.Wawi.ListView.Contracts
{
    /// <summary>
    /// Exports the grid view given as parameter to a CSV file.
    /// </summary>
    public interface IExportToCsvCommand : ICommand
    {
    }
}
