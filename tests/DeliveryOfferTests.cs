/*
 * Checks with xUnit how MainWindowViewModel turns the cloud's delivery-options answer into a
 * regular and a delayed offer model, and how it converts the host's delivery point. Each offer
 * test builds an answer for ServiceId through Response and Item. It then asserts availability, ids
 * and explanation texts against the localized resources.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Reflection.Emit;
using iikoTransport.EmployeesService.Contracts.FrontPlugin;
using Resto.Front.Api.DeliveryExternalCourierService.Resources;
using Resto.Front.Api.DeliveryExternalCourierService.ViewModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The offers that the chooser window gets from the cloud's answer, and the delivery point
    /// that the request carries.
    /// </summary>
    public class DeliveryOfferTests
    {
        /// <summary>
        /// Random per run. Response files every offer under this id, so only a lookup with this
        /// same id finds the offer.
        /// </summary>
        private static readonly Guid ServiceId = Guid.NewGuid();

        /// <summary>
        /// Built at most once, so every resolve returns the same dynamic assembly and therefore the
        /// same Window type.
        /// </summary>
        private static readonly Lazy<Assembly> PresentationFramework = new Lazy<Assembly>(() =>
        {
            var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PresentationFramework"), AssemblyBuilderAccess.Run);
            assembly.DefineDynamicModule("PresentationFramework").DefineType("System.Windows.Window", TypeAttributes.Public).CreateType();
            return assembly;
        });

        /// <summary>
        /// Mono has no PresentationFramework. The compiler keeps MainWindowViewModel's lambdas that
        /// capture nothing in one class, and one of them takes a Window, so the conversion can't
        /// load without a Window type: an empty one stands in for it.
        /// </summary>
        static DeliveryOfferTests()
        {
            // The runtime raises AssemblyResolve only after its own lookup fails. A full name goes
            // on after a comma with its version, hence the comma in the match. Null for any other
            // name leaves that failure as it was.
            AppDomain.CurrentDomain.AssemblyResolve += (_, e) => e.Name.StartsWith("PresentationFramework,") ? PresentationFramework.Value : null;
        }

        /// <summary>
        /// The explanation expected on an available delayed offer: the slow-tariff text with its
        /// placeholder filled by 30, the same delay the model reports.
        /// </summary>
        private static readonly string SlowWarning = string.Format(DeliveryExternalCourierServiceLocalResources.TariffIsSlowWarning, "30");

        private static GetEcsDeliveryOptionsResponse Response(decimal? maxDeliveryCost, params EcsDeliveryOfferItem[] items)
        {
            return new GetEcsDeliveryOptionsResponse
            {
                Offers = new[] { new EcsDeliveryOffer { ServiceId = ServiceId, MaxDeliveryCost = maxDeliveryCost, Items = items } },
            };
        }

        /// <summary>
        /// Both tariffs share the same TaxiClass, so the items differ only in OfferId, Description
        /// and Price. The descriptions spell out the DeliveryOfferType names.
        /// </summary>
        private static EcsDeliveryOfferItem Item(string offerId, string description, decimal price)
        {
            return new EcsDeliveryOfferItem { OfferId = offerId, TaxiClass = "express", Description = description, Price = price, Currency = "RUB" };
        }

        [Fact]
        public void OffersUpToTheCapCanBePicked()
        {
            // Cap 500: the regular item at 450 and the delayed one at exactly 500 both stay
            // pickable, so a price equal to the cap is allowed. The delayed one still carries the
            // slow warning.
            var (regular, delayed) = MainWindowViewModel.ConvertResponseToDeliveryOfferModel(
                Response(500m, Item("fast", "express", 450m), Item("slow", "express_30min_longer", 500m)), ServiceId);

            Assert.True(regular.IsAvailable);
            Assert.Equal("fast", regular.OfferId);
            Assert.Equal(450m, regular.Price);
            Assert.Null(regular.UnavailableExplanation);
            Assert.True(delayed.IsAvailable);
            Assert.Equal("slow", delayed.OfferId);
            Assert.Equal("30", delayed.Delay);
            Assert.Equal(SlowWarning, delayed.UnavailableExplanation);
        }

        [Fact]
        public void OffersOverTheCapCantBePicked()
        {
            // Cap 500 with prices 600 and 550: both go over it, so both are unavailable with the
            // cap warning.
            var (regular, delayed) = MainWindowViewModel.ConvertResponseToDeliveryOfferModel(
                Response(500m, Item("fast", "express", 600m), Item("slow", "express_30min_longer", 550m)), ServiceId);

            Assert.False(regular.IsAvailable);
            Assert.Equal(DeliveryExternalCourierServiceLocalResources.MaxDeliveryCostIsExceededWarning, regular.UnavailableExplanation);
            Assert.False(delayed.IsAvailable);
            Assert.Equal(DeliveryExternalCourierServiceLocalResources.MaxDeliveryCostIsExceededWarning, delayed.UnavailableExplanation);
        }

        [Fact]
        public void WithoutACapEveryOfferCanBePicked()
        {
            // A null cap: 9000 and 8000 are both pickable. Only the delayed offer has an
            // explanation, the slow warning.
            var (regular, delayed) = MainWindowViewModel.ConvertResponseToDeliveryOfferModel(
                Response(null, Item("fast", "express", 9000m), Item("slow", "express_30min_longer", 8000m)), ServiceId);

            Assert.True(regular.IsAvailable);
            Assert.Null(regular.UnavailableExplanation);
            Assert.True(delayed.IsAvailable);
            Assert.Equal(SlowWarning, delayed.UnavailableExplanation);
        }

        [Fact]
        public void AMissingOfferOrItemLeavesThatTariffUnavailable()
        {
            // A fresh Guid never matches ServiceId, so no offer applies and both tariffs come back
            // unavailable.
            var (regular, delayed) = MainWindowViewModel.ConvertResponseToDeliveryOfferModel(
                Response(500m, Item("fast", "express", 450m)), Guid.NewGuid());
            Assert.False(regular.IsAvailable);
            Assert.Equal(DeliveryExternalCourierServiceLocalResources.TariffIsNotAvailableWarning, regular.UnavailableExplanation);
            Assert.False(delayed.IsAvailable);

            (regular, delayed) = MainWindowViewModel.ConvertResponseToDeliveryOfferModel(
                Response(500m, Item("fast", "express", 450m)), ServiceId);
            // With the right id but only the express item, the regular tariff is pickable, while
            // the delayed one gets no id and the not-available text.
            Assert.True(regular.IsAvailable);
            Assert.False(delayed.IsAvailable);
            Assert.Null(delayed.OfferId);
            Assert.Equal(DeliveryExternalCourierServiceLocalResources.TariffIsNotAvailableWarning, delayed.UnavailableExplanation);
        }

        [Fact]
        public void ANullResponseIsRefused()
        {
            Assert.Throws<ArgumentNullException>(() => MainWindowViewModel.ConvertResponseToDeliveryOfferModel(null, ServiceId));
        }

        [Fact]
        public void TheDeliveryPointKeepsWhatParses()
        {
            // Switching to the invariant culture makes "55.7512" read as a decimal with a dot on
            // any machine. The finally block restores the old culture for later tests on this
            // thread.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var point = MainWindowViewModel.ConvertFrontApiDeliveryPointTo(new Resto.Front.Api.Data.Brd.DeliveryPoint
                {
                    Latitude = "55.7512",
                    Longitude = "east",
                    Address = "Tverskaya 1",
                    Flat = "12",
                    Entrance = "2",
                    Floor = "5",
                });

                Assert.Equal(55.7512m, point.Latitude);
                // "east" does not parse, so the longitude is null while the rest of the point is
                // kept.
                Assert.Null(point.Longitude);
                Assert.Equal("Tverskaya 1", point.Address);
                Assert.Equal("12", point.Flat);
                Assert.Equal("2", point.Entrance);
                Assert.Equal("5", point.Floor);
                Assert.Null(MainWindowViewModel.ConvertFrontApiDeliveryPointTo(null));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
