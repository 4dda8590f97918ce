using Resto.Front.Api.DeliveryExternalCourierService.Interfaces;
using Resto.Front.Api.DeliveryExternalCourierService.View;

namespace Resto.Front.Api.DeliveryExternalCourierService.Helpers
{
    public sealed class WindowsShower : IWindowsShower
    {
        /// <summary>
        /// Must run on the UI thread. The window is modal, so the caller reads its result as soon
        /// as this returns.
        /// </summary>
        public void Show(object viewModel)
        {
            new IikoPluginWindow { DataContext = viewModel }.ShowDialog();
        }
    }
}
