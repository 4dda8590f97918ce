using System;

namespace Resto.Front.Api.DeliveryExternalCourierService.Interfaces.ViewModel
{
    /// <summary>
    /// Maps a view model's type to the interface that its DataTemplate is keyed by.
    /// </summary>
    public interface IViewModelInterfaceResolver
    {
        void Register(Type viewModelType, Type viewModelInterfaceType);

        Type GetInterface(Type viewModelType);
    }
}
