namespace Resto.Front.Api.DeliveryExternalCourierService.Interfaces.ViewModel
{
    /// <summary>
    /// T is the view-model interface itself.
    /// </summary>
    public interface IViewModelBase<T> where T : IViewModelBase<T>
    {
    }
}
