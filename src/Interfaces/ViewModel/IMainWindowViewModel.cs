namespace Resto.Front.Api.DeliveryExternalCourierService.Interfaces.ViewModel
{
    /// <summary>
    /// The offer chooser; the view's DataTemplate is keyed by this interface.
    /// </summary>
    public interface IMainWindowViewModel : IViewModelBase<IMainWindowViewModel>
    {
    }
}
