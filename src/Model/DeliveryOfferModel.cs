/*
 * Holds one offer's data for the chooser window. Every value is set once by the constructor and
 * read through get-only properties, except Delay, which also has a setter. The class implements
 * IDeliveryOfferModel, whose only member is OfferId, so code that holds just the interface sees
 * nothing but the id.
 */
using System;
using Resto.Front.Api.DeliveryExternalCourierService.Model.Enums;

namespace Resto.Front.Api.DeliveryExternalCourierService.Model
{
    /// <summary>
    /// One delivery offer as the chooser window shows it. An offer that is not available can't be
    /// picked; UnavailableExplanation says why, or warns about an available one.
    /// </summary>
    public class DeliveryOfferModel : IDeliveryOfferModel
    {
        /// <summary>
        /// Only the id, the tariff and availability are required. Every other value defaults to
        /// null, so a caller can build an offer from those three alone and leave price, texts and
        /// times unset.
        /// </summary>
        public DeliveryOfferModel(string offerId,
                                  DeliveryOfferType offerType,
                                  bool isAvailable,
                                  decimal? price = null,
                                  string currency = null,
                                  string delay = null,
                                  string unavailableExplanation = null,
                                  DateTime? pickupIntervalFrom = null,
                                  DateTime? pickupIntervalTo = null,
                                  DateTime? deliveryIntervalFrom = null,
                                  DateTime? deliveryIntervalTo = null)
        {
            OfferId = offerId;
            OfferType = offerType;
            IsAvailable = isAvailable;
            Price = price;
            Currency = currency;
            Delay = delay;
            UnavailableExplanation = unavailableExplanation;
            PickupIntervalFrom = pickupIntervalFrom;
            PickupIntervalTo = pickupIntervalTo;
            DeliveryIntervalFrom = deliveryIntervalFrom;
            DeliveryIntervalTo = deliveryIntervalTo;
        }

        public string OfferId { get; }

        public DeliveryOfferType OfferType { get; }

        public bool IsAvailable { get; }

        /// <summary>
        /// Price and Currency are separate nullable values and are not checked against each other,
        /// so either one can be set without the other.
        /// </summary>
        public decimal? Price { get; }

        public string Currency { get; }

        /// <summary>
        /// The delay in minutes, for the delayed offer.
        /// </summary>
        public string Delay { get; set; }

        public string UnavailableExplanation { get; }

        /// <summary>
        /// The pickup and delivery times are two from/to pairs. They are copied as given, and
        /// nothing here checks that From comes before To.
        /// </summary>
        public DateTime? PickupIntervalFrom { get; }

        public DateTime? PickupIntervalTo { get; }

        public DateTime? DeliveryIntervalFrom { get; }

        public DateTime? DeliveryIntervalTo { get; }
    }
}
