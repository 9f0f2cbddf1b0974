namespace CYLATRO.Wawi.ListView.Contracts.ColumnEditor
{
    public interface ICanCallColumnEditor
    {
        /// <summary>
        /// Without a layout key an edited layout could not be stored.
        /// </summary>
        bool HasListViewLayoutKey { get; }

        bool CanOpenColumnEditor();

        void ShowColumnEditor();
    }
}
