using BrisaVio.DataModel;
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrisaVio
{
    /// <summary>
    /// Makes a new page for each ApplicationPage, so each visit starts from a fresh view model.
    /// </summary>
    public class ApplicationPageValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((ApplicationPage)value)
            {
                case ApplicationPage.MainPage:
                    return new MainPage();
                default:
                    return new HomePage();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
