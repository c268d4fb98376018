using System;
using System.Globalization;
using Xamarin.Forms;

namespace Lorvenor.Comfort.Converters
{
    /// <summary>
    /// Gives TrueValue for true and FalseValue for false, for example a colour or a font attribute.
    /// </summary>
    public class BoolToObjectConverter<T> : IValueConverter
    {
        public T TrueValue { get; set; }

        public T FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Equals(value, TrueValue);
        }
    }
}
