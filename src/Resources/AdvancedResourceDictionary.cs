/*
 * Lets resource dictionaries listed in XAML be loaded once and shared, by replacing the inherited
 * merged-dictionary list with an observable collection of CachedResourceDictionary items. Adding
 * an item to that collection makes this dictionary its owner. The item then loads its file, or
 * takes it from the shared cache, and hands it back through AddResourceDictionary into WPF's real
 * merged dictionaries.
 */
using System;
using System.Collections.Specialized;
using System.Windows;

namespace Resto.Front.Api.DeliveryExternalCourierService.Resources
{
    public sealed class AdvancedResourceDictionary : ResourceDictionary
    {
        private CachedResourceDictionaryCollection cachedDictionaries;

        public AdvancedResourceDictionary()
        {
            // Assigned through the setter so the change handler is subscribed from the start.
            MergedDictionaries = new CachedResourceDictionaryCollection();
        }

        public new CachedResourceDictionaryCollection MergedDictionaries
        {
            get => cachedDictionaries;
            set
            {
                // Reassigning the same collection returns here, which keeps the handler from being
                // subscribed twice.
                if (value == cachedDictionaries)
                {
                    return;
                }

                if (cachedDictionaries != null)
                {
                    cachedDictionaries.CollectionChanged -= CachedDictionariesCollectionChanged;
                }

                cachedDictionaries = value;

                if (cachedDictionaries != null)
                {
                    cachedDictionaries.CollectionChanged += CachedDictionariesCollectionChanged;
                }
            }
        }

        internal void AddResourceDictionary(ResourceDictionary resourceDictionary)
        {
            if (resourceDictionary == null)
            {
                throw new ArgumentNullException(nameof(resourceDictionary));
            }

            // The base list is the one WPF searches; the hiding property above only holds the
            // cached entries.
            base.MergedDictionaries.Add(resourceDictionary);
        }

        private void CachedDictionariesCollectionChanged(object _, NotifyCollectionChangedEventArgs e)
        {
            // Only additions matter: Remove and Reset notifications carry no new items and are
            // ignored.
            if (e.NewItems == null)
            {
                return;
            }

            foreach (CachedResourceDictionary addedCachedResourceDictionary in e.NewItems)
            {
                // SetOwner throws if the item already has an owner, so one item cannot serve two
                // dictionaries.
                addedCachedResourceDictionary.SetOwner(this);
            }
        }

        public void ResetCache()
        {
            // Every Reset clears the same static cache; dictionaries already merged stay in the
            // base list.
            foreach (var cachedDictionary in cachedDictionaries)
            {
                cachedDictionary.Reset();
            }
        }
    }
}
