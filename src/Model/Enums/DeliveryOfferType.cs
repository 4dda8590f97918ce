/*
 * The chooser's two tariffs: express, and express taking 30 minutes longer.
 */
namespace Resto.Front.Api.DeliveryExternalCourierService.Model.Enums
{
    public enum DeliveryOfferType
    {
        Express,
        Express_30min_longer,
    }
}
