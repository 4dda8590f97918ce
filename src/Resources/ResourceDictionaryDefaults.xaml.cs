using System.Windows;
using System.Windows.Controls;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.DeliveryExternalCourierService.Core.SimpleIoC;

namespace Resto.Front.Api.DeliveryExternalCourierService.Resources
{
    public partial class ResourceDictionaryDefaults
    {
    }
}
