/*
 * Runs the home page's scan. Its start command calls StartScan on a worker thread, which dims the
 * page, sets Visible, and resets and sets up one shared Cleaner. If the global file list is then
 * empty, a warning appears and the page is restored. Otherwise the main window is resized and
 * switched to the main page through its WindowViewModel.
 */
using BrisaVio.Classes;
using MahApps.Metro.Controls.Dialogs;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace BrisaVio
{
    public class HomePageViewModel : BaseViewModel
    {
        /// <summary>
        /// Full opacity is the resting state; StartScan drops it to 0.3 while busy.
        /// </summary>
        private double _opacity = 1;
        public double Opacity
        {
            get => _opacity;
            set
            {
                if (_opacity == value) return;
                _opacity = value;
                OnPropertyChanged(nameof(Opacity));
            }
        }

        private bool _visible = false;
        public bool Visible
        {
            get => _visible;
            set
            {
                if (_visible == value) return;
                _visible = value;
                OnPropertyChanged(nameof(Visible));
            }
        }
        private ICommand _startCommand;

        public ICommand StartCommand
        {
            get => _startCommand;
            set
            {
                if (Equals(_startCommand, value)) return;
                _startCommand = value;
                OnPropertyChanged(nameof(StartCommand));
            }
        }

        private readonly Cleaner _cleaner;

        private readonly IDialogCoordinator _dialog;

        public HomePageViewModel(IDialogCoordinator instance)
        {
            _dialog = instance;
            _cleaner = new Cleaner();

            // The async handler returns at once and Task.Run moves StartScan off the UI thread,
            // which is why the window and dialog work inside it goes through the Dispatcher.
            StartCommand = new RelayCommand(async () =>
            {
                await Task.Run(StartScan);
            });
        }

        private void StartScan()
        {
            Opacity = 0.3;
            Visible = true;
            // Reset and then Setup run on every press, so the list checked next is read only after
            // Setup returns.
            _cleaner.Reset();
            _cleaner.Setup();
            if (GlobalPath.FuckingFileList.Count == 0)
            {
                // The dialog is shown on the UI thread, which owns the window, and is not awaited,
                // so the screen is restored while the warning is still open.
                Application.Current.Dispatcher.Invoke(() => _dialog.ShowMessageAsync(this, "Warning", "All they are already up to date, there is nothing to clean!"));
                Visible = false;
                Opacity = 1;
            }
            else
            {
                // This assumes the main window's DataContext is a WindowViewModel; it sets the
                // size to 550 by 440 before switching to MainPage.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ((WindowViewModel)Application.Current.MainWindow.DataContext).WindowHeight = 440;
                    ((WindowViewModel)Application.Current.MainWindow.DataContext).WindowWidth = 550;
                    ((WindowViewModel)Application.Current.MainWindow.DataContext).CurrentPage = DataModel.ApplicationPage.MainPage;
                });
            }
        }
    }
}
