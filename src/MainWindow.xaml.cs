/*
 * Window code-behind that binds the main window to a new WindowViewModel, which holds its size and
 * page.
 */
using System.Windows;

namespace BrisaVio
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new WindowViewModel();
        }
    }
}
