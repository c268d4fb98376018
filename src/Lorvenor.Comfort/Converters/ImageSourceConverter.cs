using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lorvenor.Comfort.Converters
{
    /// <summary>
    /// Turns an icon's file name into the ImageSource of that file.
    /// </summary>
    public class ImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string file ? ImageSource.FromFile(file) : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
