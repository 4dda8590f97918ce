namespace Resto.Front.Api.DeliveryExternalCourierService.Interfaces
{
    public interface IWindowsShower
    {
        /// <summary>
        /// Shows the plug-in window for the view model and returns once it is closed.
        /// </summary>
        void Show(object viewModel);
    }
}
