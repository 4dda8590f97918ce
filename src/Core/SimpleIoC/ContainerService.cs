using System;
using System.Collections.Generic;

namespace Resto.Front.Api.DeliveryExternalCourierService.Core.SimpleIoC
{
    /// <summary>
    /// The plug-in's container: one registration per service type.
    /// </summary>
    public sealed class ContainerService
    {
        public static ContainerService Instance { get; } = new ContainerService();

        internal Dictionary<Type, object> Registrations { get; } = new Dictionary<Type, object>();
    }

    public static class ContainerExtensions
    {
        /// <summary>
        /// A later registration for the same type replaces the earlier one.
        /// </summary>
        public static Registration<T> Register<T>(this ContainerService container, Func<T> factory)
        {
            var registration = new Registration<T>(factory);
            container.Registrations[typeof(T)] = registration;
            return registration;
        }

        /// <summary>
        /// Throws KeyNotFoundException for a type that was never registered.
        /// </summary>
        public static T Resolve<T>(this ContainerService container)
        {
            return ((Registration<T>)container.Registrations[typeof(T)]).Create();
        }
    }

    public sealed class Registration<T>
    {
        private Func<T> create;

        internal Registration(Func<T> factory)
        {
            this.create = factory;
        }

        internal T Create() => this.create();

        /// <summary>
        /// The factory then runs once, at the first resolve, and every resolve returns that
        /// instance. Without it each resolve calls the factory.
        /// </summary>
        public void AsSingleton()
        {
            var instance = new Lazy<T>(this.create);
            this.create = () => instance.Value;
        }
    }
}
