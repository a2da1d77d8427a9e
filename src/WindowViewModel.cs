/*
 * Holds the main window's height, width and current page as bindable properties, starting at 300
 * by 450 on the home page. Each setter stores the new value and calls BaseViewModel's
 * OnPropertyChanged with the property name, but only when the value actually differs.
 */
using BrisaVio.DataModel;

namespace BrisaVio
{
    /// <summary>
    /// View model of the main window: its size and the page it shows.
    /// </summary>
    public class WindowViewModel : BaseViewModel
    {
        private double _windowHeight = 300;
        public double WindowHeight
        {
            get => _windowHeight;
            set
            {
                // Returning early on an equal value sends no change notice, so bindings are not
                // refreshed for nothing; the comparison is exact, so any tiny difference still
                // notifies.
                if (_windowHeight == value) return;
                _windowHeight = value;
                OnPropertyChanged(nameof(WindowHeight));
            }
        }

        private double _windowWidth = 450;
        public double WindowWidth
        {
            get => _windowWidth;
            set
            {
                if (_windowWidth == value) return;
                _windowWidth = value;
                OnPropertyChanged(nameof(WindowWidth));
            }
        }

        private ApplicationPage _currentPage = ApplicationPage.HomePage;
        public ApplicationPage CurrentPage
        {
            get => _currentPage;
            set
            {
                if (_currentPage == value) return;
                _currentPage = value;
                OnPropertyChanged(nameof(CurrentPage));
            }
        }
    }
}
