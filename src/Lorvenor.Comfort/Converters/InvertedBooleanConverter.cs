using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lorvenor.Comfort.Converters
{
    /// <summary>
    /// Negates a bool both ways, so it also serves OneWayToSource bindings.
    /// </summary>
    public class InvertedBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
