/*
 * Code-behind that builds the main page and binds it to a MainPageViewModel that is given a dialog
 * coordinator.
 */
using MahApps.Metro.Controls.Dialogs;
using System.Windows.Controls;

namespace BrisaVio
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            DataContext = new MainPageViewModel(new DialogCoordinator());
        }
    }
}
