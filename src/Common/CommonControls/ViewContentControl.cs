/*
 * Declares a ContentControl subclass whose default style key is its own type, so a theme style
 * keyed by that type applies.
 */
using System.Windows;
using System.Windows.Controls;

namespace Resto.Front.Api.DeliveryExternalCourierService.Common.CommonControls;

public class ViewContentControl : ContentControl
{
	static ViewContentControl()
	{
		DefaultStyleKeyProperty.OverrideMetadata(typeof(ViewContentControl), new FrameworkPropertyMetadata(typeof(ViewContentControl)));
	}
}
