/*
 * Backs a dialog's confirm button: it is enabled only while a supplied validity check passes, and
 * executing it does nothing itself.
 */
using System;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Editors.Kontodaten
{
    internal sealed class ConfirmKontodatenCommand : CommandBase
    {
        #region Private Members

        private readonly Func<bool> _isKontodatenValid;

        #endregion

        public ConfirmKontodatenCommand(Func<bool> isKontodatenValid) : base(default(bool?))
        {
            _isKontodatenValid = isKontodatenValid;
        }

        public override bool CanExecute(object parameter)
        {
            // The delegate is called on every query, so the enabled state follows the current
            // input rather than a value captured once.
            return base.CanExecute(parameter) && _isKontodatenValid();
        }

        public override void Execute(object parameter)
        {
        }
    }
}
