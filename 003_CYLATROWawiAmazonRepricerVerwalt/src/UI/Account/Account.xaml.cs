/*
 * WPF view for the account screen; it loads its XAML and binds to AccountViewModel through
 * IViewFor.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account
{
    public partial class Account : UserControl, IViewFor<AccountViewModel>
    {
        public Account()
        {
            InitializeComponent();
        }
    }
}
