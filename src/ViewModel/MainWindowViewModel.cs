/*
 * Backs a dialog that offers two express delivery options, one as soon as possible and one 30
 * minutes later, and records the user's choice in SelectedDeliveryOffer. The constructor sets
 * unavailable placeholder offers and a default result. Static helpers convert a front delivery
 * point and a courier options response into the models the caller assigns to the two offer
 * properties. Choosing an offer stores an OK result with its id and closes the window. Any other
 * close stores a cancel result through ClosedCommand, and the isManualClose flag keeps the two
 * paths apart.
 */
using System;
using System.Linq;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using iikoTransport.EmployeesService.Contracts.FrontPlugin;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Attributes.JetBrains;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.DeliveryExternalCourierService.Core.SimpleIoC;
using Resto.Front.Api.DeliveryExternalCourierService.Interfaces;
using Resto.Front.Api.DeliveryExternalCourierService.Interfaces.ViewModel;
using Resto.Front.Api.DeliveryExternalCourierService.Model;
using Resto.Front.Api.DeliveryExternalCourierService.Model.Enums;
using Resto.Front.Api.DeliveryExternalCourierService.Resources;
using System.Windows;
using DeliveryPoint = iikoTransport.EmployeesService.Contracts.FrontPlugin.DeliveryPoint;

namespace Resto.Front.Api.DeliveryExternalCourierService.ViewModel
{
    public class MainWindowViewModel : ViewModelBase<IMainWindowViewModel>
    {
        /// <summary>
        /// Set by SelectOfferCommand just before it closes the window, so ClosedCommand keeps the
        /// OK result; cleared once ClosedCommand consumes it.
        /// </summary>
        private bool isManualClose;
        private IDeliveryOfferModel asapDeliveryOffer;
        private IDeliveryOfferModel delayedDeliveryOffer;
        private DeliveryOfferChooserDialogResult selectedDeliveryOffer;

        public ICommand ExitCommand { get; }
        public ICommand ClosedCommand { get; }

        public ICommand SelectOfferCommand { get; }

        public IDeliveryOfferModel AsapDeliveryOffer
        {
            get { return asapDeliveryOffer; }
            set { SetProperty(ref asapDeliveryOffer, value); }
        }

        public IDeliveryOfferModel DelayedDeliveryOffer
        {
            get { return delayedDeliveryOffer; }
            set { SetProperty(ref delayedDeliveryOffer, value); }
        }

        public DeliveryOfferChooserDialogResult SelectedDeliveryOffer
        {
            get { return selectedDeliveryOffer; }
            set { SetProperty(ref selectedDeliveryOffer, value); }
        }

        public override string Title { get; set; } = DeliveryExternalCourierServiceLocalResources.WindowTitle;

        /// <summary>
        /// Lazy, so the container lookup happens only on first access.
        /// </summary>
        private readonly Lazy<ILogDeliveryExternalCourierServicePlugin> log = new Lazy<ILogDeliveryExternalCourierServicePlugin>(() => ContainerService.Instance.Resolve<ILogDeliveryExternalCourierServicePlugin>());

        public MainWindowViewModel()
        {
            // Runs when the window reports it has closed; the bool parameter is not read.
            ClosedCommand = new RelayCommand<bool>(parameter =>
                                                       {
                                                           // A close started by SelectOfferCommand lands here
                                                           // and keeps its OK result; the flag is cleared so a
                                                           // later close counts as a cancel.
                                                           if (isManualClose)
                                                           {
                                                               isManualClose = false;
                                                               return;
                                                           }

                                                           SelectedDeliveryOffer = new DeliveryOfferChooserDialogResult(ChooserDialogResult.CancelDialogResult);
                                                       });

            // Expects the Window itself as the parameter.
            ExitCommand = new RelayCommand<Window>(window =>
                                                   {
                                                       window.Close();
                                                   });

            SelectOfferCommand = new RelayCommand<object>(parameter =>
                                                          {
                                                              // The parameter is expected to be an array whose
                                                              // element 0 is the chosen offer model and element 1
                                                              // the window; if it is not an array, OfferId becomes
                                                              // null and no window is passed.
                                                              var parameters = parameter as object[];

                                                              SelectedDeliveryOffer =
                                                                  new DeliveryOfferChooserDialogResult(
                                                                      ChooserDialogResult.OkDialogResult,
                                                                      (parameters?[0] as IDeliveryOfferModel)?.OfferId);
                                                              // Must be set before ExitCommand, because closing
                                                              // the window leads to ClosedCommand, which reads the
                                                              // flag.
                                                              isManualClose = true;
                                                              ExitCommand.Execute(parameters?[1]);
                                                          });

            // Placeholders with no offer id, marked unavailable, until real offers are assigned;
            // the delayed one shows a "30" minute delay.
            AsapDeliveryOffer = new DeliveryOfferModel(null, DeliveryOfferType.Express, false);
            DelayedDeliveryOffer = new DeliveryOfferModel(null, DeliveryOfferType.Express_30min_longer, false) { Delay = "30" };
            // Stays the default result until the user picks an offer or closes the window.
            SelectedDeliveryOffer = new DeliveryOfferChooserDialogResult(ChooserDialogResult.DefaultDialogResult);
        }

