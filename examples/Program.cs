using System;
using System.Reflection;
using System.Threading;
using Licensing;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.DeliveryExternalCourierService;
using Resto.Front.Api.UI;

namespace HostExample
{
    /// <summary>
    /// Does the host's part: loads the plug-in only when its licence holds, then lists the courier
    /// services and asks the first one for an offer.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Arguments: the delivery point's latitude, longitude and address.
        /// </summary>
        private static int Main(string[] args)
        {
            var moduleId = typeof(DeliveryExternalCourierServicePlugin).GetCustomAttribute<PluginLicenseModuleIdAttribute>().ModuleId;
            if (!LicenseServer.IsLicensed(moduleId))
            {
                Console.WriteLine($"Licence refused for module {moduleId}: the plug-in is not loaded.");
                return 1;
            }

            RunPlugin(args);
            return 0;
        }

        private static void RunPlugin(string[] args)
        {
            using (new DeliveryExternalCourierServicePlugin())
            {
                // The plug-in loads its first list 60 seconds after start.
                (Guid, string, bool, byte[], string)[] services;
                while ((services = PluginContext.Operations.GetServices()).Length == 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1));
                }

                foreach (var (id, name, isActive, _, _) in services)
                {
                    Console.WriteLine($"Courier service {id}: {name}, active: {isActive}");
                }

                var deliveryPoint = new DeliveryPoint { Latitude = args[0], Longitude = args[1], Address = args[2] };
                var result = PluginContext.Operations.GetOffer((deliveryPoint, services[0].Item1, new ConsoleViewManager()));
                Console.WriteLine($"Result: {result.Result}, offer id: {result.OfferId}");
            }
        }
    }
}
