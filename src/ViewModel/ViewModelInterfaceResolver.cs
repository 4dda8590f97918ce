/*
 * Maps concrete view-model types to their interface types; the first registration for a type wins
 * and later ones are ignored.
 */
using Resto.Front.Api.DeliveryExternalCourierService.Interfaces.ViewModel;
using System;
using System.Collections.Generic;

namespace Resto.Front.Api.DeliveryExternalCourierService.ViewModel
{
    public class ViewModelInterfaceResolver : IViewModelInterfaceResolver
    {
        private readonly IDictionary<Type, Type> viewModelToViewModelInterfaceDict = new Dictionary<Type, Type>();

        public void Register(Type viewModelType, Type viewModelInterfaceType)
        {
            if (!viewModelToViewModelInterfaceDict.ContainsKey(viewModelType))
            {
                // Not synchronized; concurrent registration is not guarded.
                viewModelToViewModelInterfaceDict[viewModelType] = viewModelInterfaceType;
            }
        }

        public Type GetInterface(Type viewModelType)
        {
            // Throws KeyNotFoundException for a type that was never registered.
            return viewModelToViewModelInterfaceDict[viewModelType];
        }
    }
}
