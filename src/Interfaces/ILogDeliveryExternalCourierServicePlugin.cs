/*
 * The plug-in's log contract; LogWrapper implements it by forwarding each call to the host's ILog.
 */
using System;

namespace Resto.Front.Api.DeliveryExternalCourierService.Interfaces
{
    public interface ILogDeliveryExternalCourierServicePlugin
    {
        void Info(string message);

        void Error(string message);

        void Error(string message, Exception exception);
    }
}
