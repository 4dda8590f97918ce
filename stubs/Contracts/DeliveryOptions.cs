// Stand-in for the cloud's contracts (iikoTransport.EmployeesService.Contracts), which can't be had
// here: the request and the answer of GetEcsDeliveryOptions, read by Json.NET from camelCase JSON.
using System;

namespace iikoTransport.EmployeesService.Contracts.FrontPlugin
{
    public sealed class DeliveryPoint
    {
        public DeliveryPoint(decimal? latitude, decimal? longitude, string address, string flat, string entrance, string floor)
        {
            this.Latitude = latitude;
            this.Longitude = longitude;
            this.Address = address;
            this.Flat = flat;
            this.Entrance = entrance;
            this.Floor = floor;
        }

        public decimal? Latitude { get; }

        public decimal? Longitude { get; }

        public string Address { get; }

        public string Flat { get; }

        public string Entrance { get; }

        public string Floor { get; }
    }

    public sealed class GetEcsDeliveryOptionsRequest
    {
        public GetEcsDeliveryOptionsRequest(DeliveryPoint deliveryPoint, Guid[] ecsIds)
        {
            this.DeliveryPoint = deliveryPoint;
            this.EcsIds = ecsIds;
        }

        public DeliveryPoint DeliveryPoint { get; }

        public Guid[] EcsIds { get; }
    }

    public sealed class GetEcsDeliveryOptionsResponse
    {
        public EcsDeliveryOffer[] Offers { get; set; }
    }

    /// <summary>
    /// One service's offer. A null or zero MaxDeliveryCost sets no cap.
    /// </summary>
    public sealed class EcsDeliveryOffer
    {
        public Guid ServiceId { get; set; }

        public decimal? MaxDeliveryCost { get; set; }

        public EcsDeliveryOfferItem[] Items { get; set; }
    }

    public sealed class EcsDeliveryOfferItem
    {
        public string OfferId { get; set; }

        public string TaxiClass { get; set; }

        public string Description { get; set; }

        public decimal Price { get; set; }

        public string Currency { get; set; }

        public DateTime PickupIntervalFrom { get; set; }

        public DateTime PickupIntervalTo { get; set; }

        public DateTime DeliveryIntervalFrom { get; set; }

        public DateTime DeliveryIntervalTo { get; set; }
    }
}
