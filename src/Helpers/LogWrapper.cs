/*
 * Adapts the host's ILog to the plug-in's own log interface: each of the three methods passes its
 * arguments unchanged to the same-named method of the log given to the constructor.
 */
using System;
using Resto.Front.Api.DeliveryExternalCourierService.Interfaces;

namespace Resto.Front.Api.DeliveryExternalCourierService.Helpers
{
    /// <summary>
    /// Forwards the plug-in's log to the host's log.
    /// </summary>
    public sealed class LogWrapper : ILogDeliveryExternalCourierServicePlugin
    {
        private readonly ILog log;

        public LogWrapper(ILog log)
        {
            this.log = log;
        }

        public void Info(string message) => this.log.Info(message);

        public void Error(string message) => this.log.Error(message);

        public void Error(string message, Exception exception) => this.log.Error(message, exception);
    }
}