        /// <summary>
        /// A null point gives null. A coordinate that fails to parse becomes null instead of
        /// throwing. Parsing uses the current culture's number format.
        /// </summary>
        public static DeliveryPoint ConvertFrontApiDeliveryPointTo(Data.Brd.DeliveryPoint frontDeliveryPoint)
        {
            if (frontDeliveryPoint == null)
            {
                return null;
            }

            // x is reused for longitude; each conditional reads it right after its own TryParse,
            // so the values don't mix.
            return new DeliveryPoint(decimal.TryParse(frontDeliveryPoint.Latitude, out var x) ? x : (decimal?) null,
                decimal.TryParse(frontDeliveryPoint.Longitude, out x) ? x : (decimal?)null,
                frontDeliveryPoint.Address,
                frontDeliveryPoint.Flat,
                frontDeliveryPoint.Entrance,
                frontDeliveryPoint.Floor);
        }

        /// <summary>
        /// Always returns two non-null models; a missing service or item yields an unavailable
        /// model with the "tariff not available" text.
        /// </summary>
        public static (DeliveryOfferModel regularDeliveryOffer, DeliveryOfferModel delayedDeliveryOffer) ConvertResponseToDeliveryOfferModel(GetEcsDeliveryOptionsResponse response, Guid serviceId)
        {
            if (response == null)
            {
                throw new ArgumentNullException(nameof(response));
            }

            // Takes the first offer whose ServiceId matches; none found means both defaults are
            // returned.
            var offer = response.Offers.FirstOrDefault(offer => offer.ServiceId == serviceId);

            var regularDeliveryOffer =
                new DeliveryOfferModel(null, DeliveryOfferType.Express, false, unavailableExplanation: DeliveryExternalCourierServiceLocalResources.TariffIsNotAvailableWarning);

            var delayedDeliveryOffer =
                new DeliveryOfferModel(null,
                                       DeliveryOfferType.Express_30min_longer,
                                       false,
                                       unavailableExplanation: DeliveryExternalCourierServiceLocalResources.TariffIsNotAvailableWarning);

            if (offer == null)
            {
                return (regularDeliveryOffer, delayedDeliveryOffer);
            }

            // Items match only by exact, case-sensitive TaxiClass and Description strings; a
            // missing item keeps its default model.
            var regularOfferItem = offer.Items.FirstOrDefault(item => item.TaxiClass == "express" && item.Description == "express");
            var delayedOfferItem = offer.Items.FirstOrDefault(item => item.TaxiClass == "express" && item.Description == "express_30min_longer");

            var maxDeliveryCostIsExceededWarning = DeliveryExternalCourierServiceLocalResources.MaxDeliveryCostIsExceededWarning;
            // Fills the "{0} minutes" slot with "30", matching the delay passed to the delayed
            // model.
            var tariffIsSlowWarning = string.Format(DeliveryExternalCourierServiceLocalResources.TariffIsSlowWarning, "30");
            // A null or zero MaxDeliveryCost means no limit, so any found item is available. With
            // limit 500, a price of 450 is available with no explanation, while 600 is unavailable
            // with the max-cost warning.
            var isNotSetMaxDeliveryCost = offer.MaxDeliveryCost == null || offer.MaxDeliveryCost == 0;
            var regularOffer = regularOfferItem == null
                ? regularDeliveryOffer
                : new DeliveryOfferModel(regularOfferItem.OfferId,
                                         DeliveryOfferType.Express,
                                         isNotSetMaxDeliveryCost || offer.MaxDeliveryCost >= regularOfferItem.Price,
                                         regularOfferItem.Price,
                                         regularOfferItem.Currency,
                                         unavailableExplanation: isNotSetMaxDeliveryCost || offer.MaxDeliveryCost >= regularOfferItem.Price ? null : maxDeliveryCostIsExceededWarning,
                                         pickupIntervalFrom: regularOfferItem.PickupIntervalFrom,
                                         pickupIntervalTo: regularOfferItem.PickupIntervalTo,
                                         deliveryIntervalFrom: regularOfferItem.DeliveryIntervalFrom,
                                         deliveryIntervalTo: regularOfferItem.DeliveryIntervalTo);

            // Unlike the regular offer, an available delayed offer still carries an explanation,
            // the slow-tariff warning; the max-cost warning replaces it when the price exceeds the
            // limit.
            var delayedOffer = delayedOfferItem == null
                ? delayedDeliveryOffer
                : new DeliveryOfferModel(delayedOfferItem.OfferId,
                                         DeliveryOfferType.Express_30min_longer,
                                         isNotSetMaxDeliveryCost || offer.MaxDeliveryCost >= delayedOfferItem.Price,
                                         delayedOfferItem.Price,
                                         delayedOfferItem.Currency,
                                         "30",
                                         isNotSetMaxDeliveryCost || offer.MaxDeliveryCost >= delayedOfferItem.Price ? tariffIsSlowWarning : maxDeliveryCostIsExceededWarning,
                                         delayedOfferItem.PickupIntervalFrom,
                                         delayedOfferItem.PickupIntervalTo,
                                         delayedOfferItem.DeliveryIntervalFrom,
                                         delayedOfferItem.DeliveryIntervalTo);

            return (regularOffer, delayedOffer);
        }
    }
}
