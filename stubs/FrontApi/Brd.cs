// Stand-in for the host's plug-in SDK (Resto.Front.Api), which can't be had here: the delivery data
// that the host and the courier-services provider exchange.
namespace Resto.Front.Api.Data.Brd
{
    public sealed class DeliveryPoint
    {
        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public string Address { get; set; }

        public string Flat { get; set; }

        public string Entrance { get; set; }

        public string Floor { get; set; }
    }

    public enum ChooserDialogResult
    {
        DefaultDialogResult,
        OkDialogResult,
        CancelDialogResult,
    }

    /// <summary>
    /// What the offer callback hands back to the host: the staff's choice and the chosen offer id.
    /// </summary>
    public sealed class DeliveryOfferChooserDialogResult
    {
        public DeliveryOfferChooserDialogResult(ChooserDialogResult result, string offerId = null)
        {
            this.Result = result;
            this.OfferId = offerId;
        }

        public ChooserDialogResult Result { get; }

        public string OfferId { get; }
    }
}
