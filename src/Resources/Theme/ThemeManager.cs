using System;
using System.Windows;

namespace Resto.Front.Api.DeliveryExternalCourierService.Resources.Theme
{
    /// <summary>
    /// Merges one theme dictionary (Resources/Theme/&lt;name&gt;.xaml) into the application's
    /// resources. Must run on the UI thread.
    /// </summary>
    public static class ThemeManager
    {
        private static ResourceDictionary appliedTheme;

        /// <summary>
        /// Replaces the theme applied before, if any.
        /// </summary>
        public static void ApplyTheme(string name)
        {
            Clear();
            appliedTheme = (ResourceDictionary)Application.LoadComponent(
                new Uri($"/Resto.Front.Api.DeliveryExternalCourierService;component/Resources/Theme/{name}.xaml", UriKind.Relative));
            Application.Current.Resources.MergedDictionaries.Add(appliedTheme);
        }

        public static void Clear()
        {
            if (appliedTheme == null)
            {
                return;
            }

            Application.Current.Resources.MergedDictionaries.Remove(appliedTheme);
            appliedTheme = null;
        }
    }
}
