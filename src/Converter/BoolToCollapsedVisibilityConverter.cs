/*
 * WPF value converter that maps true to Collapsed and false to Visible, the inverse of a plain
 * bool-to-visibility binding.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Dial.Tgl.Plugin.Gui.Converter
{
    public  class BoolToCollapsedVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws for null or any non-bool value.
            return (bool) value ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
