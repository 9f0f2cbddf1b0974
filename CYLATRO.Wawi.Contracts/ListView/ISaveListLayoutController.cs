/*
 * Stores the current list layout; IListViewController inherits this contract.
 */
namespace CYLATRO.Wawi.ListView.Contracts
{
    public interface ISaveListLayoutController
    {
        void SaveCurrentListLayout();
    }
}
