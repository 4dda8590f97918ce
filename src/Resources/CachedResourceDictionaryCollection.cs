/*
 * Observable list whose additions AdvancedResourceDictionary watches to assign owners.
 */
using System.Collections.ObjectModel;

namespace Resto.Front.Api.DeliveryExternalCourierService.Resources
{
    public sealed class CachedResourceDictionaryCollection : ObservableCollection<CachedResourceDictionary>
    {
    }
}
