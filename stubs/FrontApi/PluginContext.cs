// Stand-in for the host's plug-in SDK (Resto.Front.Api), which can't be had here: the services that
// the host hands to a plug-in. The log and the operations write what they receive to standard
// output; the operations keep the registered courier-services provider for the host's part.
using System;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    public static class PluginContext
    {
        public static ILog Log { get; } = new ConsoleLog();

        public static OperationService Operations { get; } = new OperationService();
    }

    public interface ILog
    {
        void Info(string message);

        void Error(string message);

        void Error(string message, Exception exception);
    }

    internal sealed class ConsoleLog : ILog
    {
        public void Info(string message) => Console.WriteLine($"[log info] {message}");

        public void Error(string message) => Console.WriteLine($"[log error] {message}");

        public void Error(string message, Exception exception) => Console.WriteLine($"[log error] {message}: {exception}");
    }

    public sealed class OperationService
    {
        /// <summary>
        /// The list function of the registered courier-services provider, called by the host.
        /// </summary>
        public Func<(Guid, string, bool, byte[], string)[]> GetServices { get; private set; }

        /// <summary>
        /// The offer callback of the registered courier-services provider, called by the host.
        /// </summary>
        public Func<(DeliveryPoint DeliveryPoint, Guid Id, IViewManager ViewManager), DeliveryOfferChooserDialogResult> GetOffer { get; private set; }

        public void RegisterExternalCourierServicesProvider(
            string name,
            Func<(Guid, string, bool, byte[], string)[]> getServices,
            Func<(DeliveryPoint DeliveryPoint, Guid Id, IViewManager ViewManager), DeliveryOfferChooserDialogResult> getOffer)
        {
            Console.WriteLine($"[operations] courier-services provider registered: {name}");
            this.GetServices = getServices;
            this.GetOffer = getOffer;
        }

        public void AddErrorMessage(string message, string source) => Console.WriteLine($"[operations] error from {source}: {message}");

        public void AddWarningMessage(string message, string source) => Console.WriteLine($"[operations] warning from {source}: {message}");

        public void AddNotificationMessage(string message, string source) => Console.WriteLine($"[operations] notification from {source}: {message}");
    }
}
