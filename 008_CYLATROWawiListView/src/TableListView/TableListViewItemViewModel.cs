/*
 * Implements IEditableObject by forwarding BeginEdit, EndEdit and CancelEdit to protected virtual
 * hooks that do nothing here, so derived item view models override only the edit steps they need.
 */
using System.ComponentModel;
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.ListView.TableListView
{
    public class TableListViewItemViewModel : DeprecatedViewModelBase, IEditableObject
    {
        protected virtual void OnBeginEdit()
        {
        }

        protected virtual void OnEndEdit()
        {
        }

        protected virtual void OnCancelEdit()
        {
        }

        #region Implementation of IEditableObject

        public void BeginEdit()
        {
            OnBeginEdit();
        }

        public void EndEdit()
        {
            OnEndEdit();
        }

        public void CancelEdit()
        {
            OnCancelEdit();
        }

        #endregion
    }
}
