using System;
using System.Globalization;
using System.Windows.Data;

namespace Resto.Front.Api.DeliveryExternalCourierService.Converters
{
    /// <summary>
    /// Hands the bound values on as one object array, in binding order.
    /// </summary>
    public sealed class ValuesToArrayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.Clone();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
