/*
 * Hosts plugin content in a WPF window whose dark theme is applied before InitializeComponent, so
 * the XAML resources resolve against it. On close, it resets the cached resources and clears the
 * theme manager.
 */
using Resto.Front.Api.DeliveryExternalCourierService.Converters;
using System;

using Resto.Front.Api.DeliveryExternalCourierService.Model;
using System.Windows;
using System.Windows.Interop;
using Resto.Front.Api.DeliveryExternalCourierService.Resources.Theme;

namespace Resto.Front.Api.DeliveryExternalCourierService.View
{
    public partial class IikoPluginWindow : Window
    {
        /// <summary>
        /// Hides Window.Resources with a typed view. The cast throws if the XAML dictionary is not
        /// an AdvancedResourceDictionary.
        /// </summary>
        public new Resources.AdvancedResourceDictionary Resources =>
            (Resources.AdvancedResourceDictionary)base.Resources;

        public IikoPluginWindow()
        {
            ThemeManager.ApplyTheme("DefaultTheme.Dark");
            InitializeComponent();
            new Microsoft.Xaml.Behaviors.DefaultTriggerAttribute(typeof(Trigger), typeof(Microsoft.Xaml.Behaviors.TriggerBase), null);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            this.Resources.ResetCache();
            ThemeManager.Clear();
        }
    }

}
