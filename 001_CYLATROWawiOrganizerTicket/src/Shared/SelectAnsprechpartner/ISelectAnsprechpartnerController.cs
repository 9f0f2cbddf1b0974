/*
 * Contract for a contact-person selection controller that can reset the view model's search text
 * and reload its data for a search string.
 */
using System.Threading.Tasks;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner
{
    internal interface ISelectAnsprechpartnerController
    {
        /// <summary>
        /// Resettet den SearchText im SelectAnsprechpartnerViewModel
        /// </summary>
        void ClearSearchTextInViewModel();

        Task RefreshDatasourceAsync(string searchString);
    }
}
