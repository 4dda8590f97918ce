using System.Linq;
using System.Windows;
using Resto.Front.Api.DeliveryExternalCourierService.Interfaces;
using Resto.Front.Api.DeliveryExternalCourierService.View;

namespace Resto.Front.Api.DeliveryExternalCourierService.Helpers
{
    public sealed class WindowResourceHelper : IWindowResourceHelper
    {
        /// <summary>
        /// Looks the key up from the open plug-in window, whose resources hold the view templates.
        /// Must run on the UI thread.
        /// </summary>
        public object FindResource(object key)
        {
            return Application.Current.Windows.OfType<IikoPluginWindow>().FirstOrDefault()?.TryFindResource(key);
        }
    }
}
