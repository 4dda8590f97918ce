/*
 * Base for view models that, when built, registers its concrete type against interface T in the
 * container's resolver, and provides a change-notified PopupContent beside an abstract Title.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Resto.Front.Api.DeliveryExternalCourierService.Core.SimpleIoC;
using Resto.Front.Api.DeliveryExternalCourierService.Interfaces.ViewModel;

namespace Resto.Front.Api.DeliveryExternalCourierService.ViewModel
{
    public abstract class ViewModelBase<T> : ObservableObject, IViewModelBase<T> where T : IViewModelBase<T>
    {
        private object popupContent;

        public abstract string Title { get; set; }

        protected ViewModelBase()
        {
            // Runs for every instance; the resolver keeps only the first mapping per type. It
            // needs the resolver registered in the container before any view model is created.
            ContainerService.Instance.Resolve<IViewModelInterfaceResolver>()
                            .Register(GetType(), typeof(T));
        }

        public object PopupContent
        {
            get => popupContent;
            protected set
            {
                // Uses object.Equals, so an overridden equality also suppresses the change
                // notification.
                if (Equals(value, popupContent))
                {
                    return;
                }

                SetProperty(ref popupContent, value);
            }
        }
    }
}
