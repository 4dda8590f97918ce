/*
 * Picks a DataTemplate for a view model by mapping its runtime type to an interface through a
 * container-resolved resolver, then looking up the template resource keyed by that interface type.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Resto.Front.Api.DeliveryExternalCourierService.Core.SimpleIoC;
using Resto.Front.Api.DeliveryExternalCourierService.Interfaces;
using Resto.Front.Api.DeliveryExternalCourierService.Interfaces.ViewModel;

namespace Resto.Front.Api.DeliveryExternalCourierService.Common;

public sealed class ViewModelToViewContentTemplateSelector : DataTemplateSelector
{
	/// <summary>
	/// Both services are resolved from the container on first use, not when the selector is
	/// constructed.
	/// </summary>
	private readonly Lazy<IWindowResourceHelper> windowResourceHelper = new(() => ContainerService.Instance.Resolve<IWindowResourceHelper>());
	private readonly Lazy<IViewModelInterfaceResolver> viewModelInterfaceResolver = new(() => ContainerService.Instance.Resolve<IViewModelInterfaceResolver>());

    public override DataTemplate? SelectTemplate(object? item, DependencyObject container)
	{
		if (item is not null)
		{
            Type? viewModelType = viewModelInterfaceResolver.Value.GetInterface(item.GetType());
            var dataTemplateKey = new DataTemplateKey(viewModelType);
			// The as cast turns a found resource that is not a DataTemplate into null.
			return windowResourceHelper.Value.FindResource(dataTemplateKey) as DataTemplate;
		}

		// A null item falls through to the base selector.
		return base.SelectTemplate(item, container);
	}
}
