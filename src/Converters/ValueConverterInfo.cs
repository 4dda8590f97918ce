using System.Windows.Data;

namespace Resto.Front.Api.DeliveryExternalCourierService.Converters
{
    /// <summary>
    /// Вспомогательный класс, содержащий конвертер и его параметры
    /// </summary>
    public sealed class ValueConverterInfo
    {
        /// <summary>
        /// Конвертер для элемента пользовательского интерфейса
        /// </summary>
        public IValueConverter? Converter { get; set; }

        /// <summary>
        /// Параметры конвертера для элемента пользовательского интерфейса
        /// </summary>
        public object? Parameter { get; set; }
    }

    /// <summary>
    /// Вспомогательный класс для различных статических конвертеров
    /// </summary>
    internal static class ValueConverterHelper
    {
        internal static bool TrueIsVisible(object? parameter)
        {
            return parameter == null || (parameter is bool showIfTrue && showIfTrue);
        }
    }
}
