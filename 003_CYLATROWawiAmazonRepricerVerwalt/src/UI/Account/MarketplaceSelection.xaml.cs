namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Account
{
    using System.Windows.Controls;
    using CYLATRO.Wawi.Contracts.Mvcvm.View;

    /// <summary>
    /// Interaction logic for MarketPlaceSelection.xaml
    /// </summary>
    public partial class MarketplaceSelection : UserControl, IViewFor<MarketplaceSelectionViewModel>
    {
        /// <summary>
        /// Marketplace selection with button to toggle the selection
        /// </summary>
        public MarketplaceSelection()
        {
            // Builds the controls declared in the XAML, which binds to
            // MarketplaceSelectionViewModel.
            this.InitializeComponent();
        }
    }
}
