namespace Resto.Front.Api.DeliveryExternalCourierService.Model
{
    public interface IDeliveryOfferModel
    {
        /// <summary>
        /// Null when there is no offer to choose.
        /// </summary>
        string OfferId { get; }
    }
}
