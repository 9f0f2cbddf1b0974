/*
 * Base for history entries that can be opened. It stores the key identifying the record and the
 * command that opens it, a HistoryContextCommandBase for that key type.
 */
using CYLATRO.Wawi.Editors.Historie.Commands;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

    internal abstract class OpenableVorgangViewModelBase<TKey, TCmd> : HistoryItemViewModelBase where TCmd : HistoryContextCommandBase<TKey>
    {
        public OpenableVorgangViewModelBase(TCmd oeffnenCmd, TKey key)
        {
            this.Key = key;
            this.OeffnenCommand = oeffnenCmd;
        }

        public TKey Key { get; }
        public TCmd OeffnenCommand { get; }
    }
