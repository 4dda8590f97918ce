namespace Resto.Front.Api.DeliveryExternalCourierService.Interfaces
{
    public interface IWindowResourceHelper
    {
        /// <summary>
        /// Returns null when the key is not found.
        /// </summary>
        object FindResource(object key);
    }
}
