/*
 * Loads a XAML resource dictionary at most once per file name and shares it among all instances
 * through a static cache. Loading waits until both Source and an owner are set, in either order.
 * The loaded or cached dictionary is merged into the owner through AddResourceDictionary, not into
 * this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

namespace Resto.Front.Api.DeliveryExternalCourierService.Resources
{
    public sealed class CachedResourceDictionary : ResourceDictionary
    {
        /// <summary>
        /// Keyed by the lower-cased file name; shared by every instance and not synchronized.
        /// </summary>
        internal static readonly Dictionary<string, ResourceDictionary> Cache = new Dictionary<string, ResourceDictionary>();

        /// <summary>
        /// Keeps only the last path segment, e.g. "Themes/Colors.xaml" gives "colors.xaml", so
        /// same-named files in different folders share one cache entry.
        /// </summary>
        private static string GetResourceDictionaryName(Uri source)
        {
            return source.OriginalString.Split('\\', '/')
                         .Last()
                         .ToLowerInvariant();
        }

        private Uri source;
        private AdvancedResourceDictionary owner;

        /// <summary>
        /// Hides ResourceDictionary.Source so WPF does not load the file into this instance; null
        /// throws.
        /// </summary>
        public new Uri Source
        {
            get => source;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                source = value;
                AddResourceDictionaryToOwnerIfRequired();
            }
        }

        internal void SetOwner(AdvancedResourceDictionary advancedResourceDictionary)
        {
            // An instance accepts one owner; a second call throws.
            if (owner != null)
            {
                throw new InvalidOperationException();
            }

            owner = advancedResourceDictionary ?? throw new ArgumentNullException(nameof(advancedResourceDictionary));

            AddResourceDictionaryToOwnerIfRequired();
        }

        internal void Reset()
        {
            Cache.Clear();
        }

        private void AddResourceDictionaryToOwnerIfRequired()
        {
            if (source == null || owner == null)
            {
                return;
            }

            var dictionaryName = GetResourceDictionaryName(source);
            // On a cache hit the same ResourceDictionary instance is merged into each owner that
            // asks for it.
            if (Cache.TryGetValue(dictionaryName, out var cachedResourceDictionary))
            {
                owner.AddResourceDictionary(cachedResourceDictionary);
                return;
            }

            Uri uri;
            if (source.IsAbsoluteUri)
            {
                // An absolute source keeps only its local path, because LoadComponent needs a
                // relative URI.
                uri = new Uri(source.LocalPath, UriKind.Relative);
            }
            else
            {
                // A relative source is resolved against the XAML file declaring this entry: the
                // lower-cased base path has its file name replaced by the source text, e.g.
                // ".../main.xaml" with "colors.xaml" gives ".../colors.xaml".
                var baseUri = ((IUriContext) this).BaseUri;
                var baseName = GetResourceDictionaryName(baseUri);

                uri = new Uri(baseUri.LocalPath.ToLowerInvariant()
                                     .Replace(baseName, source.OriginalString), UriKind.Relative);
            }

            // The cast throws if the loaded root is not a ResourceDictionary.
            cachedResourceDictionary = (ResourceDictionary)Application.LoadComponent(uri);
            Cache.Add(dictionaryName, cachedResourceDictionary);
            owner.AddResourceDictionary(cachedResourceDictionary);
        }
    }
}
