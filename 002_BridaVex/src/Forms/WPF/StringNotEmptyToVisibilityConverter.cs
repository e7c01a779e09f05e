/*
 * Maps a bound value to Visibility for one-way bindings: null, DBNull, or text that is empty or
 * only whitespace gives Collapsed, and any other value gives Visible.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace BridaVex.Forms.WPF
{
    public class StringNotEmptyToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || value == DBNull.Value)
                return Visibility.Collapsed;

            // Non-string values are judged by their ToString result: the number 0 gives "0" and so
            // Visible, while "   " gives Collapsed.
            string str = value.ToString();
            return string.IsNullOrWhiteSpace(str) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only conversion from source to target is supported; a two-way binding would reach
            // this exception.
            throw new NotSupportedException();
        }
    }
}
