/*
 * Code-behind that builds the home page and binds it to a HomePageViewModel that is given a dialog
 * coordinator.
 */
using MahApps.Metro.Controls.Dialogs;
using System.Windows.Controls;

namespace BrisaVio
{
    public partial class HomePage : UserControl
    {
        public HomePage()
        {
            InitializeComponent();
            DataContext = new HomePageViewModel(new DialogCoordinator());
        }
    }
}
